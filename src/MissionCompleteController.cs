/*
 * Ends a mission when the static CountTarget.count reaches zero: it shows mission complete through
 * Pause, hides the top view camera and saves mission progress. Progress is the PlayerPrefs key
 * "Unlockedmissions", raised to one past the number of the current scene for rocketsScene1 to
 * rocketsScene34. The Enemies list is refreshed by tag once a second and only feeds
 * CurrentEnemies. Completion depends on CountTarget.count alone.
 */
using UnityEngine;

public class MissionCompleteController : MonoBehaviour {

	/// <summary>
	/// Holds the active Enemy-tagged objects found at the last refresh. FindGameObjectsWithTag
	/// skips inactive objects.
	/// </summary>
	public GameObject[] Enemies;
	public int CurrentEnemies;
	public GameObject TopviewCam;
	bool chk;
	void Start () {

		// Filled here so Update has a current array before the first repeating refresh a second
		// later.
		Enemies = GameObject.FindGameObjectsWithTag("Enemy");
		// The first refresh runs one second after Start and then every second, so Enemies and
		// CurrentEnemies can lag the scene by up to a second.
		InvokeRepeating("update_enemy",1f,1f);
	}
	void update_enemy(){
		Enemies = GameObject.FindGameObjectsWithTag("Enemy");
	}
	// Update is called once per frame
	void Update () {
		// Only reports the size of the last refresh. Nothing in this class acts on it.
		CurrentEnemies = Enemies.Length;
		// While count stays 0, this block runs again every frame, calling Missioncomplete and
		// hiding the camera each time. The save below changes the stored value only on the first
		// of those frames, because afterwards the less-than check fails.
		if ( CountTarget.count == 0){
			gameObject.GetComponent<Pause> ().Missioncomplete ();
			TopviewCam.SetActive (false);
			
			// Names are compared whole, so rocketsScene1 does not match rocketsScene10. GetInt
			// without a default gives 0 for a missing key, so a first win of scene 1 stores 2.
			// Example: winning rocketsScene3 with 2 stored saves 4, while replaying it with 6
			// stored changes nothing, so progress never goes down.
			if (Application.loadedLevelName == "rocketsScene1" && PlayerPrefs.GetInt ("Unlockedmissions") < 2) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 2);
				
			} else if (Application.loadedLevelName == "rocketsScene2" && PlayerPrefs.GetInt ("Unlockedmissions") < 3) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 3);
				
			} else if (Application.loadedLevelName == "rocketsScene3" && PlayerPrefs.GetInt ("Unlockedmissions") < 4) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 4);
				
			} else if (Application.loadedLevelName == "rocketsScene4" && PlayerPrefs.GetInt ("Unlockedmissions") < 5) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 5);
				
			} else if (Application.loadedLevelName == "rocketsScene5" && PlayerPrefs.GetInt ("Unlockedmissions") < 6) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 6);
				
			} else if (Application.loadedLevelName == "rocketsScene6" && PlayerPrefs.GetInt ("Unlockedmissions") < 7) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 7);
				
			} else if (Application.loadedLevelName == "rocketsScene7" && PlayerPrefs.GetInt ("Unlockedmissions") < 8) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 8);
				
			} else if (Application.loadedLevelName == "rocketsScene8" && PlayerPrefs.GetInt ("Unlockedmissions") < 9) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 9);
				
			} else if (Application.loadedLevelName == "rocketsScene9" && PlayerPrefs.GetInt ("Unlockedmissions") < 10) {
				
				// Two-digit scenes follow the same rule. For example, winning rocketsScene9 with 9
				// stored saves 10.
				PlayerPrefs.SetInt ("Unlockedmissions", 10);
				
			} else if (Application.loadedLevelName == "rocketsScene10" && PlayerPrefs.GetInt ("Unlockedmissions") < 11) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 11);
				
			} else if (Application.loadedLevelName == "rocketsScene11" && PlayerPrefs.GetInt ("Unlockedmissions") < 12) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 12);
				
			} else if (Application.loadedLevelName == "rocketsScene12" && PlayerPrefs.GetInt ("Unlockedmissions") < 13) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 13);
				
			} else if (Application.loadedLevelName == "rocketsScene13" && PlayerPrefs.GetInt ("Unlockedmissions") < 14) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 14);
				
			} else if (Application.loadedLevelName == "rocketsScene14" && PlayerPrefs.GetInt ("Unlockedmissions") < 15) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 15);
				
			} else if (Application.loadedLevelName == "rocketsScene15" && PlayerPrefs.GetInt ("Unlockedmissions") < 16) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 16);
				
			} else if (Application.loadedLevelName == "rocketsScene16" && PlayerPrefs.GetInt ("Unlockedmissions") < 17) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 17);
				
			} else if (Application.loadedLevelName == "rocketsScene17" && PlayerPrefs.GetInt ("Unlockedmissions") < 18) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 18);
				
			} else if (Application.loadedLevelName == "rocketsScene18" && PlayerPrefs.GetInt ("Unlockedmissions") < 19) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 19);
				
			} else if (Application.loadedLevelName == "rocketsScene19" && PlayerPrefs.GetInt ("Unlockedmissions") < 20) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 20);
				
			} else if (Application.loadedLevelName == "rocketsScene20" && PlayerPrefs.GetInt ("Unlockedmissions") < 21) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 21);
				
			} else if (Application.loadedLevelName == "rocketsScene21" && PlayerPrefs.GetInt ("Unlockedmissions") < 22) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 22);
				
			} else if (Application.loadedLevelName == "rocketsScene22" && PlayerPrefs.GetInt ("Unlockedmissions") < 23) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 23);
				
			} else if (Application.loadedLevelName == "rocketsScene23" && PlayerPrefs.GetInt ("Unlockedmissions") < 24) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 24);
				
			} else if (Application.loadedLevelName == "rocketsScene24" && PlayerPrefs.GetInt ("Unlockedmissions") < 25) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 25);
				
			} else if (Application.loadedLevelName == "rocketsScene25" && PlayerPrefs.GetInt ("Unlockedmissions") < 26) {
				
				PlayerPrefs.SetInt ("Unlockedmissions", 26);
				
			}else if (Application.loadedLevelName == "rocketsScene26" && PlayerPrefs.GetInt ("Unlockedmissions") < 27) {
			
				PlayerPrefs.SetInt ("Unlockedmissions", 27);
				
			}
			else if (Application.loadedLevelName == "rocketsScene27" && PlayerPrefs.GetInt ("Unlockedmissions") < 28) {
			
				PlayerPrefs.SetInt ("Unlockedmissions", 28);
				
			}else if (Application.loadedLevelName == "rocketsScene28" && PlayerPrefs.GetInt ("Unlockedmissions") < 29) {
			
				PlayerPrefs.SetInt ("Unlockedmissions", 29);
				
			}else if (Application.loadedLevelName == "rocketsScene29" && PlayerPrefs.GetInt ("Unlockedmissions") < 30) {
			
				PlayerPrefs.SetInt ("Unlockedmissions", 30);
				
			}else if (Application.loadedLevelName == "rocketsScene30" && PlayerPrefs.GetInt ("Unlockedmissions") < 31) {
			
				PlayerPrefs.SetInt ("Unlockedmissions", 31);
				
			}else if (Application.loadedLevelName == "rocketsScene31" && PlayerPrefs.GetInt ("Unlockedmissions") < 32) {
			
				PlayerPrefs.SetInt ("Unlockedmissions", 32);
				
			}else if (Application.loadedLevelName == "rocketsScene32" && PlayerPrefs.GetInt ("Unlockedmissions") < 33) {
			
				PlayerPrefs.SetInt ("Unlockedmissions", 33);
				
			}else if (Application.loadedLevelName == "rocketsScene33" && PlayerPrefs.GetInt ("Unlockedmissions") < 34) {
			
				PlayerPrefs.SetInt ("Unlockedmissions", 34);
				
			}else if (Application.loadedLevelName == "rocketsScene34" && PlayerPrefs.GetInt ("Unlockedmissions") < 35) {
				
				// This is the last branch: winning rocketsScene34 stores 35, and any other scene
				// name leaves the key untouched.
				PlayerPrefs.SetInt ("Unlockedmissions", 35);
			}
			chk = true;
		}
	}
}
