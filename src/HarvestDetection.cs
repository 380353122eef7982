/*
 * Casts a ray straight down from the vehicle every frame to find the parking markers beneath it. A
 * "startparking" marker is hidden, the vehicle is snapped to the pose of the marker's first child,
 * and it is held kinematic for two seconds. A "parkingover" marker is hidden and ends the game
 * through GameController.GameOverMessage(2) on "_GameManager".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HarvestDetection : MonoBehaviour
{
	public GameObject start_parking;
	public GameObject start_arrow;
	private RaycastHit hit;

	void Start()
	{
		start_parking.SetActive(true);
		start_arrow.SetActive(true);
	}

	void Update()
	{
		if (Physics.Raycast(transform.position, -transform.up, out hit))
		{
			if (hit.collider.CompareTag("startparking"))
			{
				// Hiding the marker stops the ray from matching it again on the next frame.
				hit.collider.gameObject.SetActive(false);
				transform.position = hit.collider.transform.GetChild(0).position;
				transform.rotation = hit.collider.transform.GetChild(0).rotation;
				StartCoroutine(isKinematicForTime());
			}

			if (hit.collider.CompareTag("parkingover"))
			{
				hit.collider.gameObject.SetActive(false);
				GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
			}
		}
	}

	IEnumerator isKinematicForTime()
	{
		// A kinematic body is not moved by physics, so the snapped pose holds during the wait.
		GetComponent<Rigidbody>().isKinematic = true;
		yield return new WaitForSeconds(2);
		GetComponent<Rigidbody>().isKinematic = false;
	}
}
