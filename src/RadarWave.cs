using UnityEngine;

/// <summary>
/// Spins 60 degrees per second about local z, one full turn every 6 seconds.
/// </summary>
public class RadarWave : MonoBehaviour {
    //Radar at Ground Station
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    //Rotation of Radar wave
        transform.Rotate(0, 0, Time.deltaTime * 60);
	}
}
