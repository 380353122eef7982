/*
 * Each frame points this object at an enemy within 65 units. The last one in AllEnemies order
 * decides, and a destroyed one clears the target and zeroes the local rotation.
 */
using UnityEngine;

public class TargetLook : MonoBehaviour {
	private Transform Target;
	private float dist;
	private float currentDist;
	public GameObject[] AllEnemies;
	private int i;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		NearestObject ();
		transform.LookAt(Target);
	}
	public void SetTarger(Transform tar){
		Target = tar;
	}

	void NearestObject()
	{
		// With no enemy in range, the previous target is kept.
		foreach(GameObject go in AllEnemies)
		{
			dist = Vector3.Distance(transform.position, go.transform.position);
			if(dist < 65f){
				if(go.GetComponent<EnemyHealth>().destroyed){
					Target = null;
					transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				}
				else{
					Target = go.transform;
				}
				Debug.Log(dist);
			}
		}
	}
}
