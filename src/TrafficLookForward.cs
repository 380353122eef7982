using UnityEngine;

/// <summary>
/// Casts a ray forward every frame. Bus and Traffic hits are sorted into branches that do nothing
/// yet.
/// </summary>
public class TrafficLookForward : MonoBehaviour {
	
	RaycastHit hit;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {	
		if (Physics.Raycast (transform.position, transform.forward * 6, out hit)) {	

			Debug.DrawRay(transform.position, transform.forward * 6, Color.green);
			
			
			if(hit.collider.tag=="Bus")
			{	
			}
			
			if(hit.collider.tag=="Traffic")
			{	
			}
			else
			{
			}

	}
	}
}
