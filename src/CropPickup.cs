using UnityEngine;

public class CropPickup : MonoBehaviour {

	public static int total;
	public SmoothFollow sm;
	public SmoothFollowOld smold;
	public GameObject Dumper;
	public GameObject EndParking;
	public GameObject crane_controller;
	public Longcraneworking long_crane; 
	public static bool canPick = true;
	// Use this for initialization
	void Start () {
		total = 0;
		canPick = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		// The bundle is untagged and canPick is cleared, so a bundle can never be picked twice and
		// only one rides on the scoop at a time.
		if(other.CompareTag("bundle")&&canPick==true)
		{
			Debug.Log ("buldellll");
			other.tag = "Untagged";
			canPick = false;
			other.transform.parent = transform;
			other.transform.localPosition = new Vector3(0,-0.05f,0);
			// total is static; Start sets it back when the level is played again.
			total++;
		}
	}

	/// <summary>
	/// Points both cameras at the dumper, turns crane input off, and frees the dumper's body so it
	/// can drive to the end parking.
	/// </summary>
	public void ShiftControl()
	{
		sm.SetTarget (Dumper.transform);
		smold.SetTarget (Dumper.transform);
		long_crane.enabled = false;
		crane_controller.SetActive (false);
		// The dumper had been frozen by its constraints. Clearing them alone does not move a
		// sleeping body, so WakeUp follows.
		Dumper.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		Dumper.GetComponent<Rigidbody> ().WakeUp ();
		EndParking.SetActive (true);
	}
}
