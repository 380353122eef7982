using UnityEngine;

public class CameraJerk : MonoBehaviour {
	private Quaternion RotateValue;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale!=0 && !IsInvoking("RotatePlane")){
			// An unpaused frame tips 3 degrees and queues a -3 undo 0.2 s later, unless an undo
			// is still queued. Paused frames add neither.
			transform.Rotate(3,0,0);
			Invoke("RotatePlane",0.2f);
		}
	}
	void RotatePlane () {
		transform.Rotate(-3,0,0);
	}
}
