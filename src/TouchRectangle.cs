/*
 * Turns playerCamera by horizontal drags of the one finger whose touch began inside the 340-by-150
 * pixel rectangle at (150,150).
 */
using UnityEngine;

public class TouchRectangle : MonoBehaviour {
	Vector2 refRotation;
	private int fingerid = -1;
	public Camera playerCamera;
	public int DragValue;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Rect R = new Rect(150,150, 340, 150);
		foreach(Touch T in Input.touches)
		{
				if(T.phase == TouchPhase.Began && R.Contains(T.position))
				{
					print("Inside");
					refRotation = T.position;
					fingerid = T.fingerId;
				}
			
			if(T.phase == TouchPhase.Ended ||T.phase == TouchPhase.Canceled)
			{
				if (T.fingerId == fingerid) {
					fingerid = -1;
				}
			}else{
				
				if (T.fingerId == fingerid) {
					
					// The turn grows with distance from the start point, not with movement since
					// the last frame: 100 pixels to the right turns 2 degrees every frame.
					playerCamera.transform.Rotate(Vector3.up * (T.position.x - refRotation.x) * 0.02f);
				}
				
			}
		}
	}
}
