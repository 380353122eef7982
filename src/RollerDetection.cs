/*
 * Each frame casts an unlimited ray along the negative up axis. A startparking hit hides the
 * arrow, snaps onto the spot's first child, holds the body kinematic for 2 s and switches the spot
 * off so it fires once. A shiftparking hit snaps likewise, then hands play to next_vehicle: both
 * follow cameras retarget it and the next parking spot and arrow appear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RollerDetection : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	RaycastHit hit;
	public GameObject arrow;
	public GameObject next_vehicle;
	public GameObject next_parking;
	public SmoothFollow sf;
	public SmoothFollowOld sf_old;
	public GameObject next_arrow;

	// Update is called once per frame
	void Update()
	{

		if (Physics.Raycast(transform.position, -transform.up, out hit))
		{
			if (hit.collider.tag == "startparking")
			{
				arrow.SetActive(false);
				StartCoroutine(TimeKinematic());


				transform.position = hit.collider.transform.GetChild(0).position;
				transform.rotation = hit.collider.transform.GetChild(0).rotation;
				hit.collider.gameObject.SetActive(false);
			}

			if (hit.collider.CompareTag("shiftparking"))
			{
				Debug.Log("Entered in shift parking");
				transform.position = hit.collider.transform.GetChild(0).position;
				transform.rotation = hit.collider.transform.GetChild(0).rotation;
				hit.collider.gameObject.SetActive(false);
				// Deactivating this object does not stop the current call, so the lines below
				// still run this frame.
				gameObject.SetActive(false);
				next_vehicle.SetActive(true);
				sf.SetTarget(next_vehicle.transform);
				sf_old.SetTarget(next_vehicle.transform);
				next_parking.SetActive(true);
				next_arrow.SetActive(true);
			}



		}

	}

	IEnumerator TimeKinematic()
	{
		GetComponent<Rigidbody>().isKinematic = true;
		// A coroutine halts when its object is deactivated, so a shiftparking hit within these 2 s
		// leaves isKinematic true.
		yield return new WaitForSeconds(2f);
		GetComponent<Rigidbody>().isKinematic = false;



	}
}
