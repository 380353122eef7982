using UnityEngine;

public class CibtrikSguft : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision other){
		Debug.Log("collision");
		// Only logs. The tag match is case-sensitive.
		if(other.gameObject.tag == "bag"){
			Debug.Log("boxxxed");
		}
	}
}
