using UnityEngine;

public class HealthBar : MonoBehaviour {
	public Vector2 HealthbarPos;
	float HealthWidth;
	public Texture HealthTex;
	public GameObject ActionCam;
	public Renderer Itself;
	public GameObject Controller;
	bool ControllerState;
	void Update () {
		// The anchor sits 0.1 units above the root. Screen y counts up from the bottom, so OnGUI
		// flips it.
		HealthbarPos = Camera.main.WorldToScreenPoint (transform.root.position+new Vector3(0,0.1f,0));
		ControllerState = Controller.GetComponent<Fire> ().RadarState;
	}
	void OnGUI () {
		// The width scales with both health and screen width. For example, 1000 health on a 1920
		// px screen gives 1000*1920*0.00015 = 288 px.
		HealthWidth = gameObject.GetComponent<RWSP_TargetBunker>().BunkerHealth*Screen.width*.00015f ;
		if(!ActionCam.activeInHierarchy && Itself.isVisible && !ControllerState){
		// The bar is hidden while the action camera is active, the mesh is off-screen or the radar
		// is on. It is drawn 1.3 times wide and centred over the target.
		GUI.DrawTexture(new Rect(HealthbarPos.x - HealthWidth*1.3f/2, Screen.height - HealthbarPos.y-Screen.height*.055f, HealthWidth*1.3f, Screen.height * .01f), HealthTex);
		}
	}
}
