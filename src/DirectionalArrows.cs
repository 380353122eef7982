using UnityEngine;

public class DirectionalArrows : MonoBehaviour {

	public GameObject NextObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Turns this arrow off and the next one on, so only one guide arrow is active along the chain.
	/// </summary>
	private void EnableNext(){
		gameObject.SetActive(false);
		NextObj.SetActive (true);
	}

	void OnTriggerEnter(Collider other) {
		// Only objects tagged "vehicle" move the chain forward; NextObj must be assigned.
		if(other.CompareTag("vehicle") == true)
			EnableNext();
	}
}
