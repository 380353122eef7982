/*
 * Runs one level's flow around Time.timeScale. Start reads CurrentLevel from PlayerPrefs, opens
 * the matching mission dialogue, freezes time, creates the level timer and slides the level name
 * sprite in and out. Dialogue and pause buttons hide or restore steering, car controls and UI
 * items while switching timeScale between 0 and 1. Other scripts end the level through
 * GameOverMessage, whose coroutines show an ad and the result dialogue after a short delay and
 * then freeze time again. The statics isPaused, isGameover and FromReturn carry state to other
 * scripts, and as statics they outlive scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	public static bool isGameover;
	RaycastHit hit;

	public Camera Hcamera;

	public static bool isPaused = false;
	public static int[] timePerLevel;
	/// <summary>
	/// Loads the three interstitials that the game-over and pause handlers show later, and hides
	/// the banner.
	/// </summary>
	private void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseRestart, MoPubAds._locOnPauseRestart);
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn, MoPubAds._locOnPauseReturn);
		MoPubAds.hideBanner(true);
	}
	// Use this for initialization
	void Start()
	{
		levelNum = PlayerPrefs.GetInt("CurrentLevel");
		// CurrentLevel 0 to 9 maps onto five missions, repeating once: for example 7 gives
		// ShowDialoge(3), which shows Missions[2]. Any other value opens no dialogue, yet time is
		// still frozen below.
		if (levelNum == 0 || levelNum == 5)
		{
			ShowDialoge(1);
		}
		else if (levelNum == 1 || levelNum == 6)
		{
			ShowDialoge(2);
		}
		else if (levelNum == 2 || levelNum == 7)
		{
			ShowDialoge(3);
		}
		else if (levelNum == 3 || levelNum == 8)
		{
			ShowDialoge(4);
		}
		else if (levelNum == 4 || levelNum == 9)
		{
			ShowDialoge(5);
		}

		// Play stays frozen until OkBtnClick sets timeScale back to 1.
		Time.timeScale = 0;
		GamePlaySound = Resources.Load("Sounds/GP", typeof(AudioClip)) as AudioClip;
		RenderSettings.fogDensity = 0f;
		StartCameraposition = transform.position;
		isGameover = false;
		// Eleven entries of 600, read by CreateTimer at loadedLevel - 1, so only scene indices 1
		// to 11 have a duration.
		timePerLevel = new int[]{ 600,600,600,600,600,600,600,600,600,600,600 };
		CreateTimer();
		MoneyScore.fontSize = 18;
		TimeScore.fontSize = 18;
		MoveTheLevelNumber();

	}

	void MoveTheLevelNumber()
	{
		Sp = GameObject.Find("Names").GetComponent<SpriteRenderer>();
		// The sprite path follows the scene index; scene 3, for example, loads Names/l2.
		Sprite Namespic = Resources.Load("Names/l" + (Application.loadedLevel - 1), typeof(Sprite)) as Sprite;
		Sp.sprite = Namespic;
		// Slides the name sprite to x 7.06 over 2.5 s, then iTween calls MoveBack on this object,
		// which slides it on to x 20.9.
		iTween.MoveTo(Sp.gameObject, iTween.Hash("x", 7.06f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "MoveBack", "oncompletetarget", transform.gameObject));
	}

	void MoveBack()
	{
		iTween.MoveTo(Sp.gameObject, iTween.Hash("x", 20.9f, "time", 2.5f, "easetype", iTween.EaseType.easeInOutElastic));
	}
	void LateUpdate()
	{
		CameraMove();
	}



	// Update is called once per frame
	void Update()
	{
		// Hides the pause button whenever either dialogue is open; Update never shows it again,
		// which is left to OkBtnClick and OnResumeClick.
		if (PauseDialoge.activeSelf || Gamedialoge.activeSelf)
		{
			Pausebutton.SetActive(false);
		}

	}

	public GameObject Pausebutton;
	public GameObject PauseDialoge;
	public GameObject Gamedialoge;
	public GameObject Nextbutton;
	public Sprite TimeUp;
	public Sprite crashed;
	Timer t;

	bool showads;
	GameObject Siren;
	bool sirenPlayed;
	SpriteRenderer Sp;

	/// <summary>
	/// Waits until the camera is more than 1.8 units along x past its Start position, then sets
	/// both Counter flags; the check is skipped while IsCameraAnimated stays true.
	/// </summary>
	void CameraMove()
	{
		if (Counter.IsCameraAnimated == false)
		{
			if (transform.position.x < StartCameraposition.x + 1.8f)
			{
				return;
			}
			else
			{
				Counter.Complete = true;
				Counter.IsCameraAnimated = true;
			}
		}
	}

	/// <summary>
	/// Outside the FreeMode scene, creates a TimerGame object with a Timer and starts it with this
	/// scene's duration; FeulUp finds that object by name. In FreeMode t stays null, so each
	/// t.pause call repeats the same scene check.
	/// </summary>
	void CreateTimer()
	{
		if (Application.loadedLevelName != "FreeMode")
		{
			GameObject timeObj = new GameObject("TimerGame");
			t = timeObj.AddComponent<Timer>();
			t.SetTimeDuration(timePerLevel[Application.loadedLevel - 1]);

			t.Start();
		}
	}

	public GameObject MissionDialoug;
	public GameObject FeulDialoug;


	public GameObject okbtn;
	public GameObject CameraButton;

	public GameObject MainCamera;

	private Vector3 StartCameraposition;


	public AudioClip GamePlaySound;
	public static bool FromReturn;


	//Buttons e.t.c
	public SteeringWheel[] rotate_script;

	public Sprite[] Missions;
	public GameObject[] BtnCarControls;
	public GameObject[] UiItems;
	public GameObject[] ControlsUi;


	/// <summary>
	/// rateus counts menu returns up to 2 and then stays there, e.g. 0, 1, 2, 2; ad_flag is set to
	/// 2 on every call.
	/// </summary>
	void RateUS()
	{

		if (PlayerPrefs.GetInt("rateus") < 2)
		{

			PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus") + 1);
		}
		PlayerPrefs.SetInt("ad_flag", 2);
	}


	public void HideSteering()
	{
		for (int i = 0; i < rotate_script.Length; i++)
		{
			rotate_script[i].enabled = false;
		}
	}

	void ShowSteering()
	{

		for (int i = 0; i < rotate_script.Length; i++)
		{
			rotate_script[i].enabled = true;
		}
	}
	//GameOver methods



	public void GameOverMessage(int val)
	{

		// Input is frozen first, then val picks the ending: 1 is time up, 2 is completion, 3 is a
		// crash; any other value only stops input, the timer and the audio.
		HideSteering();
		HideCarControls();
		HideUiItems();
		HideControlsUi();



		if (Application.loadedLevelName != "FreeMode")
		{

			t.pause();
		}



		// Stopping the source before PlayOneShot ends whatever it was playing, so only the win or
		// fail clip is heard.
		GetComponent<AudioSource>().Stop();

		//Ad Data



		showads = true;
		gameObject.GetComponent<AudioSource>().Stop();


		if (val == 1)
		{
			StartCoroutine(TimesUp());
			isGameover = true;
			GetComponent<AudioSource>().PlayOneShot(Fail);

		}

		if (val == 2)
		{
			StartCoroutine(GameComplete());
			isGameover = true;
			GetComponent<AudioSource>().PlayOneShot(Win);

		}

		if (val == 3)
		{
			StartCoroutine(gameCrashed());
			isGameover = true;
			GetComponent<AudioSource>().PlayOneShot(Fail);

		}




	}

	//Type 1 Gameover TIme up
	IEnumerator TimesUp()
	{

		Debug.Log("time up");
		// WaitForSeconds counts scaled time, so this delay only elapses while Time.timeScale is
		// above zero.
		yield return new WaitForSeconds(2.0f);

		MoPubAds.showAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
		Gamedialoge.SetActive(true);
		Gamedialoge.GetComponent<Image>().sprite = TimeUp;
		Nextbutton.SetActive(false);
		TimeScore.gameObject.SetActive(true);
		// Time and Score are shown as last stored in PlayerPrefs; a failed level adds no score.
		TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
		MoneyScore.gameObject.SetActive(true);
		MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
		Time.timeScale = 0;


	}

	//Type 2 Game Complete
	IEnumerator GameComplete()
	{
		yield return new WaitForSeconds(1.5f);

		MoPubAds.showAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);



		Gamedialoge.SetActive(true);
		if (Application.loadedLevelName != "FreeMode")
		{
			t.pause();
		}
		//Add the user level number
		if (PlayerPrefs.GetInt("levels") <= PlayerPrefs.GetInt("CurrentLevel") + 1)
		{
			// levels only rises while the level played is the furthest level reached, so
			// replays unlock nothing. For example, levels 2 on CurrentLevel 1 gives 2 <= 2, so
			// levels becomes 3.
			PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levels") + 1);
		}

		//unlock the Next level button upon completion of the level or the game
		if (PlayerPrefs.GetInt("CurrentLevel") < 9)
		{
			// CurrentLevel 9 is the last level Start maps to a mission, so the Next button is
			// offered only below it.
			Nextbutton.SetActive(true);
		}
		else
		{
			Nextbutton.SetActive(false);
		}

		//Show score and time
		TimeScore.gameObject.SetActive(true);
		MoneyScore.gameObject.SetActive(true);
		// ScoreCalculate adds this completion's 1000 to the stored Score before it is shown.
		MoneyScore.text = ScoreCalculate().ToString();
		TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
		Time.timeScale = 0;

	}

	//Type 3 Game Crashed
	IEnumerator gameCrashed()
	{
		yield return new WaitForSeconds(1.5f);

		MoPubAds.showAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);



		if (Application.loadedLevelName != "FreeMode")
		{

			t.pause();
		}

		//Show crash dialoge box
		Gamedialoge.SetActive(true);
		Gamedialoge.GetComponent<Image>().sprite = crashed;
		Nextbutton.SetActive(false);
		//Show score and time
		TimeScore.gameObject.SetActive(true);
		TimeScore.text = PlayerPrefs.GetInt("time").ToString() + " Sec";
		MoneyScore.gameObject.SetActive(true);
		MoneyScore.text = PlayerPrefs.GetInt("Score").ToString();
		Time.timeScale = 0;
	}

	//Calculate the score of the user
	int ScoreCalculate()
	{

		// Each call adds 1000 to the saved Score and stores it, e.g. 0 becomes 1000 and 2500
		// becomes 3500, so scores build up over completed levels; GameComplete calls it once per
		// completion.
		int Score = PlayerPrefs.GetInt("Score") == 0 ? 1000 : 1000 + PlayerPrefs.GetInt("Score");
		PlayerPrefs.SetInt("Score", Score);
		return Score;

	}

	//UI functions

	public void HideCarControls()
	{

		foreach (GameObject g in BtnCarControls)
		{
			g.SetActive(false);
		}
	}

	public void ShowCarControls()
	{

		foreach (GameObject g in BtnCarControls)
		{
			g.SetActive(true);
		}
	}


	void HideUiItems()
	{
		// Only the first two UiItems are switched, so the array must hold at least two elements.
		for (int i = 0; i < 2; i++)
		{

			UiItems[i].SetActive(false);

		}

	}

	void ShowUiItems()
	{
		for (int i = 0; i < 2; i++)
		{
			UiItems[i].SetActive(true);

		}

	}

	void HideControlsUi()
	{

		foreach (GameObject g in ControlsUi)
		{
			g.SetActive(false);
		}
	}



	//all Dialouges methods
	public 	void ShowDialoge(int missionNumber)
	{
		// Mission number n shows Missions[n - 1], freezes time and hides input and the pause
		// button; Missions needs at least n sprites, and values outside 1 to 5 do nothing.
		switch (missionNumber)
		{
			case 1:
				isPaused = true;



				MissionDialoug.SetActive(true);
				MissionDialoug.GetComponent<Image>().sprite = Missions[0];
				Time.timeScale = 0;

				HideCarControls();
				HideSteering();
				HideUiItems();


				Pausebutton.SetActive(false);
				break;


			case 2:
				MissionDialoug.SetActive(true);
				MissionDialoug.GetComponent<Image>().sprite = Missions[1];
				HideSteering();
				HideCarControls();
				HideUiItems();





				Pausebutton.SetActive(false);
				Time.timeScale = 0;

				break;

			case 3:
				isPaused = true;



				MissionDialoug.SetActive(true);
				MissionDialoug.GetComponent<Image>().sprite = Missions[2];
				Time.timeScale = 0;

				HideCarControls();
				HideSteering();
				HideUiItems();





				Pausebutton.SetActive(false);

				break;

			case 4:
				isPaused = true;
				MissionDialoug.SetActive(true);
				MissionDialoug.GetComponent<Image>().sprite = Missions[3];
				Time.timeScale = 0;
				HideCarControls();
				HideSteering();
				HideUiItems();

				Pausebutton.SetActive(false);

				break;

			case 5:
				isPaused = true;
				MissionDialoug.SetActive(true);
				MissionDialoug.GetComponent<Image>().sprite = Missions[4];
				Time.timeScale = 0;
				HideCarControls();
				HideSteering();
				HideUiItems();

				Pausebutton.SetActive(false);
				break;

		}

	}


	//Restart onClick
	public void OnRestartClick()
	{
		GetComponent<AudioSource>().PlayOneShot(TouchSound);
		// timeScale is global and carries over a scene load, so it is reset before reloading.
		Time.timeScale = 1;

		Application.LoadLevel(Application.loadedLevel);



	}
	public void OnResumeClick()
	{
		// Restores everything PauseBtnClick hid and unfreezes time.
		ShowSteering();
		ShowCarControls();
		ShowUiItems();


		GetComponent<AudioSource>().PlayOneShot(TouchSound);
		Pausebutton.SetActive(true);
		PauseDialoge.SetActive(false);
		Time.timeScale = 1;
		isPaused = false;
	}

	//Goto LevelSelect Click
	public void OnMenuClick()
	{
		// FromReturn is static, so it is still set once scene 0 has loaded.
		FromReturn = true;

		GetComponent<AudioSource>().PlayOneShot(TouchSound);
		RateUS();
		Time.timeScale = 1;
		Application.LoadLevel(0);



	}

	//Goto Next level Click
	public void OnNextClick()
	{

		GetComponent<AudioSource>().PlayOneShot(TouchSound);
		// Reloads the same scene with CurrentLevel one higher; Start then reads it to choose the
		// next mission.
		PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

		Application.LoadLevel(Application.loadedLevel);

	}
	//Ok button in mission dialouge
	public void OkBtnClick()
	{
		// Closes the mission dialogue opened by ShowDialoge and undoes its freezing and hiding.
		isPaused = false;
		Pausebutton.SetActive(true);
		GetComponent<AudioSource>().PlayOneShot(TouchSound);

		Time.timeScale = 1;
		MissionDialoug.SetActive(false);
		ShowSteering();
		ShowUiItems();
		ShowCarControls();

	}

	public void OkBtnFeul()
	{
		// Undoes what Fuelup does on a fuel hit, where it froze time and hid car controls and
		// steering through the GameController on UiCamera.
		FeulDialoug.SetActive(false);
		Time.timeScale = 1;
		ShowCarControls();
		ShowSteering();

	}
	//OnPause Button Clicked
	public void PauseBtnClick()
	{
		HideSteering();
		HideUiItems();
		HideCarControls();
		GetComponent<AudioSource>().PlayOneShot(TouchSound);
		PauseDialoge.SetActive(true);
		Time.timeScale = 0;
		isPaused = true;		
	}

	public void ShowAdMenuPause()
	{
		// Loads and at once shows the pause-return interstitial, then sets FromReturn.
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn, MoPubAds._locOnPauseReturn);
		MoPubAds.showAd(MoPubAds._interstitialOnPauseReturn, MoPubAds._locOnPauseReturn);
		FromReturn = true;
	}

	public void ShowAdRestartPause()
	{
		Debug.Log("Pause Restart adddd");
		MoPubAds.showAd(MoPubAds._interstitialOnPauseRestart, MoPubAds._locOnPauseRestart);
	}



	public AudioClip TouchSound;
	public AudioClip Fail;
	public AudioClip Win;

	public Text MoneyScore;
	public Text TimeScore;



	private int levelNum;
	private bool isfocus;


}
