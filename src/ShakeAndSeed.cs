/*
 * While a mudplane trigger was the last one entered, wobbles around y by sin(time × 15.5) degrees,
 * at most 1 degree each way. Three seconds after entering a mudplane it retags it waterplane.
 * Entering a waterplane shows water particles and swaps its material, and a crop shows spray.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShakeAndSeed : MonoBehaviour
{

	bool shake;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (shake)
		{

			transform.localRotation = Quaternion.Euler(0f, Mathf.Sin(Time.time * 15.5f), 0f);
		}
	}

	GameObject current_obj;
	public GameObject water_particles;
	public GameObject spray_particles;
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("mudplane"))
		{
			shake = true;
			current_obj = other.gameObject;
			StartCoroutine(ChangeTag(current_obj));
		}

		else
		{
			// Any trigger other than mudplane stops the shake, including waterplane and crop.
			shake = false;
		}



		if (other.CompareTag("waterplane"))
		{
			water_particles.SetActive(true);
			other.GetComponent<MeshRenderer>().material = water_material;
		}


		if (other.CompareTag("crop"))
		{

			spray_particles.SetActive(true);
		}


	}

	public Material water_material;



	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("waterplane") || other.CompareTag("mudplane"))
		{
			shake = false;
		}


	}


	IEnumerator ChangeTag(GameObject obj)
	{
		yield return new WaitForSeconds(3);
		// Later entries into this plane then count as waterplane.
		obj.tag = "waterplane";
	}
}
