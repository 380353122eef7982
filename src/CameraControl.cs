using UnityEngine;

/// <summary>
/// Tilts the camera's pitch by dragging vertically inside a central rectangle.
/// </summary>
public class CameraControl : MonoBehaviour {

	private Vector3 StartPos;
	private Vector2 TouchStartPos;
	private Vector3 delta = Vector3.zero;
	private Vector3 currentAngle;
	private Rect TouchRect ;
	// Use this for initialization
	void Start () {
		// The rectangle covers the centre half of the screen: 1920x1080 gives x 480, y 270, size
		// 960x540.
		TouchRect = new Rect(Screen.width/2*0.5f,Screen.height/2*0.5f,Screen.width/2,Screen.height/2);

	}
	
	// Update is called once per frame
	void Update () {
		
		// Touch input is read only on Android. Other platforms use the mouse.
		if(Application.platform == RuntimePlatform.Android)
		{
			for (int i = 0;i<Input.touchCount ;i++) {
				
				Touch touch = Input.GetTouch(i) ;
				
				if(touch.phase == TouchPhase.Began && CheckInsideArea(touch.position))
				{
					TouchStartPos = Input.GetTouch(i).position;
					currentAngle = transform.localEulerAngles;
				}
				
				if(touch.phase == TouchPhase.Moved && CheckInsideArea(touch.position))
				{
					// The touch delta keeps its sign, while the mouse delta below is negated.
					delta = Input.GetTouch(i).position - TouchStartPos;
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0) && CheckInsideArea(Input.mousePosition)) 
			{
				StartPos = Input.mousePosition;
				currentAngle = transform.localEulerAngles;
			}
			if (Input.GetMouseButton(0) && CheckInsideArea(Input.mousePosition)) 
			{
				delta =-(Input.mousePosition - StartPos);			
			}
		}
		
		// One pixel of vertical drag adds one degree to the pitch captured at touch start, read
		// as -180..180 (localEulerAngles gives 0..360, so -19 reads 341).
		float TargetAngle = (currentAngle.x > 180 ? currentAngle.x - 360 : currentAngle.x)+delta.y; // - to change the Direction Movement
		Debug.Log(TargetAngle);
		// Clamped to -19..20, with yaw and roll forced to zero.
		transform.localEulerAngles = new Vector3(Mathf.Clamp(TargetAngle,-19.00f,20.00f), 0, 0);
	}
	void OnGUI() {
		
		
	}
	
	bool CheckInsideArea(Vector2 position)
	{
		// Flips y because touch and mouse positions start at the bottom edge, while the rectangle
		// is measured from the top.
		return TouchRect.Contains(new Vector2(position.x,Screen.height-position.y));
		
	}
}
