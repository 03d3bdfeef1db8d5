using UnityEngine;

public class CountTarget : MonoBehaviour {

	// The live targets of the scene; MissionCompleteController completes the mission at 0.
	public static int count;

	void Awake () {
		count++;
	}

	void OnDestroy () {
		count--;
	}
}
