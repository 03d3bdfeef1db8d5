/*
 * Aims a turret at the object tagged Player, which Start finds once, and turns toward it smoothly
 * each physics step. It fires the linked WeaponLauncher when the player is within Range, visible
 * to a raycast and inside the aiming cone, at most once per delay seconds.
 */
using UnityEngine;

public class Turretfire : MonoBehaviour {
	private GameObject target;
	public int Range;
	public WeaponLauncher weapon;
	public float delay;
	private float t;
	private bool fire;
	// Use this for initialization
	void Start () {
		t = Time.time;
		target = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		if(target){
			var rotation = Quaternion.LookRotation(target.transform.position - transform.position);
			transform.rotation = Quaternion.Lerp(transform.rotation,rotation,Time.deltaTime * 5.0f);
			
			float distance = Vector3.Distance (transform.position, target.transform.position);
			
			RaycastHit hit;
			Vector3 direction = (target.transform.position - transform.position).normalized;
			
			if (Physics.Raycast (transform.position, direction, out hit)) {
				if(hit.collider.tag == "Player") {
					fire = true;
				} else {
					fire = false;
				}
			}
			if (distance < Range && fire) {
				
				float facing = Vector3.Dot (direction,transform.forward);
				// A dot product above 0.9 means the turret faces within about 26 degrees of the
				// player.
				if(facing > 0.9f){
					// t holds the time of the last shot, or the start time before any shot, so
					// shots are at least delay apart.
					if(weapon && t + delay > Time.time) {
						return;
					}
					weapon.Shoot();
					t = Time.time;
				}
			}
			
		}
		
	}
}
