/*
 * Handles a rocket hitting something. Any collider not tagged Rocket gets a Damage message, an
 * Explosion prefab spawns at the rocket and the rocket is destroyed. Hits on certain named targets
 * also add cash to the stored total.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {
	
	public GameObject Explosion;
	public float RocketDamage;

	
	private void OnCollisionEnter(Collision other){
		if(other.gameObject.tag != "Rocket"){	
			Detonate (other.collider);
			Instantiate (Explosion,transform.position,Quaternion.identity);
			Destroy(gameObject);
		}
	}
	
	public void Detonate(Collider hit){
		if(hit != null){
		
		// DontRequireReceiver lets objects without a Damage method be hit without an error.
		hit.gameObject.SendMessage ("Damage", RocketDamage, SendMessageOptions.DontRequireReceiver);
		}
		//////////////////coins when bomb hits/////////////
		if(hit.gameObject.name == "TargetBunker") {
			// Matching is on the exact GameObject name, so renaming these scene objects stops
			// their reward.
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+800);
		}
		else if(hit.gameObject.name == "Model_Misc_Tank") {
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+1000);
		}
		else if(hit.gameObject.name == "EnemyTurret") {
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+1200);
		}
		else if(hit.gameObject.name == "BigShip") {
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+1500);
		}
		else if(hit.gameObject.name == "PIBBER_L") {
			PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+1500);
		}
	}
	
}
