using UnityEngine;

public class RotateRoller : MonoBehaviour {
    // rotate the roller of tracktor
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 125 degrees per second about local x, about one turn every 2.9 seconds.
        transform.Rotate(Time.deltaTime * 125, 0, 0);
	}
}
