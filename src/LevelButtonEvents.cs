/*
 * Swaps sprites on the Select, Back and ten level buttons. Each "Stay" handler sets the second
 * sprite and each "Exit" handler restores the first. The level handlers use the same fixed index,
 * 0 to 9, in levels, btnSprite and btnSprite2, so all three arrays need at least ten entries in
 * matching order.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButtonEvents : MonoBehaviour
{
	public GameObject Back;
	public Sprite backSprite;
	public Sprite backSprite2;
	public GameObject Select;
	public Sprite selectSprite;
	public Sprite selectSprite2;
	/// <summary>
	/// levels[i] pairs with btnSprite[i] for its normal look and btnSprite2[i] for its alternate
	/// look.
	/// </summary>
	public GameObject[] levels;
	public Sprite[] btnSprite;
	public Sprite[] btnSprite2;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Select and Back must each carry an Image component; it is looked up again on every call.
	/// </summary>
	public void SelectBtnStay()
	{
		Select.GetComponent<Image>().sprite = selectSprite2;
	}

	public void SelectBtnExit()
	{
		Select.GetComponent<Image>().sprite = selectSprite;
	}

	public void BackBtnStay()
	{
		Back.GetComponent<Image>().sprite = backSprite2;
	}

	public void BackBtnExit()
	{
		Back.GetComponent<Image>().sprite = backSprite;
	}

	public void level_OneClickStay()
	{
		// The ten Stay handlers differ only in their index; a new level needs a new handler and
		// entries in all three arrays.
		levels[0].GetComponent<Image>().sprite = btnSprite2[0];
	}

	public void level_TwoClickStay()
	{
		levels[1].GetComponent<Image>().sprite = btnSprite2[1];
	}

	public void level_ThreeClickStay()
	{
		levels[2].GetComponent<Image>().sprite = btnSprite2[2];
	}

	public void level_FourClickStay()
	{
		levels[3].GetComponent<Image>().sprite = btnSprite2[3];
	}

	public void level_FiveClickStay()
	{
		levels[4].GetComponent<Image>().sprite = btnSprite2[4];
	}

	public void level_SixClickStay()
	{
		levels[5].GetComponent<Image>().sprite = btnSprite2[5];
	}

	public void level_SevenClickStay()
	{
		levels[6].GetComponent<Image>().sprite = btnSprite2[6];
	}

	public void level_EightClickStay()
	{
		levels[7].GetComponent<Image>().sprite = btnSprite2[7];
	}

	public void level_NineClickStay()
	{
		levels[8].GetComponent<Image>().sprite = btnSprite2[8];
	}

	public void level_TenClickStay()
	{
		levels[9].GetComponent<Image>().sprite = btnSprite2[9];
	}

	public void level_OneClickExit()
	{
		// The Exit handlers mirror the Stay handlers index for index, so a button returns to its
		// normal sprite when they are paired.
		levels[0].GetComponent<Image>().sprite = btnSprite[0];
	}

	public void level_TwoClickExit()
	{
		levels[1].GetComponent<Image>().sprite = btnSprite[1];
	}

	public void level_ThreeClickExit()
	{
		levels[2].GetComponent<Image>().sprite = btnSprite[2];
	}

	public void level_FourClickExit()
	{
		levels[3].GetComponent<Image>().sprite = btnSprite[3];
	}

	public void level_FiveClickExit()
	{
		levels[4].GetComponent<Image>().sprite = btnSprite[4];
	}

	public void level_SixClickExit()
	{
		levels[5].GetComponent<Image>().sprite = btnSprite[5];
	}

	public void level_SevenClickExit()
	{
		levels[6].GetComponent<Image>().sprite = btnSprite[6];
	}

	public void level_EightClickExit()
	{
		levels[7].GetComponent<Image>().sprite = btnSprite[7];
	}

	public void level_NineClickExit()
	{
		levels[8].GetComponent<Image>().sprite = btnSprite[8];
	}

	public void level_TenClickExit()
	{
		levels[9].GetComponent<Image>().sprite = btnSprite[9];
	}
}
