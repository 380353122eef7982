/*
 * Handles dropping carried mud. Entering a muddrop trigger while PickMud.isPicked is set clears
 * the flag, makes this piece solid and shows dust. If CurrentParking has reached 5 the level ends
 * as complete; otherwise, after 1.7 s, the next mud, drop point and parking spot are switched on
 * and the counters advance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MudPiece : MonoBehaviour
{

	public GameObject Dust;

	// Use this for initialization
	void Start()
	{
		currentMud = 0;
		CurrentParking = 0;
	}

	/// <summary>
	/// These two counters are static, so every MudPiece shares them; Start sets them back for each play.
	/// </summary>
	private static int currentMud = 0;
	public GameObject[] MudPlaced;
	public GameObject[] PlacesInside;
	public GameObject[] inside_mud_drop;
	int current_mud_placed;
	public GameObject[] MudToPick;
	public GameObject[] Parking;

	private static int CurrentParking;
	public Rigidbody RBVehicle;

	// Update is called once per frame
	void Update()
	{
		if (Dust.GetComponent<ParticleSystem>().isPlaying && once == false)
		{
			once = true;
			Debug.Log("dust playing");
		}
	}
	public bool ForTaskComplete;
	bool once;
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "muddrop")
		{
			if (PickMud.isPicked == true)
			{
				PickMud.isPicked = false;
				// Solid while the dust plays; ShowMudPlaced makes it a trigger again.
				GetComponent<BoxCollider>().isTrigger = false;
				Dust.SetActive(true);
				other.gameObject.GetComponent<BoxCollider>().enabled = false;
				other.transform.GetChild(0).gameObject.SetActive(false);

				if (CurrentParking == 5)
				{
					GameObject.Find("_GameManager").GetComponent<GameController>().GameOverMessage(2);
				}

				else
				{
					StartCoroutine("ShowMudPlaced");
				}
			}
		}
	}

	IEnumerator ShowMudPlaced()
	{
		Debug.Log(CurrentParking);
		Debug.Log(currentMud);
		yield return new WaitForSeconds(1.7f);




		MudPlaced[current_mud_placed].SetActive(true);
		// Reads index + 1, so MudToPick, inside_mud_drop and Parking need six elements: five drops
		// advance CurrentParking from 0 to 5, and the sixth drop ends the level.
		inside_mud_drop[currentMud + 1].SetActive(true);
		MudToPick[currentMud].SetActive(false);
		MudToPick[currentMud + 1].SetActive(true);
		Parking[CurrentParking].SetActive(false);
		Parking[CurrentParking +1].SetActive(true);
		RBVehicle.isKinematic = false;
		GetComponent<BoxCollider>().isTrigger = true;
		Dust.SetActive(false);
		currentMud++;
		CurrentParking++;
		// current_mud_placed belongs to this instance, unlike the two static counters.
		current_mud_placed++;
	}
}
