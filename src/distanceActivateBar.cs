using UnityEngine;

/// <summary>
/// Shows the bars only while this object is within 15 units of heap.
/// </summary>
public class distanceActivateBar : MonoBehaviour {

	public Transform heap;
	public GameObject Bars;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Unity's null check skips this when heap is unset or has been destroyed.
		if(heap && this.transform){
		if(Vector3.Distance(this.transform.position,heap.position)<15)
		{
			Bars.SetActive(true);	
		}else{
			Bars.SetActive(false);	
		}		
  	}
	}
	
}
