using UnityEngine;

public class BulletDestroyer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The IsInvoking check schedules a single destruction, 3 s after the first frame.
		if(!IsInvoking("AutoDestruct"))Invoke("AutoDestruct", 3.0f);
	}
	
	// Auto Destoy
	void AutoDestruct(){
		Destroy(this.gameObject);
	}
}
