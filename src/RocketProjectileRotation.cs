using UnityEngine;

public class RocketProjectileRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This faces the model along the parent Rigidbody's velocity. It needs that parent.
		transform.rotation = Quaternion.LookRotation (transform.parent.GetComponent<Rigidbody> ().velocity.normalized);
	}
}
