/*
 * Cycles AllCameras one step per ChangeCam call. Each call activates the next camera, deactivates
 * the current one, and wraps to the first camera after the last. cam holds the active index. The
 * cycle is written out for arrays of two to four cameras, and other lengths change nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChangeCameras : MonoBehaviour {
	public GameObject[] AllCameras;
	int cam = 0;
	int totalCams;
	// Use this for initialization
	void Start () {
		// Captured once at start, so resizing the array later does not change which case runs.
		totalCams = AllCameras.Length;
		Debug.Log (totalCams);
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void ChangeCam(){
		switch(totalCams){
			
			case 1:
			// cam starts at 0, so camera 0 must start active and the others inactive. A single
			// camera has nothing to switch to, so it stays on.
			if (cam == 0 && totalCams>1) {
								cam++;
								AllCameras [1].SetActive (true);
								AllCameras [0].SetActive (false);
						}
			break;
		

		// With two cameras, calls alternate between 0 and 1.
		case 2:
			if (cam == 0) {
				cam++;
				AllCameras [1].SetActive (true);
				AllCameras [0].SetActive (false);
			} else if (cam == 1 && totalCams>1) {
				cam = 0;
				AllCameras[0].SetActive(true);
				AllCameras[1].SetActive(false);
			}
			break;
		case 3:
			if (cam == 0) {
				Debug.Log("1st");
				cam++;
				AllCameras [1].SetActive (true);
				AllCameras [0].SetActive (false);
			} else if (cam == 1 && totalCams>1) {
				Debug.Log("2nd");
				cam++;
				AllCameras [2].SetActive (true);
				AllCameras [1].SetActive (false);
			}
			else if (cam == 2 && totalCams>2) {
				Debug.Log("3rd");
				cam  = 0;
				AllCameras[0].SetActive(true);
				AllCameras[2].SetActive(false);
			}
			break;
		// Four cameras step 0, 1, 2, 3 and back to 0, and the totalCams guards always hold inside
		// this case.
		case 4:
			if (cam == 0) {
				cam++;
				AllCameras [1].SetActive (true);
				AllCameras [0].SetActive (false);
			} else if (cam == 1 && totalCams>1) {
				cam++;
				AllCameras[2].SetActive(true);
				AllCameras[1].SetActive(false);
			}
			else if (cam == 2 && totalCams>2) {
				cam++;
				AllCameras[3].SetActive(true);
				AllCameras[2].SetActive(false);
			}
			else if (cam == 3 && totalCams>3) {
				cam  = 0;
				AllCameras[0].SetActive(true);
				AllCameras[3].SetActive(false);
			}
			break;
		
	
	
	}
}
}
