/*
 * Level-select screen that deactivates the entries for unlocked levels and loads a chosen level
 * after an interstitial and a 2.5-second delay.
 */
using UnityEngine;

public class LevelsNew : MonoBehaviour {
	public GameObject[] levelss;
	public GameObject Loading;

	public AudioClip click;
	public static int counterF;

	// Use this for initialization
	void Start () {
		counterF = 0;

	
		int lastUnlocked = PlayerPrefs.GetInt ("Levels");
		// Inclusive bound: a saved 2 deactivates entries 0 to 2, and a missing key still
		// deactivates entry 0.
		for (int i = 0; i <= lastUnlocked; i++) {
			levelss [i].SetActive (false);
		}
		Loading.SetActive (false);

		AdsManager.Instance.hideRectangle ();
		AdsManager.Instance.showCSmartBanner ();
		AdsManager.Instance.showBanner ();
	}

	void Update()
	{
		// Checked every frame; the default 1 means sound is on until the setting is saved.
		if (PlayerPrefs.GetInt ("music", 1) == 1) {
			AudioListener.volume = 1;
		} else if (PlayerPrefs.GetInt ("music", 1) == 0) {
			AudioListener.volume = 0;
		}
	}
	
	public void LoadLevel(int index)
	{
		// An entry that is still active marks a level that cannot be opened.
		if (levelss [index].activeInHierarchy) {
			return;
		}
		
		Loading.SetActive (true);
		counterF = index;

		AdsManager.Instance.ShowInterstitail ();
		AdsManager.Instance.hideBanner ();
		AdsManager.Instance.showRectangle ();
		AdsManager.Instance.showCSmartBanner ();
		Invoke ("loadNewSceneFNext", 2.5f);
	}

	void loadNewSceneFNext()
	{
		// Level index 0 loads build scene 4, and index 3 loads scene 7.
		Application.LoadLevel (counterF+4);
	}

	public void back()
	{
		

		Loading.SetActive (true);
		Invoke ("loadNewSceneF", 1f);
	}

	void loadNewSceneF()
	{
		Application.LoadLevel ("MainMenu");
	}
}
