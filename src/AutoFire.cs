using UnityEngine;

public class AutoFire : MonoBehaviour {

	public GameObject[] Guns;

	// Shows gun i (1 to 4) and hides the others.
	public void ChangeGuns (int i) {
		for (int g = 0; g < Guns.Length; g++) {
			Guns [g].SetActive (g == i - 1);
		}
	}
}
