/*
 * Checks the edge cases that play depends on: store purchases with too little, exact or repeated
 * cash, which gun the store opens on, how a completed mission updates saved progress, how health
 * maps to red cells, and when the turret is allowed to fire. Each check starts from a fresh
 * install through Run and then sets the values it needs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The rules and branches that play rests on.
public class RuleTests
{
	[Fact]
	public void StoreBuysOnlyWithEnoughCashAndOnlyOnce ()
	{
		// Cash of 9999 is one short of gun 2's price of 10000, so the buy is refused and nothing
		// is saved.
		Run ("load Store", "set cash 9999", "click StoreController.next_gun", "click StoreController.PurchaseGun", "wait 0.9");
		Assert.Equal ("You Don't have enough money", Get<Text> ("Info").text);
		Assert.False (Obj ("VideoPanel").activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("gp2"));
		// The video panel appears between 0.9 and 1.1 s after the refusal, and the message clears
		// 2 s later.
		More ("wait 0.2");
		Assert.True (Obj ("VideoPanel").activeSelf);
		More ("wait 2");
		Assert.Equal ("", Get<Text> ("Info").text);
		// Cash of 15000 buys gun 3 exactly, leaving 0, and the second purchase only reports that
		// the gun is already owned.
		More ("set cash 15000", "click StoreController.next_gun", "click StoreController.PurchaseGun", "click StoreController.PurchaseGun");
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("gp3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("gunnumber"));
		Assert.Equal ("Gun already owned", Get<Text> ("Info").text);
		More ("click StoreController.previous_gun", "click StoreController.previous_gun");
		Assert.Equal (1, PlayerPrefs.GetInt ("gunnumber"));
		Assert.Equal ("Missions", Get<Image> ("Buy").sprite.name);
		// Buying gun 1, which is already owned, charges nothing.
		More ("click StoreController.PurchaseGun");
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
	}

	[Fact]
	public void StoreOpensOnTheSavedGun ()
	{
		Run ("set gunnumber 3", "set gp3 1", "load Store");
		Assert.Equal ("15000", Get<Text> ("Price").text);
		Assert.Equal ("Missions", Get<Image> ("Buy").sprite.name);
		Assert.True (Obj ("Gun3Description").activeSelf);
		Run ("set gunnumber 4", "load Store");
		Assert.Equal ("Purchase", Get<Image> ("Buy").sprite.name);
	}

	/// <summary>
	/// Destroys every active Enemy-tagged object, then expects the mission-complete dialog within
	/// 0.1 s.
	/// </summary>
	static void CompleteMission (params string[] commands)
	{
		Run (commands);
		foreach (GameObject target in GameObject.FindGameObjectsWithTag ("Enemy")) {
			Object.Destroy (target);
		}
		More ("wait 0.1");
		Assert.True (Obj ("MissionCompdialog").activeSelf);
	}

	[Fact]
	public void CompletingOnlyTheNewestLevelUnlocksTheNext ()
	{
		// Levels 5 is past scene 3, so Levels stays at 5, while Unlockedmissions becomes 3 + 1 =
		// 4.
		CompleteMission ("set Levels 5", "load rocketsScene3");
		Assert.Equal (5, PlayerPrefs.GetInt ("Levels"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Unlockedmissions"));
		// Unlockedmissions is kept at 10, not lowered, and Levels stays 0 from the fresh install.
		CompleteMission ("set Unlockedmissions 10", "load rocketsScene3");
		Assert.Equal (10, PlayerPrefs.GetInt ("Unlockedmissions"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Levels"));
		CompleteMission ("set Levels 33", "load rocketsScene34");
		Assert.Equal (34, PlayerPrefs.GetInt ("Levels"));
		Assert.Equal (35, PlayerPrefs.GetInt ("Unlockedmissions"));
		// A fresh install opens only level 1.
		Run ("load Levels");
		Assert.False (Obj ("Lock1").activeSelf);
		Assert.True (Obj ("Lock2").activeSelf);
	}

	[Theory]
	[InlineData (1000, 0)]
	[InlineData (960, 0)]
	[InlineData (950, 1)]
	[InlineData (899, 2)]
	[InlineData (450, 6)]
	[InlineData (100, 9)]
	[InlineData (19, 10)]
	public void HealthCellsTurnRedByTenths (float health, int red)
	{
		Run ("load rocketsScene1");
		Get<RWSP_TargetBunker> ("Player").BunkerHealth = health;
		More ("wait 0.02");
		for (int i = 1; i <= 10; i++) {
			// Cells turn red from 10 downward: for 450, red is 6, so cells above 4 are red; 960
			// gives none and 950 gives one.
			Assert.Equal (i > 10 - red ? Color.red : Color.white, Get<Image> ("Cell" + i).color);
		}
	}

	[Fact]
	public void TurretFiresOnlyWhenAheadAndNoFasterThanItsDelay ()
	{
		// Even with no delay, the turret holds fire for the first 0.1 s and has fired by 0.6 s.
		Run ("load rocketsScene1", "set Turretfire.delay 0", "wait 0.1");
		Assert.Null (Obj ("Rocket(Clone)"));
		More ("wait 0.5");
		Assert.NotNull (Obj ("Rocket(Clone)"));
		// With the default delay there is a single rocket at 3.9 s and a second one by 4.1 s.
		Run ("load rocketsScene1", "wait 3.9");
		Assert.Single (Engine.Objects.FindAll (go => go.name == "Rocket(Clone)"));
		More ("wait 0.2");
		Assert.Equal (2, Engine.Objects.FindAll (go => go.name == "Rocket(Clone)").Count);
	}

	[Fact]
	public void TurretHoldsFireOutOfRangeOrOutOfSight ()
	{
		Run ("load rocketsScene1", "set Turretfire.Range 29", "wait 3");
		Assert.Null (Obj ("Rocket(Clone)"));
		Run ("load rocketsScene1");
		// A wall with a collider placed between turret and player blocks the shot for 3 s.
		GameObject wall = new GameObject ("Wall");
		wall.AddComponent<Collider> ();
		wall.transform.position = new Vector3 (0, 0.5f, 15);
		More ("wait 3");
		Assert.Null (Obj ("Rocket(Clone)"));
	}
}
