/*
 * Runs the main menu: on Awake it shows the saved cash and sets the sound and music button sprites
 * from PlayerPrefs, and its public methods answer the menu's buttons. Sound and music are stored
 * as 1 for on and 0 for off, and both default to 1. Each click sound plays only while sound is 1.
 * The AdsManager singleton is told which ad placements to show or hide as the player moves between
 * the menu, the help screen and the quit dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {

	public GameObject loadingpanelF;
	public GameObject quitdialog;
	public GameObject Menu;
	public static bool isShowAd=true;
	/// <summary>
	/// Tracks whether the quit dialog is open. Escape flips it and Dissmissquit clears it, so it
	/// must stay in step with quitdialog's active state.
	/// </summary>
	bool Quit;
	public Button soundButton;
	public Sprite S_on,S_off;
	public AudioClip click;
	public GameObject HelpScreen;
	public GameObject setting_dialogue;
	public Button MusicButton;
	public Sprite Music_on,Music_off;
	public Text DollarText;

	void Awake(){
		if(!PlayerPrefs.HasKey("cash")){

			PlayerPrefs.SetInt("cash",0);
		}
		if(DollarText){
			DollarText.text = PlayerPrefs.GetInt("cash",0).ToString();
		}
		// A stored value other than 0 or 1 matches neither branch and leaves the sprite as set in
		// the scene.
		if(PlayerPrefs.GetInt("sound",1)==1){
			soundButton.image.sprite=S_on;
		}else if(PlayerPrefs.GetInt("sound",1)==0){
			soundButton.image.sprite=S_off;
		}
		
		if(PlayerPrefs.GetInt("music",1)==1){
			MusicButton.image.sprite=Music_on;
		}else if(PlayerPrefs.GetInt("music",1)==0){
			MusicButton.image.sprite=Music_off;
		}
	}
	void hide_ad(){

	}

	void Start () {
		Quit = false;

		AdsManager.Instance.showRectangle();
		AdsManager.Instance.showCSmartBanner();
		AdsManager.Instance.hideBanner();

		// Keeps the screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	void show_banner(){

	}

	// Update is called once per frame
	void Update () {
		// While the help screen is open this test fails even for Escape. Escape then reaches the
		// else-if below like any other key and closes help through back.
		if(Input.GetKeyDown(KeyCode.Escape) == true && !HelpScreen.activeInHierarchy){// Do this inside if statement to stop running this constantly
			// An open settings dialog is closed first, and Quit is not toggled.
			if(setting_dialogue.activeInHierarchy){
				setting_dialogue.SetActive(false);
			}else{
				Quit =! Quit;//Pressing the back button activates or disables quit depending on its state -v-
				if(Quit == true){
					quitdialog.SetActive(true);
					Menu.SetActive(false);
					AdsManager.Instance.showUnityInterstital();
				}else{
					quitdialog.SetActive(false);
					Menu.SetActive(true);
				}
			}			
		}else if(Input.anyKeyDown && HelpScreen.activeInHierarchy){
			back();
		}
	}
	public void play(){ //this will load the levelselect scene when the play button is clicke
		if(PlayerPrefs.GetInt("sound",1)==1){
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		Menu.SetActive(false);
		loadingpanelF.SetActive(true);
		// The string must match the method name. The 2.5 second delay keeps the loading panel on
		// screen before Levels loads.
		Invoke("loadNextSceneF",2.5f);
		
		AdsManager.Instance.showRectangle();
		AdsManager.Instance.hideBanner();
	}
	private void loadNextSceneF(){
		Application.LoadLevel ("Levels");
	}
	public void Dissmissquit(){
		if(PlayerPrefs.GetInt("sound",1)==1){
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		Quit = false;
		quitdialog.SetActive(false);
		Menu.SetActive(true);
	}
	public void QuitApp(){
		if(PlayerPrefs.GetInt("sound",1)==1){
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		Application.Quit();
	}
	public void more(){
		if(PlayerPrefs.GetInt("sound",1)==1){
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Placeholder+Studio");
	}
	public void share(){
		if(PlayerPrefs.GetInt("sound",1)==1){
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_SHARE_APP_ID");
	}
	public void sound(){
		if(PlayerPrefs.GetInt("sound",1)==1){
			PlayerPrefs.SetInt("sound",0);
			soundButton.image.sprite=S_off;
		}else if(PlayerPrefs.GetInt("sound",1)==0){
			// Only turning sound on touches AudioListener.volume. Turning it off changes just the
			// saved flag and the sprite.
			AudioListener.volume=1f;
			PlayerPrefs.SetInt("sound",1);
			soundButton.image.sprite=S_on;
		}
	}
	public void music(){
		if(PlayerPrefs.GetInt("music",1)==1){
			PlayerPrefs.SetInt("music",0);
			MusicButton.image.sprite=Music_off;
			// Needs an AudioSource on this same object.
			gameObject.GetComponent<AudioSource>().Stop();
		}else if(PlayerPrefs.GetInt("music",1)==0){
			AudioListener.volume=1f;
			PlayerPrefs.SetInt("music",1);
			MusicButton.image.sprite=Music_on;
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
	public void HelpScreenDialog(){
		if(PlayerPrefs.GetInt("sound",1)==1){
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		Menu.SetActive(false);
		HelpScreen.SetActive(true);

		AdsManager.Instance.hideCSmartBanner();
		AdsManager.Instance.hideRectangle();
		AdsManager.Instance.hideBanner();
	}
	public void back(){
		if(PlayerPrefs.GetInt("sound",1)==1){
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		HelpScreen.SetActive(false);
		Menu.SetActive(true);
		

		AdsManager.Instance.showCSmartBanner();
		AdsManager.Instance.hideRectangle();
		AdsManager.Instance.showBanner();
	}
	public void close_setting_dialogue(){
		setting_dialogue.SetActive(false);
	}
	public void enable_setting_dialogue(){
		setting_dialogue.SetActive(true);
	}
	public void facebook(){
	}
	public void Rate(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
	}
	public void show_rewarded_vid(){

	}
	public void showExitad(){
		AdsManager.Instance.showUnityInterstital();
		AdsManager.Instance.showCSmartBanner();
		AdsManager.Instance.showRectangle();
	}
}
