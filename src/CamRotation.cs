/*
 * Turns the camera with touch drags. Each touch on the right three quarters of the screen adds its
 * per-frame movement to a target yaw (rotx) and a target pitch (roty). Every frame, the applied
 * angles ease toward those targets with SmoothDamp, so the view keeps settling after the finger
 * lifts. All touch input is skipped while a single finger is down and the event system's selected
 * object is named "FireButton".
 */
using UnityEngine;

public class CamRotation : MonoBehaviour {
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;

	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	public float minimumX = -360F;
	public float maximumX = 360F;
    public float minimumY = -60F;
    public float maximumY = 60F;
    public float speed = 1f;
    public float speed_zoomed = 0.06f;
    public float smoothTime = 0.3f;
    private float rotationY = 0F;
    private float rotationX = 0F;
    public float minRotY = -80F;
    public float maxRoty = 80.0F;
    public float minRotx = -30F;
    public float maxRotx = 30.0F;
    public float rotx = 0f;
    private float roty = 0f;
    private float xSmooth = 0f;
    private float ySmooth = 0f;
    private float xVelocity = 0f;
    private float yVelocity = 0f;
    private bool isZoomed = false;
    private Ray ray;
    private RaycastHit hit;

    void Start () {
		
	}

    void HandleZoomButton_Clicked_Event()
    {
        isZoomed = !isZoomed;

    }
	void Update ()
    {
        if (Input.touchCount > 0)
        {
            var system = UnityEngine.EventSystems.EventSystem.current;
           
            if (Input.touchCount == 1 && system != null && system.currentSelectedGameObject != null && system.currentSelectedGameObject.name == "FireButton")
            {
                Debug.Log("name is " + system.currentSelectedGameObject.name);
            }
            else
            {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch t = Input.GetTouch(i);
                ray = Camera.main.ScreenPointToRay(t.position);
                // Screen.width / 4 is integer division, so on a 1920-pixel-wide screen only
                // touches with x above 480 turn the camera.
                if (t.position.x > Screen.width / 4)
                {
                    // With speed 1, a 10-pixel drag to the right lowers rotx by 10, and a 10-pixel
                    // upward drag lowers roty by 10.
                    rotx -= t.deltaPosition.x * speed; roty += (t.deltaPosition.y * -speed);

                }

             // Only pitch is clamped, to -80..80 by default, and yaw can grow without limit.
             roty = Mathf.Clamp(roty, minRotY, maxRoty);
            }
            }
        }
        
        // Each smoothed angle reaches its target in roughly smoothTime (0.3 s by default), and the
        // velocity fields carry the easing state between frames.
        xSmooth = Mathf.SmoothDamp(xSmooth, rotx, ref xVelocity, smoothTime);
        ySmooth = Mathf.SmoothDamp(ySmooth, roty, ref yVelocity, smoothTime);
        // Both values are negated, so when rotx drops by 10 the local y angle eases to +10
        // degrees.
        transform.localEulerAngles = new Vector3(-ySmooth, -xSmooth, 0);
    }
}
