using UnityEngine;

public class Arrow : MonoBehaviour {
	public Transform arrow;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so it keeps facing the target while either one moves.
		this.transform.LookAt (arrow);
	}
}
