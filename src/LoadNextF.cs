/*
 * Loads the MainMenu scene one second after this object starts.
 */
using UnityEngine;

public class LoadNextF : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		Invoke("callLoadingNext",1f);

	}

	private void callLoadingNext(){
		Application.LoadLevel("MainMenu");
	}
}
