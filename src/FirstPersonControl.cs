using UnityEngine;

public class FirstPersonControl : MonoBehaviour {

	// The chosen gun's cradle; GunsActivator sets it.
	public Transform gunCredal;
}
