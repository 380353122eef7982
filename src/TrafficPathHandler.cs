/*
 * Turns an object toward a waypoint list built from the children of path, rotating it each frame
 * toward waypoints[target]. Trigger contacts with tagged markers advance the index or reset it to
 * 0, depending on whether isForBike1 or isForPrisoner is set.
 */
using UnityEngine;

public class TrafficPathHandler : MonoBehaviour {
	int target;
	public GameObject path;
	public Transform[] waypoints;
	int totalchild;
	public int startpoint;
	public bool isForPrisoner;
	public bool isForBike1;
	public bool isForBike2;
	// Use this for initialization
	void Start () {
		target = startpoint;
		totalchild = path.transform.childCount;

		for (int i = 0; i < totalchild; i++) {
			// waypoints must already hold at least as many slots as path has children; they fill
			// in hierarchy order.
			waypoints[i] = path.transform.GetChild(i).transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		Quaternion targetRotation = Quaternion.LookRotation(waypoints[target].position - transform.position);
		// This only turns the object; nothing in this class moves it.
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 4.5f * Time.deltaTime);
	}
	void OnTriggerEnter(Collider other)
	{   //for bike detection
		if(isForBike1)
		{
		if(other.gameObject.tag=="bike1path")
		{
			target = target+1;	
		}
		if(other.gameObject.tag=="bike1last")
		{
			target = 0;	
		}
		
		}
		
		
		if(isForPrisoner){
		//for waypoints
		if(other.gameObject.tag=="waypoint")
		{
			target = target+1;	
		}
		if(other.gameObject.tag=="LastWaypoint")
		{
			target = 0;	
		}
		}
	}
}
