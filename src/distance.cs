using UnityEngine;

/// <summary>
/// Logs the speed of the body every frame.
/// </summary>
public class distance : MonoBehaviour {

	Vector3 currentpos;
	// Use this for initialization
	void Start () {
		currentpos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(GetComponent<Rigidbody>().velocity.magnitude);
	}
}
