// A small replacement of the mobile joystick of Unity's standard assets, written from its caller here:
// position runs -1..1 on each axis, following a touch or mouse drag that began inside area (screen
// pixels, y up), and goes back to zero on release.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Rect area = new Rect(0, 0, 200, 200);
	public Vector2 position;
	const int None = -2, Mouse = -1;
	int finger = None;

	void Update()
	{
		Vector2? pointer = null;
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && finger == None && area.Contains(touch.position)) finger = touch.fingerId;
			if (touch.fingerId != finger) continue;
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) finger = None;
			else pointer = touch.position;
		}
		if (Input.GetMouseButtonDown(0) && finger == None && area.Contains(Input.mousePosition)) finger = Mouse;
		if (finger == Mouse)
		{
			if (Input.GetMouseButton(0)) pointer = Input.mousePosition;
			else finger = None;
		}
		position = pointer is Vector2 p
			? new Vector2(Mathf.Clamp((p.x - area.center.x) / (area.width / 2), -1, 1), Mathf.Clamp((p.y - area.center.y) / (area.height / 2), -1, 1))
			: Vector2.zero;
	}
}
