/*
 * When enabled, reads the saved total score and shows the upgrade dialog with one button chosen by
 * score band; below 3000 nothing is shown.
 */
using UnityEngine;

public class UpgradeItem : MonoBehaviour {

	public GameObject UpgradeDialoug, TyreBtn, PaintBtn, VehicleBtn;
	int CurrentTotalScore;
	// Use this for initialization
	void OnEnable () {
		CurrentTotalScore=PlayerPrefs.GetInt("Score");
		// Bands: 3000 to 3999 paint, 4000 to 6999 tyres, 7000 and up vehicle; a score of 4500
		// shows only the tyre button.
		if(CurrentTotalScore>=3000 && CurrentTotalScore<4000)
		{
			UpgradeDialoug.SetActive(true);
			PaintBtn.SetActive(true);
		}
		else if(CurrentTotalScore>=4000 && CurrentTotalScore<7000)
		{
			UpgradeDialoug.SetActive(true);
			TyreBtn.SetActive(true);
		}
		else if(CurrentTotalScore>=7000)
		{
			UpgradeDialoug.SetActive(true);
			VehicleBtn.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void UpgradeStore()
	{
		Application.LoadLevel("GarageScene");
	}
	public void SkipBtnClick()
	{
		UpgradeDialoug.SetActive(false);
	}
}
