/*
 * Hands control from this vehicle to the loader. A 5-unit downward ray checks the ground each
 * frame: a "parkingover" tag ends the game with result 2, and a "parkchange" tag retargets the
 * follow camera and map pointer to the loader and the parking pointer to Parking, then switches
 * this object off. Triggers tagged "clean" show the Snow effect while this object stays in them.
 */
using UnityEngine;

public class SnowDraging : MonoBehaviour {
	public GameObject Snow;
	public GameObject Loader;
	public SmoothFollow sm;
	public GameObject HeapPick;
	public GameObject LoaderControls;
	public SmoothFollow mapPointer;
	public SmoothFollow ParkingPointer;
	public GameObject Parking;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Physics.Raycast(transform.position,Vector3.down,out hit, 5f)){
			if(hit.collider.tag == "parkingover"){
				hit.collider.gameObject.SetActive(false);
				Debug.Log("parking over of blower");
				GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(2);
			}
			else if(hit.collider.tag == "parkchange"){
				sm.SetTarget(Loader.transform);
				Loader.SetActive(true);
				HeapPick.SetActive(true);
				mapPointer.SetTarget(Loader.transform);
				ParkingPointer.SetTarget(Parking.transform);
				if(Application.loadedLevelName == "Level6")
				{
					LoaderControls.SetActive(true);
					GameObject.Find("UiCamera").GetComponent<GameController>().ShowDialoge(2);
				}
				else if(Application.loadedLevelName == "Level9"){
					GameObject.Find("UiCamera").GetComponent<GameController>().ShowDialoge(5);
				}
				// Switching this object off last stops its Update, so the hand-off runs only once.
				gameObject.SetActive(false);
			}
		}
	}
	void OnCollisionEnter(Collision other)
	{
	
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "clean") {
			// Hides the clean area's mesh and shows its first child, so each "clean" object needs
			// at least one child.
			other.gameObject.GetComponent<MeshRenderer>().enabled = false;
			other.transform.GetChild(0).gameObject.SetActive(true);
		}

	}
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "clean") {
			Snow.SetActive(true);
		}
		else
		{
			Snow.SetActive(false);
		}
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "clean") {
			Snow.SetActive(false);		
		}
	}
}
