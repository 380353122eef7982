using UnityEngine;

/// <summary>
/// The on-screen steering wheel. A drag that starts inside area (screen pixels, measured from the
/// bottom-left) turns it by the angle the pointer sweeps around the centre of area, up to
/// maximumAngle either way; once let go it turns back to the centre at releaseSpeed degrees per
/// second.
/// </summary>
public class SteeringWheel : MonoBehaviour {

	public Rect area = new Rect(20, 20, 200, 200);
	public float maximumAngle = 200f;
	public float releaseSpeed = 300f;
	float angle;
	float lastPointerAngle;
	bool held;

	void Update () {
		Vector2 pointer = Input.mousePosition;
		if (Input.GetMouseButtonDown (0) && area.Contains (pointer)) {
			held = true;
			lastPointerAngle = PointerAngle (pointer);
		}
		if (held && Input.GetMouseButton (0)) {
			float current = PointerAngle (pointer);
			// A clockwise sweep steers right, which is a positive angle.
			angle = Mathf.Clamp (angle + Mathf.DeltaAngle (current, lastPointerAngle), -maximumAngle, maximumAngle);
			lastPointerAngle = current;
		} else {
			held = false;
			angle = Mathf.MoveTowards (angle, 0f, releaseSpeed * Time.deltaTime);
		}
		transform.localEulerAngles = new Vector3 (0f, 0f, -angle);
	}

	float PointerAngle (Vector2 pointer) {
		return Mathf.Atan2 (pointer.y - area.center.y, pointer.x - area.center.x) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// The wheel's angle over its maximum, from -1 (full left) to 1 (full right).
	/// </summary>
	public float GetClampedValue () {
		return angle / maximumAngle;
	}
}
