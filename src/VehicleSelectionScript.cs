/*
 * Lets the player step through vehicle models and their specification panels, one pair shown at a
 * time, and saves the chosen index. Update hides the left arrow at index 0 and the right arrow at
 * the last vehicle, which keeps the arrow clicks inside the arrays.
 */
using UnityEngine;

public class VehicleSelectionScript : MonoBehaviour {

	private int CurrentVehicle;
	public int TotalVehicles;
	public GameObject[] Vehicles;
	public GameObject[] Specifications;
	public GameObject LeftArrow, RightArrow;
	public AudioClip ClickSound;
	
	// Use this for initialization
	void Start () {
	
	}
		
	// Update is called once per frame
	void Update () {
		if(CurrentVehicle==0)
		{
			LeftArrow.SetActive(false);
		}				
		else
		{
			LeftArrow.SetActive(true);
		}

		// With TotalVehicles 3, index 2 hides the right arrow because 2 + 1 >= 3.
		if(CurrentVehicle+1>=TotalVehicles)
		{
			RightArrow.SetActive(false);
		}				
		else
		{
			RightArrow.SetActive(true);	
		}

	}
	public void sound_click()
	{
		GetComponent<AudioSource>().PlayOneShot(ClickSound);
	}
	public void RightArrowClick()
	{
		// Vehicles and Specifications share an index, so both arrays need TotalVehicles entries in
		// the same order.
		Vehicles[CurrentVehicle].SetActive(false);
		Vehicles[CurrentVehicle+1].SetActive(true);
		Specifications[CurrentVehicle].SetActive(false);
		Specifications[CurrentVehicle+1].SetActive(true);
		CurrentVehicle++;
		sound_click();	
	}

	public void LeftArrowClick()
	{
		Vehicles[CurrentVehicle].SetActive(false);
		Vehicles[CurrentVehicle-1].SetActive(true);
		Specifications[CurrentVehicle].SetActive(false);
		Specifications[CurrentVehicle-1].SetActive(true);
		CurrentVehicle--;
		sound_click();
	}
	public void SelectBtnClick()
	{
		// The choice is stored under "Vehicle" and saved before the next scene in build order
		// loads.
		PlayerPrefs.SetInt("Vehicle",CurrentVehicle);
		PlayerPrefs.Save();
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	public void BackBtnClick()
	{
		Application.LoadLevel(Application.loadedLevel-1);
		sound_click();
	}
}
