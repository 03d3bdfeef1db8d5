using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// One test for each thing a player does, run through the start's scenes and commands.
public class JobTests
{
	[Fact]
	public void SplashFillsTheBarThenLoadsAdsAndRemovesItself ()
	{
		Run ("load Splash", "wait 4");
		Assert.InRange (Get<Slider> ("LoadingSlider").value, 0.2f, 0.99f);
		// Halving timeScale before the last wait lets the final assertion show that the load into
		// Ads sets timeScale back to 1.
		Time.timeScale = 0.5f;
		More ("wait 1.5");
		Assert.Equal ("Ads", Application.loadedLevelName);
		Assert.Null (Obj ("Splash"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void StartUpSetsAdsUpOnceAndLoadsMainMenuAfterTwoSeconds ()
	{
		string text = Run ("load Ads");
		foreach (string line in new[] { "AdsManager.initAdmobBanner", "AdsManager.initAdmobInterstitial", "Advertisement.Initialize", "MobileAds.Initialize", "OneSignal.EndInit", "FirebaseMessaging.MessageReceived handler added", "AdsManager.showRectangle", "AdsManager.showCSmartBanner" }) {
			Assert.Contains (line, text);
		}
		// The two waits bracket the two-second hop: at 1.9 s the scene is still Ads, and at 2.1 s
		// it is MainMenu.
		More ("wait 1.9");
		Assert.Equal ("Ads", Application.loadedLevelName);
		More ("wait 0.2");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		text = More ("load Ads", "click InitializeAds.showAdmobInterstitial", "click InitializeAds.hideNativeRect");
		// Counts run over all output since Run, so a total of one means the second load of Ads did
		// not init the interstitial again, while MobileAds.Initialize ran once on each load.
		Assert.Equal (1, Count (text, "initAdmobInterstitial"));
		Assert.Equal (2, Count (text, "MobileAds.Initialize"));
		// Carriage returns are stripped so the check works whatever line ending Console writes,
		// and the last two lines must be the two clicks' output in that order.
		Assert.EndsWith ("AdsManager.ShowInterstitail\nAdsManager.hideNative\n", text.Replace ("\r", ""));
	}

	[Fact]
	public void LoadingHopLoadsMainMenuAfterOneSecond ()
	{
		// The waits bracket a one-second hop from Loading, with 0.9 s still in Loading and 1.1 s
		// in MainMenu.
		Run ("load Loading", "wait 0.9");
		Assert.Equal ("Loading", Application.loadedLevelName);
		More ("wait 0.2");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuShowsCashAndPlayLoadsLevels ()
	{
		Run ("load MainMenu");
		Assert.Equal ("0", Get<Text> ("Cash").text);
		Assert.True (PlayerPrefs.HasKey ("cash"));
		// The scene is reloaded after setting cash so that the menu reads the new value when it
		// starts.
		More ("set cash 2500", "load MainMenu", "click MainMenuController.play");
		Assert.Equal ("2500", Get<Text> ("Cash").text);
		Assert.False (Obj ("Menu").activeSelf);
		Assert.True (Obj ("LoadingPanel").activeSelf);
		// After play, Levels must load between 2.4 and 2.6 s, with the loading panel shown in the
		// meantime.
		More ("wait 2.4");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		More ("wait 0.2");
		Assert.Equal ("Levels", Application.loadedLevelName);
	}

	[Fact]
	public void SoundAndMusicButtonsFlipFlagsSpritesAndMusic ()
	{
		// With sound off, the click on "more" must not play the click clip, while the Sounds
		// source keeps playing.
		string text = Run ("load MainMenu", "click MainMenuController.sound", "click MainMenuController.more");
		Assert.True (Get<AudioSource> ("Sounds").isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.Equal ("S_off", Get<Image> ("SoundButton").sprite.name);
		Assert.DoesNotContain ("PlayClipAtPoint click", text);
		text = More ("click MainMenuController.sound", "click MainMenuController.more");
		Assert.Equal ("S_on", Get<Image> ("SoundButton").sprite.name);
		// The text is cumulative, and the first run had no click clip, so this match can only come
		// from the click made after sound was turned back on.
		Assert.Contains ("PlayClipAtPoint click", text);
		More ("click MainMenuController.music");
		Assert.Equal (0, PlayerPrefs.GetInt ("music"));
		Assert.Equal ("Music_off", Get<Image> ("MusicButton").sprite.name);
		Assert.False (Get<AudioSource> ("MainMenu").isPlaying);
		More ("click MainMenuController.music");
		Assert.True (Get<AudioSource> ("MainMenu").isPlaying);
	}

	[Fact]
	public void SavedSoundAndMusicFlagsRuleTheAudioOfEachScene ()
	{
		Run ("set sound 0", "set music 0", "load MainMenu");
		Assert.False (Get<AudioSource> ("MainMenu").isPlaying);
		Assert.False (Get<AudioSource> ("Sounds").isPlaying);
		Assert.Equal ("S_off", Get<Image> ("SoundButton").sprite.name);
		More ("load Levels");
		// In Levels the listener volume follows the music flag, and it changes within 0.1 s of the
		// flag being set, while the scene is already running.
		Assert.Equal (0, AudioListener.volume);
		More ("set music 1", "wait 0.1");
		Assert.Equal (1, AudioListener.volume);
		// Here music is 1 but sound is still 0, and the level scene is expected to start at volume
		// 0.
		More ("load rocketsScene1");
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void MainMenuDialogsOpenAndClose ()
	{
		string text = Run ("load MainMenu", "click MainMenuController.HelpScreenDialog");
		Assert.True (Obj ("HelpScreen").activeSelf);
		Assert.Contains ("AdsManager.hideRectangle", text);
		// Escape while help is open must not open the quit dialog, and Space then closes help and
		// shows the menu again.
		More ("key Escape");
		Assert.False (Obj ("QuitDialog").activeSelf);
		More ("key Space");
		Assert.False (Obj ("HelpScreen").activeSelf);
		Assert.True (Obj ("Menu").activeSelf);
		More ("click MainMenuController.enable_setting_dialogue", "key Escape");
		Assert.False (Obj ("SettingsDialog").activeSelf);
		Assert.False (Obj ("QuitDialog").activeSelf);
		More ("click MainMenuController.enable_setting_dialogue", "click MainMenuController.close_setting_dialogue");
		Assert.False (Obj ("SettingsDialog").activeSelf);
		// Only on the bare menu does Escape open the quit dialog (hiding the menu), and a second
		// Escape closes it.
		More ("key Escape");
		Assert.True (Obj ("QuitDialog").activeSelf);
		Assert.False (Obj ("Menu").activeSelf);
		More ("key Escape");
		Assert.False (Obj ("QuitDialog").activeSelf);
		// Dissmissquit closes the dialog the first Escape opened, so the last Escape opens it once
		// more.
		More ("key Escape", "click MainMenuController.Dissmissquit", "key Escape");
		Assert.True (Obj ("QuitDialog").activeSelf);
		text = More ("click MainMenuController.more", "click MainMenuController.share", "click MainMenuController.Rate", "click MainMenuController.showExitad");
		// Three of these four clicks open an https link, and the exit-ad click shows the Unity
		// interstitial.
		Assert.Equal (3, Count (text, "Application.OpenURL https://"));
		Assert.Contains ("AdsManager.showUnityInterstital", text);
		More ("click MainMenuController.QuitApp");
		Assert.True (Engine.Quitting);
	}

	[Fact]
	public void LevelSelectUnlocksSavedLevelsAndLoadsThem ()
	{
		Run ("set Levels 2", "load Levels");
		// With Levels at 2, Lock3 is hidden and Lock4 is shown.
		Assert.False (Obj ("Lock3").activeSelf);
		Assert.True (Obj ("Lock4").activeSelf);
		// LoadLevel takes an argument one below the scene number: 2 loads rocketsScene3, and 3,
		// whose Lock4 is still shown, is refused without showing the loading panel.
		More ("click LevelsNew.LoadLevel 3");
		Assert.False (Obj ("LoadingPanel").activeSelf);
		string text = More ("click LevelsNew.LoadLevel 2", "wait 2.4");
		Assert.True (Obj ("LoadingPanel").activeSelf);
		Assert.Contains ("AdsManager.ShowInterstitail", text);
		More ("wait 0.2");
		Assert.Equal ("rocketsScene3", Application.loadedLevelName);
		// Back hops to MainMenu after between 1 and 1.1 s.
		More ("load Levels", "click LevelsNew.back", "wait 0.9");
		Assert.Equal ("Levels", Application.loadedLevelName);
		More ("wait 0.2");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// The Menu.sceneN buttons load rocketsSceneN at once and ignore the locks, since scene 4
		// loads even though Levels is still 2.
		for (int i = 1; i <= 4; i++) {
			More ("load Levels", "click Menu.scene" + i);
			Assert.Equal ("rocketsScene" + i, Application.loadedLevelName);
		}
	}

	[Fact]
	public void StoreStepsThroughGunsBuysAndLeaves ()
	{
		Run ("load Store");
		Assert.Equal ("1000000", Get<Text> ("Cash").text);
		// Stepping back and then forward leaves gun 2 shown, with its price, its description and
		// the Purchase sprite.
		More ("click StoreController.previous_gun", "click StoreController.next_gun");
		Assert.Equal ("10000", Get<Text> ("Price").text);
		Assert.Equal ("Purchase", Get<Image> ("Buy").sprite.name);
		Assert.True (Obj ("Gun2").activeSelf);
		Assert.False (Obj ("Gun1").activeSelf);
		Assert.True (Obj ("Gun2Description").activeSelf);
		More ("click StoreController.next_gun", "click StoreController.next_gun", "click StoreController.next_gun");
		Assert.Equal (4, Get<StoreController> ("Store").ActiveGun);
		Assert.Equal ("25000", Get<Text> ("Price").text);
		// LoadLevel on a gun not yet owned buys it: 1000000 minus 25000 gives 975000 cash, and
		// gunnumber becomes 4.
		More ("click StoreController.LoadLevel");
		Assert.Equal ("975000", Get<Text> ("Cash").text);
		Assert.Equal (4, PlayerPrefs.GetInt ("gunnumber"));
		Assert.Equal ("Missions", Get<Image> ("Buy").sprite.name);
		// Once the gun is owned the button shows Missions, and the same click now goes to Levels.
		More ("click StoreController.LoadLevel");
		Assert.Equal ("Levels", Application.loadedLevelName);
		// The first Escape only closes the video panel and keeps the Store, and the second Escape
		// goes back to MainMenu.
		More ("load Store", "click StoreController.enable_videoPanel", "key Escape");
		Assert.False (Obj ("VideoPanel").activeSelf);
		Assert.Equal ("Store", Application.loadedLevelName);
		More ("key Escape");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		More ("load Store", "click StoreController.back");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void RewardedVideoPaysOnceAndShowsItsPanel ()
	{
		// A Reward of 1 shows success and adds 1000, both on screen and in the saved cash.
		Run ("load Store", "set Reward 1", "click watchVideo.rewardedVideo", "wait 0.5");
		Assert.True (Obj ("SuccessPanel").activeSelf);
		Assert.Equal ("1001000", Get<Text> ("Cash").text);
		Assert.Equal (1001000, PlayerPrefs.GetInt ("cash"));
		// A Reward of 2 shows the failed panel and leaves the saved cash at 1001000.
		More ("set Reward 2", "click watchVideo.rewardedVideo");
		Assert.True (Obj ("FailedPanel").activeSelf);
		Assert.Equal (1001000, PlayerPrefs.GetInt ("cash"));
	}

	[Fact]
	public void LevelStartActivatesTheStoresGun ()
	{
		// With gunnumber 3, the level activates Gun5 and points the firing position and the cradle
		// into that gun's children.
		string text = Run ("set gunnumber 3", "load rocketsScene1");
		GameObject gun = Obj ("Gun5");
		Assert.True (gun.activeSelf);
		Assert.False (Obj ("Gun1").activeSelf);
		Assert.Same (gun.transform.Find ("RocketCradle/Launcher01"), Get<Fire> ("Controller").FirePos);
		Assert.Same (gun.transform.Find ("RocketCradle"), Get<FirstPersonControl> ("Player").gunCredal);
		Assert.Contains ("FirebaseAnalytics.LogEvent missile2_lvl_1_selected", text);
		More ("click Fire");
		Assert.Equal (100, Get<Rocket> ("Rocket(Clone)").RocketDamage);
		// Run resets the saved data, so this load has no gunnumber and Gun1 is the one active.
		Run ("load rocketsScene2");
		Assert.True (Obj ("Gun1").activeSelf);
	}

	[Fact]
	public void FireLaunchesARocketThatDamagesPaysAndExplodes ()
	{
		Run ("load rocketsScene1", "click Fire");
		GameObject rocket = Obj ("Rocket(Clone)");
		Assert.Equal (30, rocket.GetComponent<Rigidbody> ().velocity.z);
		// Turning the velocity to +x and waiting 0.1 s must make the Model child face along x, to
		// 3 decimals.
		rocket.GetComponent<Rigidbody> ().velocity = new Vector3 (30, 0, 0);
		More ("wait 0.1");
		Vector3 facing = rocket.transform.Find ("Model").forward;
		Assert.Equal (1, facing.x, 3);
		// One hit leaves the bunker at 40 health and the cash at 800, removes the rocket and
		// spawns an explosion.
		More ("hit TargetBunker");
		Assert.Equal (40, Get<RWSP_TargetBunker> ("TargetBunker").BunkerHealth);
		Assert.Equal (800, PlayerPrefs.GetInt ("cash"));
		Assert.Null (Obj ("Rocket(Clone)"));
		Assert.NotNull (Obj ("Explosion(Clone)"));
		More ("click Fire", "click Fire");
		GameObject first = Engine.Objects.Find (go => go.name == "Rocket(Clone)");
		// A rocket told it collided with a rocket must not be destroyed, so both clones still
		// exist.
		Obj ("Rocket(Clone)").SendMessage ("OnCollisionEnter", new Collision (first), SendMessageOptions.DontRequireReceiver);
		Assert.Equal (2, Engine.Objects.FindAll (go => go.name == "Rocket(Clone)").Count);
	}

	[Fact]
	public void HealthBarIsDrawnOverTheTargetUnlessHidden ()
	{
		Run ("load rocketsScene1");
		var bar = Assert.Single (Engine.Drawn);
		Assert.Equal ("HealthTex", bar.Value.name);
		// The bar is 100 × 1920 × 0.00015 × 1.3 = 37.44 wide, and x is -10 minus half that width,
		// 18.72.
		Assert.Equal (100 * 1920 * 0.00015f * 1.3f, bar.Key.width, 3);
		Assert.Equal (-10 - 18.72f, bar.Key.x, 3);
		// The bar is left undrawn while RadarState is true, while ActionCam is active, or while
		// Mesh is inactive, and each short wait lets a fresh draw happen.
		More ("set Fire.RadarState true", "wait 0.02");
		Assert.Empty (Engine.Drawn);
		More ("set Fire.RadarState false", "wait 0.02");
		Assert.Single (Engine.Drawn);
		Obj ("ActionCam").SetActive (true);
		More ("wait 0.02");
		Assert.Empty (Engine.Drawn);
		Obj ("ActionCam").SetActive (false);
		Obj ("Mesh").SetActive (false);
		More ("wait 0.02");
		Assert.Empty (Engine.Drawn);
	}

	[Fact]
	public void PlayerHealthCellsTurnRedByTenthsAndBackLoadsMenu ()
	{
		Run ("load rocketsScene1");
		// Health 450 reddens cells 5 to 10, so Cell5 is red and Cell4 white.
		Get<RWSP_TargetBunker> ("Player").BunkerHealth = 450;
		More ("wait 0.02");
		Assert.Equal (Color.red, Get<Image> ("Cell5").color);
		Assert.Equal (Color.white, Get<Image> ("Cell4").color);
		// With the player destroyed, even Cell1 turns red.
		Object.Destroy (Obj ("Player"));
		More ("wait 0.02");
		Assert.Equal (Color.red, Get<Image> ("Cell1").color);
		More ("click HealthController.back");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TurretTurnsToThePlayerAndFires ()
	{
		Run ("load rocketsScene1", "wait 0.5");
		Transform turret = Obj ("EnemyTurret").transform;
		// After 0.5 s the turret is partly turned, with forward.z strictly between -0.99 and 0.99,
		// and has not yet fired.
		Assert.InRange (turret.forward.z, -0.99f, 0.99f);
		Assert.Null (Obj ("Rocket(Clone)"));
		More ("wait 2");
		// By 2.5 s it faces -z and has fired a rocket moving toward -z faster than 19.
		Assert.True (turret.forward.z < -0.9f);
		Assert.True (Obj ("Rocket(Clone)").GetComponent<Rigidbody> ().velocity.z < -19);
		More ("hit Player");
		Assert.Equal (750, Get<RWSP_TargetBunker> ("Player").BunkerHealth);
	}

	[Fact]
	public void TankPatrolsBetweenWaypointsAndWaits ()
	{
		string text = Run ("load rocketsScene1", "wait 0.8");
		// "in" is printed once in the first 0.8 s, and the tank then stands still from 0.8 to 2.5
		// s.
		Assert.Equal (1, Count (text, "in\n"));
		Vector3 stop = Obj ("Model_Misc_Tank").transform.position;
		More ("wait 1.7");
		Assert.Equal (stop, Obj ("Model_Misc_Tank").transform.position);
		text = More ("wait 4");
		// The text is cumulative, so 2 or 3 counts every "in" over all 6.5 s, the first one
		// included.
		Assert.InRange (Count (text, "in\n"), 2, 3);
	}

	[Fact]
	public void SliderMovesThePointer ()
	{
		Run ("load rocketsScene1", "wait 0.1");
		Assert.Equal (0, Obj ("Pointer").transform.position.x);
		More ("set Sliders.horSliderValue 1", "wait 0.05");
		// A slider value of 1 moves the pointer from x 0 to x 6.
		Assert.Equal (6, Obj ("Pointer").transform.position.x);
	}

	[Fact]
	public void PauseStopsTheGameAndItsButtonsResumeOrLeave ()
	{
		string text = Run ("load rocketsScene2", "click Pause.pause", "wait 0.1");
		// Pause sets timeScale to 0.001 rather than 0, pauses the audio, swaps the top bar for the
		// pause menu and shows an interstitial.
		Assert.Equal (0.001f, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.True (Obj ("PauseMenu").activeSelf);
		Assert.False (Obj ("TopBar").activeSelf);
		Assert.Contains ("AdsManager.showUnityInterstital", text);
		More ("click Pause.Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.False (Obj ("PauseMenu").activeSelf);
		// Restart must put timeScale back to 1 and leave level index 5 loaded.
		More ("click Pause.pause", "wait 0.1", "click Pause.Restart");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (5, Application.loadedLevel);
		More ("click Pause.next");
		Assert.Equal ("Levels", Application.loadedLevelName);
		More ("load rocketsScene2", "click Pause.pause", "wait 0.1", "click Pause.Menu");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void GameOverShowsOnceThePlayerIsDestroyed ()
	{
		Run ("load rocketsScene1", "wait 3");
		// Health 250 is then taken by the hit, which the turret test shows to cost 250.
		Get<RWSP_TargetBunker> ("Player").BunkerHealth = 250;
		string text = More ("hit Player", "wait 1");
		Assert.Null (Obj ("Player"));
		Assert.True (Obj ("GameOverDialog").activeSelf);
		Assert.True (Pause.Gameover);
		// The failed event and the interstitial must appear once each over the whole run, not once
		// per frame.
		Assert.Equal (1, Count (text, "missile2_lvl_1_failed"));
		Assert.Equal (1, Count (text, "showUnityInterstital"));
	}

	[Fact]
	public void MissionCompletesOnceEveryTargetIsDestroyed ()
	{
		// Two of the three targets are hit first, so the mission-complete dialog must stay hidden
		// until the tank falls.
		Run ("set gunnumber 2", "set Levels 2", "load rocketsScene3", "click Fire", "hit TargetBunker", "click Fire", "hit EnemyTurret", "click Fire");
		Assert.False (Obj ("MissionCompdialog").activeSelf);
		string text = More ("hit Model_Misc_Tank", "wait 1");
		Assert.True (Obj ("MissionCompdialog").activeSelf);
		Assert.Equal (1, Count (text, "missile2_lvl_1_completed"));
		// Completing scene 3 with Levels at 2 raises Levels to 3, sets Unlockedmissions to 4 and
		// brings cash to 3000.
		Assert.Equal (3, PlayerPrefs.GetInt ("Levels"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Unlockedmissions"));
		Assert.Equal (3000, PlayerPrefs.GetInt ("cash"));
	}
}
