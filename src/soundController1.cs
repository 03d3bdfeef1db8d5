using UnityEngine;

public class soundController1 : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		
		// "music" defaults to 1, so the clip plays unless the player turned music off.
		if (PlayerPrefs.GetInt ("music", 1) == 1) {
			GetComponent<AudioSource> ().Play ();
		} else {
			GetComponent<AudioSource> ().Stop ();
		}
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
