using UnityEngine;

public class CraneDetection : MonoBehaviour {
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The ray casts down along the crane's local up axis, so it only finds parking that lies
		// under the crane.
		if (Physics.Raycast (transform.position, -transform.up, out hit)) {
			if(hit.collider.CompareTag("startparking"))
			{
				// The body is made kinematic before it snaps onto the bay's first child, so
				// physics cannot push it off that pose.
				GetComponent<Rigidbody>().isKinematic = true;
				transform.position = hit.transform.GetChild(0).position;
				transform.rotation = hit.transform.GetChild(0).rotation;

			}

		}
	}
}
