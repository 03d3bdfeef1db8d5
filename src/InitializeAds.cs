/*
 * Sets up the ad, analytics and push services, shows the first ads, then moves on to the main
 * menu. Awake resets the time scale and initializes Mobile Ads. On the first Awake of the run
 * only, it also registers each AdMob unit with the AdsManager singleton and starts Unity Ads.
 * Start registers OneSignal and the Firebase messaging handlers, and starts an asynchronous
 * Firebase dependency check. It then shows the rectangle and smart banner and, two seconds later,
 * loads MainMenu. The public methods only forward show and hide calls to AdsManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System;
using Firebase;
using Firebase.Analytics;
using Firebase.Messaging;

public class InitializeAds : MonoBehaviour {
	[SerializeField]
	private string appId;
	[SerializeField]
	private string BannerId;
	[SerializeField]
	private string RectangleID;
	[SerializeField]
	private string NativeID;
	[SerializeField]
	private string cSmartBanner;
	[SerializeField]
	private string InterstitialId;
	[SerializeField]
	private string unityID;

	/// <summary>
	/// Static, so it keeps its value across scene loads; if this scene is loaded again, the ad
	/// units are not registered a second time.
	/// </summary>
	public static bool initializeOnce = true;
	void Awake ()
	{
		// Invoke in Start counts scaled time, so a time scale of 0 left from a paused scene would
		// keep the menu load from ever firing.
		Time.timeScale = 1;

		if (initializeOnce) {
			initializeOnce = false;

			AdsManager.BannerAtLeft = true;
			AdsManager.Instance.initAdmobBanner (BannerId);
			AdsManager.Instance.initAdmobRectangle (RectangleID);
			AdsManager.Instance.initAdmobBannerNative (NativeID);
			AdsManager.Instance.initAdmobBannerCustom (cSmartBanner);
			AdsManager.Instance.initAdmobInterstitial(InterstitialId);
			InitUnityadd (unityID);
		} 

		// Outside the once-guard, so this runs on every Awake.
		GoogleMobileAds.Api.MobileAds.Initialize (appId);
	}

	void Start()
	{

		OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
			.HandleNotificationOpened(HandleNotificationOpened)
			.EndInit();

		// Call this so notifications display when inside your app
		OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

		// Start does not wait for this check, so the handlers below are subscribed before it
		// finishes; a failed check is only logged.
		Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
			var dependencyStatus = task.Result;
			if (dependencyStatus != Firebase.DependencyStatus.Available) {
				UnityEngine.Debug.LogError(String.Format("Could not resolve all Firebase dependencies: {0}", dependencyStatus));
			}
		});
		Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
		Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;

		AdsManager.Instance.showRectangle ();
		AdsManager.Instance.showCSmartBanner ();
		// The scene change destroys this object, which runs OnDestroy and removes the messaging
		// handlers.
		Invoke ("LoadNewSceneFS", 2f);

	}
    
	// The messaging events are static: this object's handlers leave with it, so a later load of
	// this scene adds them once.
	void OnDestroy()
	{
		Firebase.Messaging.FirebaseMessaging.TokenReceived -= OnTokenReceived;
		Firebase.Messaging.FirebaseMessaging.MessageReceived -= OnMessageReceived;
	}

	/// <summary>
	/// Opening a notification triggers no action.
	/// </summary>
	static void HandleNotificationOpened(OSNotificationOpenedResult result)
	{
		
	}

	public void  OnTokenReceived(object sender, TokenReceivedEventArgs token) {
		UnityEngine.Debug.Log("Received Registration Token: " + token.Token);
	}
	public void OnMessageReceived(object sender, MessageReceivedEventArgs e) {
		UnityEngine.Debug.Log ("Received a new message from: " + e.Message.From);
	}



	void LoadNewSceneFS()
	{
		Application.LoadLevel ("MainMenu");
	}


	public void InitUnityadd (string _unityid)
	{
		// Skips initialization when Unity Ads is already running.
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize (_unityid);
		}
	}


	/// <summary>
	/// Each method from here down is a one-line pass-through to AdsManager.Instance.
	/// </summary>
	public void hideInterstitial()
	{
		AdsManager.Instance.HideAdmobInterstitial();
	}

	public void showAdmobBanner()
	{
		AdsManager.Instance.showBanner ();
	}

	public void hideAdmobBanner()
	{
		AdsManager.Instance.hideBanner ();
	}
	public void showRectangle()
	{
		AdsManager.Instance.showRectangle ();
	}

	public void hideAdmobRectangle()
	{
		AdsManager.Instance.hideRectangle ();
	}

	public void showAdmobInterstitial()
	{
		AdsManager.Instance.ShowInterstitail ();
	}

	public void showNativeRect()
	{
		AdsManager.Instance.showNative ();
	}

	public void hideNativeRect()
	{
		AdsManager.Instance.hideNative ();
	}

	public void showBannerCSmart()
	{
		AdsManager.Instance.showCSmartBanner ();
	}
	public void hideBannerCSmart()
	{
		AdsManager.Instance.hideCSmartBanner ();
	}




}
