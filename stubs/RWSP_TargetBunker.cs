// Small working replacement for the asset-store target script, written from its callers here:
// a Damage message lowers BunkerHealth, not below 0, and at 0 the object is destroyed.
using System;
using UnityEngine;

public class RWSP_TargetBunker : MonoBehaviour {

	public float BunkerHealth;

	void Damage (float damage) {
		BunkerHealth = Math.Max (0, BunkerHealth - damage);
		if (BunkerHealth == 0) {
			Destroy (gameObject);
		}
	}
}
