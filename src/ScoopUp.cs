/*
 * Each frame a 1.5-unit ray is cast forward, and when it hits a collider tagged "heap", InsideHeap
 * is shown and OutsideHeap hidden.
 */
using UnityEngine;

public class ScoopUp : MonoBehaviour {
	RaycastHit hit;
	public GameObject InsideHeap;
	public GameObject OutsideHeap;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Debug.DrawRay (transform.position, transform.forward, Color.green, 10f);
		if (Physics.Raycast (transform.position, transform.forward, out hit, 1.5f)) {
			// Logs the name of every hit, tagged or not.
			Debug.Log(hit.collider.name);
			if(hit.collider.tag == "heap"){
				InsideHeap.SetActive(true);
				OutsideHeap.SetActive(false);
				Debug.Log("heap");
			}
		}
	}
}
