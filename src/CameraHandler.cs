using UnityEngine;

public class CameraHandler : MonoBehaviour {
	public GameObject back_cam, free_cam;
	public GameObject[] vehicles;
	bool switched = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The first call shows the free camera. The back camera must start active and the free one
	/// inactive, or the toggle runs inverted.
	/// </summary>
	public void SwitchCam(){
		if (switched == false) {

						back_cam.SetActive (false);
			free_cam.SetActive (true);
						switched = true;
				} else {
						back_cam.SetActive(true);
			free_cam.SetActive(false);
						switched = false;
				}
	}
}
