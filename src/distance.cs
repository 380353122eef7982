using UnityEngine;

/// <summary>
/// Logs the speed of the body every frame. relativeVector is computed but never used.
/// </summary>
public class distance : MonoBehaviour {

	Vector3 currentpos;
	// Use this for initialization
	void Start () {
		currentpos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 relativeVector = this.transform.position - currentpos;
		Debug.Log(GetComponent<Rigidbody>().velocity.magnitude);
	}
}
