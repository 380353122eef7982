/*
 * Garage screen that pages through the machines in components one at a time, shows a lock and buy
 * button for the one on view, and spends stored score to unlock it. Start fills status from the
 * StoreScore flags. Update redraws the arrows and the lock and buy state every frame from
 * current_component and the PlayerPrefs "Got..." keys. The click handlers move the index, open the
 * dialogs and write the ownership keys. BuyBtnClick opens BuyDialog, and BuyOkbtn then records
 * ownership for whichever machine is on view when it is pressed.
 */
using UnityEngine;

public class GarageSelection : MonoBehaviour
{
	public GameObject LockImg;
	public GameObject BuyBtn;
	public GameObject NotEnoughDialog;
	public GameObject BuyDialog;
	public GameObject[] components;
	public GameObject T_LeftArrow;
	public GameObject T_RightArrow;
	/// <summary>
	/// Index of the machine on view, and also the index into status, which has four entries, so
	/// BuyBtnClick expects 0 to 3.
	/// </summary>
	private int current_component;
	private int total_components;
	private bool TyreActive;
	private int CurrentPaint;
	private bool PaintActive;
	/// <summary>
	/// Entries 0 to 3 hold the blower, seeder, harvest and crane flags from StoreScore, and stay
	/// false unless Start sets them.
	/// </summary>
	private bool[] status = new bool[4];
	private GameObject[] Paint_Buses = new GameObject[4];

	// Use this for initialization
	void Start()
	{
		total_components = components.Length;
		// Restores normal time in case an earlier scene left it at 0, as LevelManager can when it
		// opens the store dialog.
		Time.timeScale = 1;
		if (StoreScore.canBlow)
		{
			status[0] = true;
		}
		if (StoreScore.canSeed)
		{
			status[1] = true;
		}
		if (StoreScore.canHarvest)
		{
			status[2] = true;
		}
		if (StoreScore.canCrane)
		{
			status[3] = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (current_component == 0)
		{
			T_LeftArrow.SetActive(false);
		}
		else
		{
			T_LeftArrow.SetActive(true);
		}

		// The right arrow hides on the last index; e.g. with 4 components at index 3, 3 + 1 >= 4.
		if (current_component + 1 >= total_components)
		{
			T_RightArrow.SetActive(false);
		}
		else
		{
			T_RightArrow.SetActive(true);
		}

		// PlayerPrefs.GetInt returns 0 for a missing key, so a machine never bought falls through
		// to the last branch and shows its lock and buy button.
		if (current_component == 0 && PlayerPrefs.GetInt("GotBlower") == 1)
		{
			LockImg.SetActive(false);
			BuyBtn.SetActive(false);
		}
		else if (current_component == 1 && PlayerPrefs.GetInt("GotSeeder") == 1)
		{
			LockImg.SetActive(false);
			BuyBtn.SetActive(false);
		}
		else if (current_component == 2 && PlayerPrefs.GetInt("GotHarvest") == 1)
		{
			LockImg.SetActive(false);
			BuyBtn.SetActive(false);
		}
		else if (current_component == 3 && PlayerPrefs.GetInt("GotCrane") == 1)
		{
			LockImg.SetActive(false);
			BuyBtn.SetActive(false);
		}
		else
		{
			LockImg.SetActive(true);
			BuyBtn.SetActive(true);
		}
	}

	public void T_Right_ArrowClick()
	{
		// Neither arrow handler checks bounds; both depend on Update hiding the arrow at each end
		// to keep the index inside components.
		components[current_component].SetActive(false);
		components[current_component + 1].SetActive(true);
		current_component = current_component + 1;
	}

	public void T_Left_ArrowClick()
	{
		components[current_component].SetActive(false);
		components[current_component - 1].SetActive(true);
		current_component = current_component - 1;
	}

	public void BuyBtnClick()
	{
		// The price grows with the index: 1000 × (index + 1), so index 2 needs a score of at least
		// 3000.
		if (status[current_component] && PlayerPrefs.GetInt("Score") >= 1000 * (current_component + 1))
		{
			// 1000 is taken from the stored score before the confirm dialog opens; e.g. 2500
			// becomes 1500. Status is set only at Start, so the score is checked again against
			// StoreScore's unlock step for this machine.
			PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 1000);
			BuyDialog.SetActive(true);
		}
		else
		{
			NotEnoughDialog.SetActive(true);
		}
	}

	public void NotEnoughOkBtn()
	{
		NotEnoughDialog.SetActive(false);
	}

	public void BuyOkbtn()
	{
		// An index above 3 writes no key but still closes the dialog and hides the lock.
		if (current_component == 0)
		{
			PlayerPrefs.SetInt("GotBlower", 1);
		}
		else if (current_component == 1)
		{
			PlayerPrefs.SetInt("GotSeeder", 1);
		}
		else if (current_component == 2)
		{
			PlayerPrefs.SetInt("GotHarvest", 1);
		}
		else if (current_component == 3)
		{
			PlayerPrefs.SetInt("GotCrane", 1);
		}
		BuyDialog.SetActive(false);
		LockImg.SetActive(false);
		BuyBtn.SetActive(false);
	}

	public void NextBtnClick()
	{
		// Moves by build index, so the garage must sit between its neighbouring scenes in the
		// build order.
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public void BackBtnClick()
	{
		Application.LoadLevel(Application.loadedLevel - 1);
	}
}
