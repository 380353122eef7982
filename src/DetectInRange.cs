using UnityEngine;

/// <summary>
/// Sits on the gun's range trigger. isinRange is true while an object tagged "enemy" is inside it.
/// </summary>
public class DetectInRange : MonoBehaviour {

	public static bool isinRange;

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("enemy"))
			isinRange = true;
	}

	void OnTriggerExit (Collider other) {
		if (other.CompareTag ("enemy"))
			isinRange = false;
	}
}
