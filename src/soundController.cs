using UnityEngine;

public class soundController : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		
		// "sound" defaults to 1, so the clip plays unless the player turned sound off.
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			GetComponent<AudioSource> ().Play ();
		} else {
			GetComponent<AudioSource> ().Stop ();
		}
		
	}
	// Update is called once per frame
	void Update () {
		
	}
}
