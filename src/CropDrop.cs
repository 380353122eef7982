/*
 * When a carried crop enters an object tagged dumpobj it is released: CropPickup may pick again,
 * corresponding_obj is shown and the crop hides itself. Once CropPickup.total reaches 4, the dump
 * object is hidden and control passes to the cranescoop's CropPickup.
 */
using UnityEngine;
using System.Collections;

public class CropDrop : MonoBehaviour {

	public GameObject corresponding_obj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("dumpobj"))
		{
			CropPickup.canPick = true;
			Debug.Log ("dropp crop ");
			transform.parent = null;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			transform.gameObject.AddComponent<Rigidbody>();
			StartCoroutine(KinematicChange());
			corresponding_obj.SetActive(true);
			if(CropPickup.total==4)
			{
				other.gameObject.SetActive(false);
				GameObject.Find("cranescoop").GetComponent<CropPickup>().ShiftControl();
			}

			gameObject.SetActive(false);
			
		}
	}

	IEnumerator KinematicChange()
	{
		yield return new WaitForSeconds(3);
		Destroy(gameObject.GetComponent<Rigidbody>());
	}
}
