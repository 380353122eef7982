using UnityEngine;
using UnityEngine.UI;
public class BodyRotation : MonoBehaviour {
	public Transform body;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The scrollbar value runs 0 to 1, so 0.25 logs 90.
		Debug.Log (GetComponent<Scrollbar>().value*360);

	}
}
