using UnityEngine;

public class Fire1 : MonoBehaviour {

	public GameObject Rocket;
	public float Speed = 30;

	// The Fire button calls this: the rocket leaves the Controller's FirePos along its forward.
	public void fireRocket () {
		Transform firePos = GameObject.FindGameObjectWithTag ("Controller").GetComponent<Fire> ().FirePos;
		GameObject rocket = Instantiate (Rocket, firePos.position, firePos.rotation);
		rocket.GetComponent<Rigidbody> ().velocity = firePos.forward * Speed;
	}
}
