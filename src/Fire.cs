using UnityEngine;

public class Fire : MonoBehaviour {

	// The chosen gun's launcher; GunsActivator sets it and Fire1 fires from it.
	public Transform FirePos;
	// While the radar is on, HealthBar hides the target bars.
	public bool RadarState;
}
