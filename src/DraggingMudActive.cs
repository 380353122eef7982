/*
 * Shows dragging_mud when the trigger just entered is tagged mudplane, and hides it on any other
 * trigger.
 */
using UnityEngine;

public class DraggingMudActive : MonoBehaviour
{

	void Start()
	{

	}

	public GameObject dragging_mud;
	void OnTriggerEnter(Collider other)
	{

		Debug.Log("inside Triggerstay");

		if (other.CompareTag("mudplane"))
		{
			dragging_mud.SetActive(true);

		}

		else
		{
			dragging_mud.SetActive(false);
		}
	}




}
