// Small working replacement for the asset-store launcher script, written from its caller here:
// Shoot fires a copy of the missile from the launcher, moving along the launcher's forward.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour {

	public GameObject Missile;
	public float Speed = 20;

	public void Shoot () {
		GameObject missile = Instantiate (Missile, transform.position, transform.rotation);
		missile.GetComponent<Rigidbody> ().velocity = transform.forward * Speed;
	}
}
