using UnityEngine;

public class PlaneAimation : MonoBehaviour {

	public GameObject AirPlane;
	//look at the plane during spraying
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Faces the plane every frame; AirPlane must be assigned.
		transform.LookAt (AirPlane.transform.position);
	}
}
