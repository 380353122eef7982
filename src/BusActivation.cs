/*
 * Reads the saved "Vehicle" index from PlayerPrefs at start and activates the matching bus. It
 * then points three SmoothFollow scripts at that bus: the first two follow the bus itself and the
 * third follows its reverse pivot. Only indices 0 to 3 are handled, and any other value leaves
 * every bus inactive.
 */
using UnityEngine;

public class BusActivation : MonoBehaviour {
	public GameObject[] Busses;
	public GameObject[] ReversePivot;
	public SmoothFollow[] follow_script;
	int vehicle;
	// Use this for initialization
	void Start () {
		Debug.Log(vehicle + "vehicle");
		vehicle = PlayerPrefs.GetInt("Vehicle");
		switch (vehicle){
			case(0):
				Busses[0].SetActive(true);
				follow_script[0].SetTarget(Busses[0].transform);
				follow_script[1].SetTarget(Busses[0].transform);
				follow_script[2].SetTarget(ReversePivot[0].transform);
				break;
			case(1):
				Busses[1].SetActive(true);
				follow_script[0].SetTarget(Busses[1].transform);
				follow_script[1].SetTarget(Busses[1].transform);
				follow_script[2].SetTarget(ReversePivot[1].transform);
				break;
			case(2):
				Busses[2].SetActive(true);
				follow_script[0].SetTarget(Busses[2].transform);
				follow_script[1].SetTarget(Busses[2].transform);
				follow_script[2].SetTarget(ReversePivot[2].transform);
				break;
			case(3):
				Busses[3].SetActive(true);
				follow_script[0].SetTarget(Busses[3].transform);
				follow_script[1].SetTarget(Busses[3].transform);
				follow_script[2].SetTarget(ReversePivot[3].transform);
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CameraAssign(){

		// Uses the index stored in Start, so the selected bus needs a CameraHandler component.
		Busses[vehicle].GetComponent<CameraHandler>().SwitchCam();
	}
}
