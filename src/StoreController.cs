/*
 * Runs the gun store. Gun 1 is free, and guns 2 to 4 cost 10000, 15000 and 25000, with ownership
 * kept in the pref flags gp2 to gp4 and the selected gun in gunnumber. Browsing calls Change,
 * which previews the gun, swaps the description and sets the Buy sprite. That sprite then acts as
 * state: LoadLevel enters Levels when it shows Missions and otherwise tries PurchaseGun. A Reward
 * pref of 1, polled in Update, grants 1000 cash.
 */
using UnityEngine;
using UnityEngine.UI;


public class StoreController : MonoBehaviour {

	public Text DollarText;
	public Text Price;
	
	/// <summary>
	/// switch_description compares against this array, so each GunNDescription must also be one of
	/// its elements.
	/// </summary>
	public GameObject[] GunDescription;

	public GameObject Gun1Description;
	public GameObject Gun2Description;
	public GameObject Gun3Description;
	public GameObject Gun4Description;

	public Sprite Missions;
	public Sprite Purchase;


	public int ActiveGun;
	public Text Info;
	public Button Buy;
	public GameObject PriceButton;

	public GameObject vide_panel;
	
	// Use this for initialization
	void Awake(){
		PlayerPrefs.SetInt ("cash", 1000000);
		DollarText.text = PlayerPrefs.GetInt ("cash", 0).ToString();
		// Defaults to gun 1 when nothing is saved; a value outside 1 to 4 matches no branch and
		// leaves the UI as the scene set it.
		ActiveGun = PlayerPrefs.GetInt ("gunnumber", 1);
		if (ActiveGun == 1) {
						Price.text = "10000";
						PriceButton.SetActive(false);
			switch_description(Gun1Description);
            Buy.image.sprite = Missions;
		} else if (ActiveGun == 2) {
						Price.text = "10000";
			switch_description(Gun2Description);
						if (PlayerPrefs.GetInt ("gp2", 0) == 1) {
                Buy.image.sprite = Missions;
			    } else {
                Buy.image.sprite = Purchase;
						}
				} else if (ActiveGun == 3) {
						Price.text = "15000";
			switch_description(Gun3Description);
						if (PlayerPrefs.GetInt ("gp3", 0) == 1) {
                Buy.image.sprite = Missions;
						} else {
                Buy.image.sprite = Purchase;
						}
				} else if (ActiveGun == 4) {
						Price.text = "25000";
			switch_description(Gun4Description);
						if (PlayerPrefs.GetInt ("gp4", 0) == 1) {
                    Buy.image.sprite = Missions;
						} else {
                Buy.image.sprite = Purchase;
						}
				}
	}

	// Use this for initialization
	void Start () {
	
	}

	void switch_description(GameObject g)
	{
		// Activates only the element equal to g and hides the rest; a g that is not in the array
		// hides them all.
		foreach (GameObject go in GunDescription) {
			if(go == g)
			{
				go.SetActive(true);
			}
			else {
				go.SetActive(false);	
			}
		
		}
	}

	public void refresh_cash_amount(){
		DollarText.text = PlayerPrefs.GetInt ("cash", 0).ToString ();
	}
	public void grant_cash(){
		refresh_cash_amount ();
	}
public void enable_videoPanel(){
		vide_panel.SetActive (true);

	}
	public void close_videoPanel(){
		vide_panel.SetActive (false);
	}
	void Update(){
		// Escape first closes the video panel if it is open; otherwise it returns to MainMenu.
		if (Input.GetKeyDown (KeyCode.Escape)) {
						if (vide_panel.activeSelf) {
								close_videoPanel ();
						} else {
								back ();
						}
				}
			// Reward is cleared before the grant, so a value of 1 pays out once rather than on
			// every frame.
			if (PlayerPrefs.GetInt ("Reward") == 1) {
					PlayerPrefs.SetInt ("Reward", 0);
					OnSuccess ();
			}
		if (PlayerPrefs.GetInt ("Reward") == 2) {
			}

		}
	public void next_gun(){
		// Keeps browsing within guns 1 to 4; at either end the click does nothing.
		if (ActiveGun<4)
		{
			ActiveGun++;
			
			Change(ActiveGun);
		}

	}
	public void previous_gun(){
		if (ActiveGun>1)
		{
			ActiveGun--;
			
			Change(ActiveGun);
		}
		
	}
	


	
	public void OnSuccess()
	{


				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 1000);
				refresh_cash_amount ();
		 
	}
	public void OnFailure()
	{
	}

	public void Change(int i){
	// Clears any pending message and shows the price button, which the owned branches hide again.
	emptyString ();
	PriceButton.SetActive (true);
		ActiveGun = i;
		// The gun is previewed on the Player even when it is unowned, but gunnumber is saved only
		// for owned guns, so leaving the store keeps the last owned choice.
		GameObject.FindGameObjectWithTag ("Player").GetComponent <AutoFire>().ChangeGuns(i);
		if (ActiveGun == 1) {
			Price.text = "10000";
			PriceButton.SetActive(false);
			PlayerPrefs.SetInt ("gunnumber", ActiveGun);
			switch_description(Gun1Description);
            Buy.image.sprite = Missions;

		}	
		 else if (ActiveGun == 2) {
			Price.text = "10000";
			switch_description(Gun2Description);
			if (PlayerPrefs.GetInt ("gp2", 0) == 1) {
				PriceButton.SetActive(false);
                Buy.image.sprite = Missions;
				PlayerPrefs.SetInt ("gunnumber", ActiveGun);
			} else {
                Buy.image.sprite = Purchase;
			}
		} else if (ActiveGun == 3) {
			Price.text = "15000";
			switch_description(Gun3Description);
			if (PlayerPrefs.GetInt ("gp3", 0) == 1) {
				PriceButton.SetActive(false);
                Buy.image.sprite = Missions;
				PlayerPrefs.SetInt ("gunnumber", ActiveGun);
			} else {
                Buy.image.sprite = Purchase;
			}
		} else if (ActiveGun == 4) {
			Price.text = "25000";
			switch_description(Gun4Description);
			if (PlayerPrefs.GetInt ("gp4", 0) == 1) {
				PriceButton.SetActive(false);
                Buy.image.sprite = Missions;
				PlayerPrefs.SetInt ("gunnumber", ActiveGun);
			} else {
                Buy.image.sprite = Purchase;
			}
		}
	}
	public void PurchaseGun()
	{
				// Gun 1, or any other value, hits default and returns before the cash label
				// refresh.
				switch (ActiveGun) {
			case 2:
				if (PlayerPrefs.GetInt ("gp2", 0) == 0) {
						// Example: with 12000 cash, buying gun 2 sets gp2, leaves 2000 and selects
						// gun 2. With 9000 cash, the message shows, the video panel opens after 1
						// s and the message clears after 3 s.
						if (PlayerPrefs.GetInt ("cash", 0) >= 10000) {
				PlayerPrefs.SetInt ("gp2", 1);
				Transaction (10000);
				
                Buy.image.sprite = Missions;

								PlayerPrefs.SetInt ("gunnumber", ActiveGun);
								
				
						} else {
								Info.text = "You Don't have enough money";
			                    // Invoke calls methods by name, so renaming emptyString or
			                    // enable_videoPanel breaks these delayed calls.
			                    Invoke ("emptyString", 3);
								Invoke ("enable_videoPanel",1);
						}
				} else {
						Info.text = "Gun already owned";
			              Invoke ("emptyString", 3.0f);
				}
				break;
			case 3:
				if (PlayerPrefs.GetInt ("gp3", 0) == 0) {
						if (PlayerPrefs.GetInt ("cash", 0) >= 15000) {
								PlayerPrefs.SetInt ("gp3", 1);
								Transaction (15000);
								
                Buy.image.sprite = Missions;
			    PlayerPrefs.SetInt ("gunnumber", ActiveGun);
								
								
						} else {
								
								Info.text = "You Don't have enough money";
			              Invoke ("emptyString", 3.0f);
									Invoke ("enable_videoPanel",1);
						}
				} else {
						
						Info.text = "Gun already owned";
			            Invoke ("emptyString", 3.0f);
				}
				break;
			case 4:
				if (PlayerPrefs.GetInt ("gp4", 0) == 0) {
						if (PlayerPrefs.GetInt ("cash", 0) >= 25000) {
								PlayerPrefs.SetInt ("gp4", 1);
								Transaction (25000);
                Buy.image.sprite = Missions;
				   PlayerPrefs.SetInt ("gunnumber", ActiveGun);
								
						} else {
								
								Info.text = "You Don't have enough money";
			              Invoke ("emptyString", 3.0f);
									Invoke ("enable_videoPanel",1);
						}
				} else {
						
						Info.text = "Gun already owned";
			            Invoke ("emptyString", 3.0f);
				}
				break;
			default:
				return;

				}

	     refresh_cash_amount ();
	}


	void Transaction(int amount){
		// Subtracts with no floor; PurchaseGun checks the balance before calling it.
		PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") - amount);
	}

	void emptyString(){
		Info.text = string.Empty;
	}
		
	public void LoadLevel(){
        // The sprite reference decides whether the button enters the levels or buys the gun.
        if (Buy.image.sprite == Missions) {
						Application.LoadLevel ("Levels");
				} else {
						PurchaseGun ();
				}
	}
	public void show_rewarded_video(){
	}
	public void back(){
		
		Application.LoadLevel ("MainMenu");
	}


	
}
