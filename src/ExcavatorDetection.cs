using UnityEngine;

public class ExcavatorDetection : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}


	RaycastHit hit;

	// Update is called once per frame
	void Update()
	{

		// Only ground within 5 units below the pivot is checked, every frame.
		if (Physics.Raycast(transform.position, Vector3.down, out hit, 5))
		{

			if (hit.collider.tag == "startparking")
			{
				GetComponent<Rigidbody>().isKinematic = true;
				transform.position = hit.collider.transform.GetChild(0).position;
				transform.rotation = hit.collider.transform.GetChild(0).rotation;
				Debug.Log("hittteed");
			}

			// A shift parking hit snaps the excavator onto the spot's first child and ends the
			// level as complete; the spot is switched off so that happens once.
			if (hit.collider.tag == "shiftparking")
			{
				hit.collider.gameObject.SetActive(false);
				GetComponent<Rigidbody>().isKinematic = true;
				transform.position = hit.collider.transform.GetChild(0).position;
				transform.rotation = hit.collider.transform.GetChild(0).rotation;
				GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
			}



		}

	}
}
