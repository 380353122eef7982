/*
 * Level select screen. It loads and shows an interstitial ad, reads the unlocked count from
 * "levels" with a floor of 1, and shows lock overlays on the remaining levels. A level can start
 * in two ways. A mouse raycast onto LevelPictures goes through CheckLevelLocked, which stores
 * "level" and loads scene levelIndex + 2. The levelXClick handlers store "CurrentLevel" 0 to 9,
 * the key LevelManager reads, and load scene 3. Back returns to the previous scene after 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour
{
	public AudioClip sound_touch;
	private RaycastHit hit;
	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	public GameObject levelObj;
	private int totalLevels = 10;
	/// <summary>
	/// SelectBtnClick adds this to the current build index, so it loads the next scene.
	/// </summary>
	private int levelselected = 1;
	private int unlockedLevels;
	private int selectedLevel = 1;
	private bool IsShowLevelLockDialogue;

	void Awake()
	{
		// The ad is requested in Awake so the request is made before Start asks to show it; both
		// calls use the same id and location.
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locOnSelection);
	}

	// Use this for initialization
	void Start()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locOnSelection);
		// A missing key reads 0, so on first run 1 is stored and the first level starts unlocked.
		if (PlayerPrefs.GetInt("levels", 0) == 0)
		{
			PlayerPrefs.SetInt("levels", 1);
		}
		unlockedLevels = PlayerPrefs.GetInt("levels");
		Debug.Log(unlockedLevels);
		LevelLockDisplay(unlockedLevels);
	}

	// Update is called once per frame
	void Update()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
		{
			for (int i = 0; i < LevelPictures.Length; i++)
			{
				// i is the zero-based position of the picture that was hit and is passed on as the
				// level index.
				if (hit.collider.gameObject == LevelPictures[i].gameObject && !IsShowLevelLockDialogue)
				{
					CheckLevelLocked(i);
				}
			}
		}
	}

	public void sound_click()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}

	public void CheckLevelLocked(int levelIndex)
	{
		Debug.Log(unlockedLevels);
		// The sound plays even for a locked level; nothing else happens in that case.
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		// levelIndex is zero-based: with 3 unlocked, indexes 0-2 load. "level" is stored one-based
		// and the scene index is levelIndex + 2; e.g. levelIndex 0 loads scene 2.
		if (levelIndex < unlockedLevels)
		{
			PlayerPrefs.SetInt("level", levelIndex + 1);
			PlayerPrefs.Save();
			loading.SetActive(true);
			MoPubAds.hideBanner(true);
			Application.LoadLevel(levelIndex + 2);
		}
	}

	public void LevelLockDisplay(int unlockedCount)
	{
		// Locks from index unlockedCount onward are shown; e.g. with 3 unlocked, Locks[3] onward
		// are switched on.
		for (int i = unlockedCount; i < Locks.Length; i++)
		{
			Locks[i].SetActive(true);
		}
	}

	IEnumerator WaitForLevel()
	{
		yield return new WaitForSeconds(0.5f);
		// Runs half a second after the click sound starts and goes back one build index.
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	public void BackBtnClick()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		StartCoroutine(WaitForLevel());
		// FromReturn is cleared at once, not when the delayed load happens.
		GameController.FromReturn = false;
	}

	public void SelectBtnClick()
	{
		loading.SetActive(true);
		Application.LoadLevel(Application.loadedLevel + levelselected);
		sound_click();
	}

	public void levelOneClick()
	{
		// A level counts as open when the first child of its picture is inactive. All ten handlers
		// follow the same pattern: picture i stores CurrentLevel i.
		if (!LevelPictures[0].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 0);
			loading.SetActive(true);
		}
	}

	public void levelTwoClick()
	{
		if (!LevelPictures[1].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 1);
			loading.SetActive(true);
		}
	}

	public void levelThreeClick()
	{
		if (!LevelPictures[2].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 2);
			loading.SetActive(true);
		}
	}

	public void levelFourClick()
	{
		if (!LevelPictures[3].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 3);
			loading.SetActive(true);
		}
	}

	public void levelFiveClick()
	{
		if (!LevelPictures[4].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 4);
			loading.SetActive(true);
		}
	}

	public void levelSixClick()
	{
		if (!LevelPictures[5].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 5);
			loading.SetActive(true);
		}
	}

	public void levelSevenClick()
	{
		if (!LevelPictures[6].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 6);
			loading.SetActive(true);
		}
	}

	public void levelEightClick()
	{
		if (!LevelPictures[7].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 7);
			loading.SetActive(true);
		}
	}

	public void levelNineClick()
	{
		if (!LevelPictures[8].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 8);
			loading.SetActive(true);
		}
	}

	public void levelTenClick()
	{
		if (!LevelPictures[9].transform.GetChild(0).gameObject.activeSelf)
		{
			Application.LoadLevel(3);
			sound_click();
			PlayerPrefs.SetInt("CurrentLevel", 9);
			loading.SetActive(true);
		}
	}
}
