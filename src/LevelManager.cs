/*
 * Reads the saved "CurrentLevel" and turns on one of five Levels roots, with level n and level n +
 * 5 sharing a root. For levels 1 to 4 and 6 to 9, if the matching StoreScore machine flag is
 * false, it also shows the store dialog and freezes time. Levels 3 and 8 share Levels[3] but each
 * turns on its own extra objects.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public GameObject[] Levels;
	public GameObject Level4Objs;
	public GameObject Level9Objs;
	public GameObject StoreDialogue;
	private int current_level;

	// Use this for initialization
	void Start()
	{
		// This only writes 0 back when the value already reads 0, so the key exists afterwards and
		// the value does not change.
		if (PlayerPrefs.GetInt("CurrentLevel", 0) == 0)
		{
			PlayerPrefs.SetInt("CurrentLevel", 0);
		}
		current_level = PlayerPrefs.GetInt("CurrentLevel");
		if (current_level == 0 || current_level == 5)
		{
			Levels[0].SetActive(true);
		}
		else if (current_level == 1 || current_level == 6)
		{
			if (!StoreScore.isBlower)
			{
				StoreDialogue.SetActive(true);
				Time.timeScale = 0f;
			}
			Levels[1].SetActive(true);
		}
		// These checks form separate if chains, but the values they test never overlap, so at most
		// one root turns on; e.g. 7 selects Levels[2]. A value outside 0 to 9 turns on nothing.
		if (current_level == 2 || current_level == 7)
		{
			if (!StoreScore.isSeeder)
			{
				Time.timeScale = 0;
				StoreDialogue.SetActive(true);
			}
			Levels[2].SetActive(true);
		}
		else if (current_level == 3 || current_level == 8)
		{
			if (!StoreScore.isHarvest)
			{
				Time.timeScale = 0;
				StoreDialogue.SetActive(true);
			}
			Levels[3].SetActive(true);
			if (current_level == 3)
			{
				Level4Objs.SetActive(true);
			}
			else if (current_level == 8)
			{
				Level9Objs.SetActive(true);
			}
		}

		if (current_level == 4 || current_level == 9)
		{
			if (!StoreScore.isCrane)
			{
				StoreDialogue.SetActive(true);
				Time.timeScale = 0f;
			}
			Levels[4].SetActive(true);
		}
	}
}
