/*
 * Spins four tyre transforms at 150 degrees per second about their local X axis and draws an
 * 8-unit ray ahead of the vehicle, half a unit below its pivot.
 */
using UnityEngine;

public class VehicleAi : MonoBehaviour {
	 public Transform[] tyres;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		tyres[0].Rotate(Time.deltaTime*150,0,0);
		tyres[1].Rotate(Time.deltaTime*150,0,0);
		tyres[2].Rotate(Time.deltaTime*150,0,0);
		tyres[3].Rotate(Time.deltaTime*150,0,0);
		Debug.DrawRay(this.transform.position+new Vector3(0,-0.5f,0),this.transform.forward*8,Color.green);
		if(Physics.Raycast(this.transform.position + new Vector3(0,-0.5f,0),this.transform.forward,out hit))
		{			
		}
	}
}
