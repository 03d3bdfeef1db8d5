/*
 * Drives the in-level pause, game-over and mission-complete flow. UI buttons call pause, Resume,
 * Menu, Restart and next, while GameOver and Missioncomplete switch to their dialogs. State is
 * shared through static flags that Start resets for each level. Pausing changes Time.timeScale and
 * AudioListener.pause, which are global, so every exit path goes through unpause first. Each
 * dialog also shows ads through AdsManager and logs an analytics event keyed by
 * LevelsNew.counterF+1.
 */
using UnityEngine;
public class Pause : MonoBehaviour
{
		/// <summary>
		/// Static, so the flag is shared by all scripts and outlives scene loads; Start sets it
		/// back to false.
		/// </summary>
		public static bool Gameover;
		public static bool MissionComplete;
		public GameObject TopBar;
		public GameObject PauseMenu;
		public GameObject GameOverDialog;
		public GameObject MissionCompdialog;
		public AudioClip click;
		public GameObject TopviewCam;
		/// <summary>
		/// Guards Missioncomplete so that repeated calls in one level unlock, show ads and log only
		/// once.
		/// </summary>
		private bool winFlag = false;
		public static bool isLevelLoadingAd;

		
	void Awake ()
		{
		isLevelLoadingAd = false;

				// A stored sound setting of 0 mutes everything the listener hears; the default of
				// 1 leaves the volume as it is.
				if (PlayerPrefs.GetInt ("sound", 1) == 0) {
						AudioListener.volume = 0;
				}

		}



		// Use this for initialization
		void Start ()
		{
		winFlag = false;
						isPaused = false;
						Gameover = false;
						MissionComplete = false;

				Firebase.Analytics.FirebaseAnalytics.LogEvent("missile2_lvl_"+(LevelsNew.counterF+1).ToString ()+"_selected");


		}

		// Update is called once per frame
		void Update ()
		{

		if (Input.GetKeyDown (KeyCode.Escape)) {
		}
		}
		
		public void pause(){
				if (PlayerPrefs.GetInt ("sound", 1) == 1) {
						AudioSource.PlayClipAtPoint (click, Vector3.zero);
				}
				
				TopviewCam.SetActive (false);
				// Time is slowed after a 0.01 s scaled delay, and only to 0.001 rather than 0;
				// unpause restores it to 1.
				Invoke ("Stoptime", 0.01f);

				isPaused = true;
				AudioListener.pause = true;
				PauseMenu.SetActive (true);
				TopBar.SetActive (false);
				AdsManager.Instance.showUnityInterstital ();
			    AdsManager.Instance.showCSmartBanner ();
			    AdsManager.Instance.showRectangle ();
			
		}
		private void show_unity_hey_ ()
		{
		}
		void Stoptime ()
		{
				Time.timeScale = 0.001f;
		}
		
		public void unpause(){
		   if(TopviewCam){
		   TopviewCam.SetActive (true);
		   }
				Time.timeScale = 1.0f;
				AudioListener.pause = false;
				isPaused = false;
				PauseMenu.SetActive (false);
				TopBar.SetActive (true);
				AdsManager.Instance.hideCSmartBanner ();

				AdsManager.Instance.hideRectangle ();
		
		}
		
		public void Resume(){
				if (PlayerPrefs.GetInt ("sound", 1) == 1) {
						AudioSource.PlayClipAtPoint (click, Vector3.zero);
				}
				unpause ();
		}
		
		
		
		public void Menu(){
				if (PlayerPrefs.GetInt ("sound", 1) == 1) {
						AudioSource.PlayClipAtPoint (click, Vector3.zero);
				}
				// unpause runs before loading because timeScale and AudioListener.pause are global
				// and would otherwise carry into the next scene.
				unpause ();	
				Application.LoadLevel ("MainMenu");

		}
		
		public void Restart()
		{
				if (PlayerPrefs.GetInt ("sound", 1) == 1) {
						AudioSource.PlayClipAtPoint (click, Vector3.zero);
				}
				unpause ();
				Application.LoadLevel (Application.loadedLevel);

		}
		
		public void next()
	{
		Application.LoadLevel ("Levels");
	}
		public void GameOver()
		{
				TopBar.SetActive (false);
				GameOverDialog.SetActive (true);
				Gameover = true;
				AdsManager.Instance.showUnityInterstital ();
				AdsManager.Instance.showCSmartBanner ();
				AdsManager.Instance.showRectangle ();
				Firebase.Analytics.FirebaseAnalytics.LogEvent("missile2_lvl_"+(LevelsNew.counterF+1).ToString ()+"_failed");


		}
		
		public void Missioncomplete()
		{
				if(!winFlag)
				{
					winFlag = true;
					TopBar.SetActive (false);
					int lastUnlocked = PlayerPrefs.GetInt ("Levels");
					// Unlocks the next level only when this scene is the latest unlocked one, with
					// build indices offset by 4. At build index 6 with Levels at 2, Levels becomes
					// 3; replaying an earlier level changes nothing.
					if (lastUnlocked == Application.loadedLevel - 4) {
						PlayerPrefs.SetInt ("Levels", lastUnlocked + 1);
					}
					MissionCompdialog.SetActive (true);
					MissionComplete = true;
					// isPaused and isLevelLoadingAd stay set after this; Start and Awake clear
					// them on the next load.
					isPaused = true;
					isLevelLoadingAd = true;
					
					AdsManager.Instance.showUnityInterstital ();
					AdsManager.Instance.showCSmartBanner ();
					AdsManager.Instance.showRectangle ();
					Firebase.Analytics.FirebaseAnalytics.LogEvent("missile2_lvl_"+(LevelsNew.counterF+1).ToString ()+"_completed");
				}
		
		}
	
public void PromoLink()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
	}
public static bool isPaused=false;
}
