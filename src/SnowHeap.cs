/*
 * Keeps a snow heap still and its height fixed. Its Rigidbody is dynamic only within 12 units of
 * the "ploughtruck"-tagged object. When it moves while its world Y scale is under 80.0498, its Y
 * scale is reset to the Start value.
 */
using UnityEngine;

public class SnowHeap : MonoBehaviour {
	private Vector3 currentPosition;
	private float startScaleY;
	public Transform snoweffects;
	private bool iScollided;
	
	private float t;
	// Use this for initialization
	void Start () {
		currentPosition = transform.position;
		startScaleY = transform.localScale.y;
		t = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if((transform.position - currentPosition).magnitude >0.01f)
		{
			if(transform.lossyScale.y < 80.0498f)
			{
       	    	transform.localScale = new Vector3(transform.localScale.x,startScaleY,transform.localScale.z);
                iScollided = true;
            }
        }
		// This is saved after the check, so movement is measured from frame to frame.
		currentPosition = transform.position;
		if(Vector3.Distance(transform.position,GameObject.FindGameObjectWithTag("ploughtruck").transform.position) < 12f){
			GetComponent<Rigidbody>().isKinematic = false;
		}
		else{
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}
}
