using UnityEngine;

public class SnowDetection : MonoBehaviour {
	RaycastHit hit;
	public GameObject InsideHeap;
	public GameObject InsideLoader;
	// Use this for initialization
	void Start () {
		RenderSettings.fogDensity = 0.04f;
	}
	
	// Update is called once per frame
	void Update () {
		// Fog density is reset every frame, so any other change to it lasts at most one frame.
		RenderSettings.fogDensity = 0.04f;
		// Ground tagged "parking" within 5 units below is switched off, so result 2 is reported
		// once, and the body freezes.
		if (Physics.Raycast (transform.position, Vector3.down, out hit, 5f)) {
						if (hit.collider.tag == "parking") {
				hit.collider.gameObject.SetActive(false);
				GetComponent<Rigidbody>().isKinematic = true;
				GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(2);

		}
	}
}
	void OnCollisionEnter(Collision other)
	{
		if (other.collider.tag == "holder") {
			Debug.Log("jjjjjjjjjjjjjjjj");
			InsideHeap.SetActive(true);
		}
		if(other.collider.tag == "loader"){
			gameObject.SetActive(true);
			InsideLoader.SetActive(true);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.tag == "parkingover") {
			GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(2);
		}
		if (other.gameObject.tag == "snowclean") {
			// A "snowclean" trigger is hidden once touched, so it is cleared only once.
			other.gameObject.SetActive(false);
		}
		if(other.gameObject.tag == "loader"){
			Debug.Log("enteredd in loader");
			InsideLoader.SetActive(true);
			// InsideLoader is shown before this object deactivates itself, because after that this
			// script stops receiving callbacks.
			gameObject.SetActive(false);
		}
	}
}
