using UnityEngine;

public class SideCamActive : MonoBehaviour {
	public GameObject sideCam; 
	private bool stay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Turns the side camera on when a "CarAnchor" collider enters; nothing in this class turns it
	/// off.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.GetComponent<Collider> ().tag == "CarAnchor") {
			sideCam.SetActive(true);
		}
	}
	void OnTriggerStay(Collider other){
		if (other.GetComponent<Collider> ().tag == "CarAnchor") {
			stay = true;
		}

	}
}
