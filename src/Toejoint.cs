/*
 * Hitches a car to a truck once their anchors touch. The first contact between a "CarAnchor"
 * collider here and a "TruckAnchor" collider adds a CharacterJoint to the truck collider's parent.
 * The joint is connected to this Rigidbody and limited to 30 degrees of twist each way and 30 of
 * swing. The static isHitched records the hitch, and leaving a "side" trigger hides the side
 * camera.
 */
using UnityEngine;

public class Toejoint : MonoBehaviour {
	public Transform AnchorPoint;
	public GameObject backWheels;
	public GameObject SideCamera;
	public GameObject cameraPoint;
	GameObject arow;
	public static bool isHitched;
	// Use this for initialization
	void Start () {
		isHitched = false;
	}

	void OnTriggerExit(Collider other){
		if (other.GetComponent<Collider> ().tag == "side") {
			SideCamera.SetActive(false);		
		}
	}

	void OnCollisionStay(Collision collision ){
		foreach (ContactPoint contact in collision.contacts) {
			if (contact.thisCollider.tag == "CarAnchor" && contact.otherCollider.tag == "TruckAnchor" ) {
				
				isHitched = true;
				Debug.Log(isHitched);
				CharacterJoint joint = contact.otherCollider.transform.parent.gameObject.AddComponent<CharacterJoint>();
				joint.anchor = AnchorPoint.transform.localPosition;
				joint.connectedBody = transform.GetComponent<Rigidbody>();
				joint.autoConfigureConnectedAnchor = true;
				// The car body becomes dynamic so the joint can move it.
				transform.GetComponent<Rigidbody>().isKinematic = false;
				joint.axis = new Vector3(0,1,0);
				joint.swingAxis = new Vector3(0,1,0);
				// SoftJointLimit is a struct, so each limit is copied, changed and then written
				// back.
				SoftJointLimit limit = joint.highTwistLimit;
				limit.limit = 30;
				joint.highTwistLimit = limit;

				limit = joint.lowTwistLimit;
				limit.limit = -30;
				joint.lowTwistLimit = limit;

				limit = joint.swing1Limit;
				limit.limit = 30;
				joint.swing1Limit = limit;
				
				backWheels.SetActive(false);
				Destroy(AnchorPoint.gameObject);
				SideCamera.SetActive(false);
				cameraPoint.SetActive(false);
				// Removing the anchor, back wheels, cameras and this script keeps the hitch from
				// being created again; the loop stops, as Destroy waits for the frame's end.
				Destroy(this);
				break;
			}
		}
		
	}
}
