/*
 * Fills Engine.BuildList with one builder per scene, in build-index order: Splash at 0, Ads 1,
 * MainMenu 2, Levels 3, the 34 rocketsScene levels at 4 to 37, Store 38 and Loading 39. Each
 * builder creates objects with Obj and wires components and their fields by direct assignment.
 * Engine runs the builder when that scene loads and wakes its objects afterwards. Rockets and the
 * explosion are passed through Engine.Prefab, so they stay templates until instantiated. Register
 * clears the list first, so calling it again gives the same list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// The build list: each scene built in code with the objects, tags, components and inspector values
// that its scripts use. Art is blank placeholders; prefabs are kept out of the scene.
public static class Scenes
{
	public static void Register ()
	{
		Engine.BuildList.Clear ();
		Add ("Splash", Splash);
		Add ("Ads", () => Obj ("Ads").AddComponent<InitializeAds> ());
		Add ("MainMenu", MainMenu);
		Add ("Levels", Levels);
		// rocketsScene i gets build index i + 3, and all 34 share the Level builder, so every
		// level has the same layout.
		for (int i = 1; i <= 34; i++) {
			Add ("rocketsScene" + i, Level);
		}
		Add ("Store", Store);
		Add ("Loading", () => Obj ("Loading").AddComponent<LoadNextF> ());
	}

	static void Add (string name, System.Action build)
	{
		Engine.BuildList.Add (new KeyValuePair<string, System.Action> (name, build));
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject (name) { tag = tag };
		go.transform.parent = parent ? parent.transform : null;
		go.transform.position = new Vector3 (x, y, z);
		go.SetActive (active);
		return go;
	}

	static T Named<T> (string name) where T : Object, new()
	{
		return new T { name = name };
	}

	static Text Label (string name, GameObject parent = null)
	{
		return Obj (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// The Image is added before the Button, because Button.image looks up an Image on the same
	/// object.
	/// </summary>
	static Button Btn (string name, GameObject parent = null)
	{
		GameObject go = Obj (name, parent);
		go.AddComponent<Image> ();
		return go.AddComponent<Button> ();
	}

	static void Splash ()
	{
		SplashManager splash = Obj ("Splash").AddComponent<SplashManager> ();
		splash.is_splash = true;
		splash.levelIndex = 1;
		splash.loadingSlider = Obj ("LoadingSlider").AddComponent<Slider> ();
	}

	static void MainMenu ()
	{
		GameObject music = Obj ("MainMenu");
		music.AddComponent<AudioSource> ();
		music.AddComponent<soundController1> ();
		GameObject sounds = Obj ("Sounds");
		sounds.AddComponent<AudioSource> ();
		sounds.AddComponent<soundController> ();
		MainMenuController menu = music.AddComponent<MainMenuController> ();
		menu.Menu = Obj ("Menu");
		menu.loadingpanelF = Obj ("LoadingPanel", active: false);
		menu.quitdialog = Obj ("QuitDialog", active: false);
		menu.HelpScreen = Obj ("HelpScreen", active: false);
		menu.setting_dialogue = Obj ("SettingsDialog", active: false);
		menu.soundButton = Btn ("SoundButton", menu.setting_dialogue);
		menu.MusicButton = Btn ("MusicButton", menu.setting_dialogue);
		menu.S_on = Named<Sprite> ("S_on");
		menu.S_off = Named<Sprite> ("S_off");
		menu.Music_on = Named<Sprite> ("Music_on");
		menu.Music_off = Named<Sprite> ("Music_off");
		menu.DollarText = Label ("Cash", menu.Menu);
		menu.click = Named<AudioClip> ("click");
	}

	static void Levels ()
	{
		LevelsNew levels = Obj ("Levels").AddComponent<LevelsNew> ();
		// Lock1 to Lock34 sit at indexes 0 to 33, as children of the Levels object.
		levels.levelss = new GameObject[34];
		for (int i = 0; i < 34; i++) {
			levels.levelss [i] = Obj ("Lock" + (i + 1), levels.gameObject);
		}
		levels.Loading = Obj ("LoadingPanel", active: false);
		levels.click = Named<AudioClip> ("click");
		Obj ("Menu").AddComponent<Menu> ();
	}

	static GameObject RocketPrefab (float damage, GameObject explosion)
	{
		// The Rocket tag is what the hit command searches for.
		GameObject go = Obj ("Rocket", tag: "Rocket");
		Rocket rocket = go.AddComponent<Rocket> ();
		rocket.RocketDamage = damage;
		rocket.Explosion = explosion;
		go.AddComponent<Rigidbody> ();
		go.AddComponent<Collider> ();
		Obj ("Model", go).AddComponent<RocketProjectileRotation> ();
		// Prefab takes the rocket and its Model child out of Engine.Objects, so neither runs nor
		// is found until Fire1 instantiates a copy.
		return Engine.Prefab (go);
	}

	static GameObject Target (string name, float x, float z)
	{
		GameObject go = Obj (name, tag: "Enemy", x: x, z: z);
		// Each target raises CountTarget.count once woken, so the three Target calls in Level give
		// a count of 3.
		go.AddComponent<RWSP_TargetBunker> ().BunkerHealth = 100;
		go.AddComponent<CountTarget> ();
		go.AddComponent<Collider> ();
		return go;
	}

	static void Level ()
	{
		Obj ("Main Camera", tag: "MainCamera").AddComponent<Camera> ();
		GameObject topview = Obj ("TopviewCam");
		GameObject action = Obj ("ActionCam", active: false);
		GameObject topBar = Obj ("TopBar");
		Button fire = Btn ("Fire", topBar);
		Obj ("Pointer", tag: "pointer");
		// Fire1.fireRocket finds this object by the Controller tag and reads its Fire.FirePos, so
		// Fire must stay on it.
		GameObject controller = Obj ("Controller", tag: "Controller");
		controller.AddComponent<Fire> ();
		Pause pause = controller.AddComponent<Pause> ();
		pause.TopBar = topBar;
		pause.PauseMenu = Obj ("PauseMenu", active: false);
		pause.GameOverDialog = Obj ("GameOverDialog", active: false);
		pause.MissionCompdialog = Obj ("MissionCompdialog", active: false);
		pause.click = Named<AudioClip> ("click");
		pause.TopviewCam = topview;
		controller.AddComponent<MissionCompleteController> ().TopviewCam = topview;
		HealthController health = controller.AddComponent<HealthController> ();
		for (int i = 1; i <= 10; i++) {
			// This needs public HealthController fields named I1 to I10; each gets one Image made
			// under TopBar.
			typeof (HealthController).GetField ("I" + i).SetValue (health, Obj ("Cell" + i, topBar).AddComponent<Image> ());
		}
		GameObject player = Obj ("Player", tag: "Player");
		player.AddComponent<RWSP_TargetBunker> ().BunkerHealth = 1000;
		player.AddComponent<FirstPersonControl> ();
		player.AddComponent<Collider> ();
		GunsActivator guns = controller.AddComponent<GunsActivator> ();
		guns.Fire = fire;
		guns.player = player;
		GameObject explosion = Engine.Prefab (Obj ("Explosion"));
		var gun = new GameObject[4];
		for (int k = 0; k < 4; k++) {
			// k = 0 to 3 gives Gun1, Gun3, Gun5 and Gun7, all built inactive under the Player.
			gun [k] = Obj ("Gun" + (2 * k + 1), player, false);
			Obj ("Launcher01", Obj ("RocketCradle", gun [k]), y: 2, z: 1);
			// The first gun's rocket does 60 damage and the rest 100; all four prefabs share the
			// same explosion prefab.
			gun [k].AddComponent<Fire1> ().Rocket = RocketPrefab (k == 0 ? 60 : 100, explosion);
		}
		guns.Gun1 = gun [0];
		guns.Gun3 = gun [1];
		guns.Gun5 = gun [2];
		guns.Gun7 = gun [3];
		controller.AddComponent<Sliders> ().sk = Named<GUISkin> ("skin");

		GameObject bunker = Target ("TargetBunker", -10, 20);
		HealthBar bar = bunker.AddComponent<HealthBar> ();
		bar.HealthTex = Named<Texture> ("HealthTex");
		bar.ActionCam = action;
		bar.Itself = Obj ("Mesh", bunker).AddComponent<Renderer> ();
		bar.Controller = controller;

		GameObject turret = Target ("EnemyTurret", 0, 30);
		Turretfire turretfire = turret.AddComponent<Turretfire> ();
		// The turret at z 30 is 30 units from the Player at the origin, inside this Range of 50.
		turretfire.Range = 50;
		turretfire.delay = 2;
		turretfire.weapon = turret.AddComponent<WeaponLauncher> ();
		turretfire.weapon.Missile = RocketPrefab (250, explosion);

		GameObject tank = Target ("Model_Misc_Tank", 10, 23);
		patrolBehaviour patrol = tank.AddComponent<patrolBehaviour> ();
		// The waypoints lie 3 units on either side of the tank at z 23; at the stub agent's 3.5
		// units a second, the 6-unit leg between them takes about 1.7 s.
		patrol.AllDestinations = new[] { Obj ("Waypoint1", x: 10, z: 20).transform, Obj ("Waypoint2", x: 10, z: 26).transform };
		patrol.navAgent = tank.AddComponent<NavMeshAgent> ();
		patrol.stopingDistance = 1;
	}

	static void Store ()
	{
		StoreController store = Obj ("Store").AddComponent<StoreController> ();
		store.DollarText = Label ("Cash");
		store.Price = Label ("Price");
		store.Info = Label ("Info");
		store.GunDescription = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			store.GunDescription [i] = Obj ("Gun" + (i + 1) + "Description");
		}
		store.Gun1Description = store.GunDescription [0];
		store.Gun2Description = store.GunDescription [1];
		store.Gun3Description = store.GunDescription [2];
		store.Gun4Description = store.GunDescription [3];
		store.Missions = Named<Sprite> ("Missions");
		store.Purchase = Named<Sprite> ("Purchase");
		store.Buy = Btn ("Buy");
		store.PriceButton = Obj ("PriceButton");
		store.vide_panel = Obj ("VideoPanel", active: false);
		GameObject player = Obj ("Player", tag: "Player");
		AutoFire models = player.AddComponent<AutoFire> ();
		models.Guns = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// Only Gun1 starts active, the same state AutoFire.ChangeGuns (1) produces.
			models.Guns [i] = Obj ("Gun" + (i + 1), player, i == 0);
		}
		watchVideo video = Obj ("WatchVideo").AddComponent<watchVideo> ();
		video.rewardedVideospanel = store.vide_panel;
		video.successpanel = Obj ("SuccessPanel");
		video.failedpanel = Obj ("FailedPanel", active: false);
	}
}
