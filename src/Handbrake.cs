/*
 * Draws a handbrake button with the immediate-mode GUI and turns touches on it into brake start
 * and end calls on the car tagged "Maincar". Drawing stops once Counter reports completion or the
 * game is paused or over, and input stops in those cases too, but input also waits for
 * Counter.IsCameraAnimated.
 */
using UnityEngine;

public class Handbrake : MonoBehaviour
{
	public Texture2D Handbrakes;
	private Rect BrakeRect;

	// Use this for initialization
	void Start()
	{
		// Placed 130 scaled units in from the right edge and 240 scaled units down, sized to the
		// texture's pixel width and height.
		BrakeRect = new Rect(Screen.width - Utils.getX(130f), Utils.getY(240f), Handbrakes.width, Handbrakes.height);
	}

	void OnGUI()
	{
		if (!Counter.Complete && !GameController.isPaused && !GameController.isGameover)
		{
			GUI.DrawTexture(BrakeRect, Handbrakes);
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (Counter.IsCameraAnimated && !Counter.Complete && !GameController.isPaused && !GameController.isGameover)
		{
			int i = 0;
			while (i < Input.touchCount)
			{
				Touch touch = Input.GetTouch(i);
				// Touch y counts from the bottom while GUI rects count from the top, so y is
				// flipped before the hit test.
				Vector3 point = new Vector3(touch.position.x, Screen.height - touch.position.y);
				if (touch.phase == TouchPhase.Began && BrakeRect.Contains(point))
				{
					((CarController)GameObject.FindGameObjectWithTag("Maincar").GetComponent("CarController")).ApplyBrake();
				}
				// Only the touch's end position is tested, so a touch that starts outside the rect
				// and ends inside it still calls EndBrake.
				if (touch.phase == TouchPhase.Ended && BrakeRect.Contains(point))
				{
					((CarController)GameObject.FindGameObjectWithTag("Maincar").GetComponent("CarController")).EndBrake();
				}
				i++;
			}
		}
	}
}
