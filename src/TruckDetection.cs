/*
 * Runs a level's vehicle handoff steps by casting a ray 10 units straight down each frame and
 * acting on the tag of the marker underneath. Each marker is switched off once hit, so its step
 * runs only once. Start parking snaps the vehicle into the marker's first child pose and freezes
 * it briefly, the shift markers hand the camera and controls to another vehicle or the harvester,
 * and parkingover ends the level.
 */
using UnityEngine;
using System.Collections;

public class TruckDetection : MonoBehaviour {
	RaycastHit hit;

	public GameObject HullController;
	public GameObject VehicleDirection;
	public GameObject NextArrow;
	public SmoothFollow SF;
	public SmoothFollowOld Sfold;
	public GameObject NextVehicle;
	public GameObject NextControls;
	public GameObject NextParking;
	public GameObject Mud;
	public GameObject next_target_obj;
	public GameObject mud_arrow;
	public GameObject pointArrow;
	public GameObject again_parking;
	public GameObject again_arrow;
	public GameObject Harvester;
	public GameObject TractorPostion;
	public GameObject WaterParticles;
	public bool isForWatering;
	public Material BeforeMat;
	bool[] isHarvestComplete=new bool[4]{true,true,true,true};
	Component[] MeshRenderers, BoxColliderrs;
	int totalchild;
	bool done=true;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Physics.Raycast (transform.position, Vector3.down, out hit, 10)) {
		if(hit.collider.tag=="startparking"){			
				hit.collider.gameObject.SetActive(false);
				// The marker's first child holds the exact position and rotation the vehicle snaps
				// to.
				transform.position=hit.collider.transform.GetChild(0).position;
				transform.rotation=hit.collider.transform.GetChild(0).rotation;
				// The hull controller is shown only when the saved CurrentLevel is 0 or 1.
				if(PlayerPrefs.GetInt("CurrentLevel")==0 || PlayerPrefs.GetInt("CurrentLevel")==1)
				{
					HullController.SetActive(true);
				}
				VehicleDirection.SetActive(false);	
				hit.collider.gameObject.SetActive(false);
				NextArrow.SetActive(true);		
				// The body stays kinematic for two seconds, so physics can't shove the snapped
				// vehicle off the spot.
				StartCoroutine(isKinematicForTime());
		}	
		if(hit.collider.tag=="shiftparking"){
				Debug.Log("shift Parking Entered");							
				hit.collider.gameObject.SetActive(false);
				transform.position=hit.collider.transform.GetChild(0).position;
				transform.rotation=hit.collider.transform.GetChild(0).rotation;
				
				// Both camera followers end this block targeting next_target_obj, since later
				// SetTarget calls override earlier ones.
				SF.SetTarget(NextVehicle.transform);
				NextVehicle.SetActive(true);
				NextControls.SetActive(true);
				NextParking.SetActive(true);
				Mud.SetActive(true);
				HullController.SetActive(false);
				Sfold.SetTarget(next_target_obj.transform);
				SF.SetTarget(next_target_obj.transform);
				Sfold.SetTarget(next_target_obj.transform);
				mud_arrow.SetActive(true);
		}
		if(hit.collider.CompareTag("shiftwater"))
		{
			pointArrow.SetActive(true);
			again_parking.SetActive(true);			
			again_arrow.SetActive(true);
			hit.collider.gameObject.SetActive(false);
		}
		if(hit.collider.CompareTag("shiftharvest"))
		{
			hit.collider.gameObject.SetActive(false);
			Harvester.SetActive(true);		
			SF.SetTarget(Harvester.transform);
			Sfold.SetTarget(Harvester.transform);
			again_parking.SetActive(true);			
			again_arrow.SetActive(true);
			Debug.Log("shiftfor harvest");		
			NextArrow.SetActive(true);		
			// Deactivating this object stops its Update and coroutines, so no later marker is
			// acted on for this vehicle.
			this.gameObject.SetActive(false);
		}
		if(hit.collider.CompareTag("parkingover")){
			// The marker is switched off so game over with code 2 is sent once; freezing the body
			// holds the vehicle in place while its message is shown.
			hit.collider.gameObject.SetActive(false);
			GetComponent<Rigidbody>().isKinematic=true;
			GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
				}
		}
	}
	IEnumerator isKinematicForTime(){
		GetComponent<Rigidbody>().isKinematic=true;
		yield return new WaitForSeconds(2.0f);
		GetComponent<Rigidbody>().isKinematic=false;
				
	}
}
