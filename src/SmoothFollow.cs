using UnityEngine;

/// <summary>
/// Follow script of the cameras and map pointers. Once SetTarget has given it a target, each
/// LateUpdate eases it toward a point distance behind and height above the target, facing it.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10f;
	public float height = 5f;
	public float damping = 3f;

	public void SetTarget (Transform newTarget) {
		target = newTarget;
	}

	void LateUpdate () {
		if (!target)
			return;
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp (transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt (target);
	}
}
