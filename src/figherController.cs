/*
 * Moves a first-person character from an on-screen joystick, with a bobbing camera and triggers
 * that break fences and vent doors. Update builds one frame's displacement from the joystick's
 * vertical axis, adds falling when airborne, passes it to the CharacterController, then clears it.
 * Horizontal pushes past 0.9 turn the body 2 degrees per frame. FixedUpdate eases the camera's
 * local position toward an oscillating offset around its starting point.
 */
using UnityEngine;
using System.Collections;

public class figherController : MonoBehaviour {

	public Joystick myjoystick;
	private CharacterController cc;
	private Vector3 position;
	public float speed;
	private float runningSpeed;
	
	private Quaternion TempRotation;
	private Vector3 TempPosition; // shake
	Vector3 pos;
	public Transform InsideCamera;
	public GameObject ventDoor;
	public GameObject woodDoor;
	public GameObject smoke;
	public GameObject fire;
	public GameObject pauseBtn;
	// Use this for initialization
	void Start () {
		cc = GetComponent<CharacterController>();
		// Running speed is fixed at twice speed when the game starts; changing speed later doesn't
		// update it.
		runningSpeed = speed * 2f;

		TempRotation = transform.rotation;
		TempPosition = InsideCamera.transform.localPosition;  // shake

	}
	
	void FixedUpdate (){
		float magnituteX = 0.4f;
		float magnituteY = 0.4f;
		float x = Mathf.Cos (Time.time*10)*0.3f*magnituteX  ;
		float y = Mathf.Sin (Time.time * 5)*0.2f * magnituteY;
		// The offset swings up to 0.12 vertically (x) and 0.08 sideways (y), and Lerp with
		// fixedDeltaTime × 4 eases the camera toward it.
		InsideCamera.transform.localPosition = Vector3.Lerp (InsideCamera.transform.localPosition, TempPosition+new Vector3(y,x,0),Time.fixedDeltaTime*4);
	}
	// Update is called once per frame
	void Update () {
		// Zones on y: 0.2 to 0.9 walk forward, above 0.9 run, below 0 walk backward; from 0 up to
		// 0.2, and exactly 0.9, add no movement.
		if ( myjoystick.position.y > 0.2f && myjoystick.position.y < 0.9f ){
			position = transform.forward * speed * Time.deltaTime;
		}
		if ( myjoystick.position.y > 0.9f ){
			position = transform.forward * runningSpeed * Time.deltaTime;
		}
		if ( myjoystick.position.y < 0f ){
			position = transform.forward * -speed * Time.deltaTime;
		}
		if ( myjoystick.position.y == 0 ){
			
		}
		// Turning either way needs a push beyond 0.9.
		if ( myjoystick.position.x > 0.9f ){
			transform.Rotate (0,2,0);
		}
		if ( myjoystick.position.x < -0.9f ){
			transform.Rotate (0,-2,0);
		}
		Addgravity ();
		cc.Move(position);
		// Clearing position stops this frame's displacement from carrying into the next.
		position = Vector3.zero;
	}
	
	
	void Addgravity(){
		
		if ( !cc.isGrounded ){
			// Falling adds 10 × deltaTime downward per frame; it does not build up, since position
			// is cleared after each move.
			position.y -= Time.deltaTime * 10f ;
		}
	}
	void ForDesktop()
	{
		pos = new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical"));	
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="fence")
		{
			col.gameObject.GetComponent<BoxCollider>().isTrigger=false;
			col.gameObject.GetComponent<Rigidbody>().isKinematic=false;
			// The fence is made solid and non-kinematic, pushed along the player's facing with
			// force 2000, and destroyed after 3 seconds.
			col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward*2000);
			Destroy(col.gameObject,3);
		}
		if(col.gameObject.tag=="vent")
		{
			GameObject t;
			t=(GameObject)Instantiate(Resources.Load("brokenDoor"));
			ventDoor.SetActive(false);
			smoke.SetActive(true);
			fire.GetComponent<BoxCollider>().enabled=true;
			// Six seconds after a vent breaks, the pause button is hidden.
			StartCoroutine(waitfortime());
			col.gameObject.SetActive(false);
		}
		if(col.gameObject.tag=="vent2")
		{			
			GameObject t;
			t=(GameObject)Instantiate(Resources.Load("woodenDoor"));
			woodDoor.SetActive(false);
			smoke.SetActive(true);
			fire.GetComponent<BoxCollider>().enabled=true;
			StartCoroutine(waitfortime());
			Destroy(t,2);
			col.gameObject.SetActive(false);
		}
	}
	IEnumerator waitfortime(){
		yield return new WaitForSeconds(6.0f);
		pauseBtn.SetActive(false);
	}
}
