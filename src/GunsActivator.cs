/*
 * Activates one gun object at scene start from the saved "gunnumber" choice and hooks it into the
 * rest of the scene. Start switches the chosen gun on and sends the Fire button's clicks to that
 * gun's fireRocket. It also points the Controller-tagged Fire component and the player's
 * FirstPersonControl at transforms inside the gun.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunsActivator : MonoBehaviour {

	public int GunNumber;
	public GameObject Gun1,Gun3,Gun5,Gun7;
    public Button Fire;
	public GameObject player;
	void Start () {

		// The gun chosen in the store: 1 to 4 activate Gun1, Gun3, Gun5 and Gun7.
		GunNumber = PlayerPrefs.GetInt ("gunnumber", 1);
		// All four branches repeat the same steps for their gun. A stored number outside 1 to 4
		// activates no gun and wires nothing.
		if(GunNumber==1){
			Gun1.SetActive(true);
            
            // The listener is added only when a button is assigned. Without one, the gun is still
            // activated and both transforms are still set.
            if (Fire != null)
            {
                Fire.onClick.AddListener(() => {
                    Gun1.GetComponent<Fire1>().fireRocket();
                });
            }
			
			// Both paths are looked up under the gun's own transform. Each gun therefore needs a
			// RocketCradle child holding Launcher01, or Find returns null.
			GameObject.FindGameObjectWithTag("Controller").GetComponent<Fire>().FirePos =Gun1.transform.Find("RocketCradle/Launcher01");
			player.GetComponent<FirstPersonControl>().gunCredal=Gun1.transform.Find("RocketCradle");
		}else if(GunNumber==2){
			Gun3.SetActive(true);
            if (Fire != null)
            {
                Fire.onClick.AddListener(() => {
                    Gun3.GetComponent<Fire1>().fireRocket();
                });
            }
			
			GameObject.FindGameObjectWithTag("Controller").GetComponent<Fire>().FirePos =Gun3.transform.Find("RocketCradle/Launcher01");
			player.GetComponent<FirstPersonControl>().gunCredal=Gun3.transform.Find("RocketCradle");
		}else if(GunNumber==3){
			Gun5.SetActive(true);
            if (Fire != null)
            {
                Fire.onClick.AddListener(() => {
                    Gun5.GetComponent<Fire1>().fireRocket();
                });
            }
			
			GameObject.FindGameObjectWithTag("Controller").GetComponent<Fire>().FirePos =Gun5.transform.Find("RocketCradle/Launcher01");
			player.GetComponent<FirstPersonControl>().gunCredal=Gun5.transform.Find("RocketCradle");
		}else if(GunNumber==4){
			Gun7.SetActive(true);
            if (Fire != null)
            {
                Fire.onClick.AddListener(() => {
                    Gun7.GetComponent<Fire1>().fireRocket();
                });
            }
			
			GameObject.FindGameObjectWithTag("Controller").GetComponent<Fire>().FirePos =Gun7.transform.Find("RocketCradle/Launcher01");
			player.GetComponent<FirstPersonControl>().gunCredal=Gun7.transform.Find("RocketCradle");
		}
	}
	
	public void fire () {
		
	}
}
