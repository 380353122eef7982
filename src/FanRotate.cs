using UnityEngine;

public class FanRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Time.fixedTime keeps growing, so the step per frame grows and the fan spins faster the
		// longer the game runs.
		transform.Rotate(0,0,Time.fixedTime*5);
	}
}
