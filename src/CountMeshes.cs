/*
 * Keeps one static count of colliders inside the trigger, raised on enter and lowered on exit.
 */
using UnityEngine;

public class CountMeshes : MonoBehaviour {
	public static int count;

	void OnTriggerEnter(Collider col) {
		count++;
	}

	void OnTriggerExit(Collider col) {
		count--;
	}
}
