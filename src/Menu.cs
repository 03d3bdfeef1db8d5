using UnityEngine;

public class Menu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void scene1(){
		// Scene names must match the names in the build settings exactly, or loading fails.
		Application.LoadLevel("rocketsScene1");
	}
	public void scene2(){
		Application.LoadLevel("rocketsScene2");
	}
	public void scene3(){
		Application.LoadLevel("rocketsScene3");
	}
	public void scene4(){
		Application.LoadLevel("rocketsScene4");
	}
	void LoadScene(){

	}
}
