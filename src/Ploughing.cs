/*
 * Marks ground this trigger touches: plough-tagged planes become visible and mud-tagged planes
 * receive the mud material.
 */
using UnityEngine;

public class Ploughing : MonoBehaviour
{
	public Material mud1_mat;

	public Ploughing ()
	{
	}

	void Start ()
	{
	}

	void Update ()
	{
	}


	void OnTriggerEnter (Collider other)
	{

		if (other.CompareTag ("plougplane")) {
			other.GetComponent<MeshRenderer> ().enabled = true;
		}

		if (other.CompareTag ("mudplane")) {
			other.GetComponent<MeshRenderer> ().material = mud1_mat;
		}


		
	}
	



}
