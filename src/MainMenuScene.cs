/*
 * Drives the main menu. Awake preloads the interstitial ads and hides a banner. Start shows the
 * start ad, sets up the Android exit dialog and may open the rate-us dialog. Update turns Escape
 * and mouse taps on menu objects into scene loads, feedback mail or the more-apps link. The
 * isDisable flag links the rate-us dialog and the tap handling: it blocks taps while the dialog is
 * open until YesRateClick or NoRateClick clears it.
 */
using UnityEngine;
using GameAnalyticsSDK;
using UnityEngine.UI;

public class MainMenuScene : MonoBehaviour {

	public GameObject backGroundImage,PlayButton, FeedBack, MoreApps;
	private RaycastHit hit;
	public AudioClip Click;
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	public GameObject rateUsDialoge;
	bool isDisable;

	/// <summary>
	/// Awake runs before Start, so the start interstitial has already been requested when Start
	/// asks to show it.
	/// </summary>
	void Awake()
	{
		// loading all the initial ads
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId, MoPubAds._locOnStart);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locOnSelection);
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseRestart, MoPubAds._locOnPauseRestart);
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn, MoPubAds._locOnPauseReturn);
		MoPubAds.loadAd(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit, MoPubAds._locOnExit);
		// intialzing banner;
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId,MoPubAdPosition.TopLeft);
		MoPubAds.hideBanner ();

	}

	void Start () {
		MoPubAds.showLogs(true);
		// Resets the time scale to normal so the menu runs even if it was entered with another
		// value.
		Time.timeScale = 1;	
		//showing the start ad
		if(!GameController.FromReturn)
			MoPubAds.showAd (MoPubAds._interstitialOnStartId,MoPubAds._locOnStart);
		isDisable = false;

		// intialising the exit alert dialoge.
		if (Application.platform == RuntimePlatform.Android) {
			// The exit dialog object is only created on Android; on other platforms
			// exitClassObject stays null, and Escape just shows the exit ad.
			exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");
		}
		//ratUs Dailoge
		ShowDailoge ();
		// do the initialisation of the game Analytics
		AGameUtils.initAnalytics();
	}

	void ShowDailoge()
	{
		// Only a stored value of 2 passes this range check. The dialog then opens, the counter
		// goes back to 0 and menu taps are blocked.
		if (PlayerPrefs.GetInt ("rateus") > 1 && PlayerPrefs.GetInt ("rateus") < 3) {
			rateUsDialoge.SetActive (true);
			PlayerPrefs.SetInt ("rateus", 0);
			isDisable = true;
		
		} else if (PlayerPrefs.GetInt ("rateus") == 2) {
			PlayerPrefs.SetInt ("rateus", 0);
		}
	}
	void OnApplicationQuit(){
	}
	void LikeUS(){
	
	}

	void Update () {
		// for back key press showing the alert dailoge
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			MoPubAds.showAd (MoPubAds._interstitialOnExit,MoPubAds._locOnExit);
			if (exitClassObject != null)
				exitClassObject.Call("ShowExitDialog"); 
		}
		// gettting touch position
		var ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit) )
		{
			if(Input.GetMouseButtonDown(0))
			{
				//play btn
				if(hit.collider.gameObject == PlayButton && !isDisable)
				{
					GetComponent<AudioSource>().PlayOneShot(Click);
					Application.LoadLevel(1);
				}
				//FeedBack Mail
				if(hit.collider.gameObject == FeedBack && !isDisable)
				{
					GetComponent<AudioSource> ().PlayOneShot (Click);
					AGameUtils.SendFeedbackMail ();
					AndroidJavaClass myObject = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
					AndroidJavaObject activityJO = myObject.CallStatic<AndroidJavaObject> ("instance");
				}
				if(hit.collider.gameObject == MoreApps && !isDisable)
				{
					GetComponent<AudioSource> ().PlayOneShot (Click);
					AGameUtils.moreAppsLink ();
				}
			}
		}
	}

	/// <summary>
	/// These public handlers repeat the tap actions directly; unlike the raycast path, they do not
	/// check isDisable.
	/// </summary>
	public void PlayBtnClick()
	{
		GetComponent<AudioSource>().PlayOneShot(Click);
		Application.LoadLevel(1);
	}

	public void FeedBackClick()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click);
		AGameUtils.SendFeedbackMail ();
		AndroidJavaClass myObject = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject activityJO = myObject.CallStatic<AndroidJavaObject> ("instance");
	}

	public void MoreAppsClick()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click);
		AGameUtils.moreAppsLink ();
	}

	public void YesRateClick()
	{
		AGameUtils.rateUsLink ();
		rateUsDialoge.SetActive (false);
		GetComponent<AudioSource>().PlayOneShot(Click);
		// Storing 3 moves the counter away from the value ShowDailoge looks for.
		PlayerPrefs.SetInt ("rateus", 3);
		isDisable = false;
	}

	public void NoRateClick()
	{
		rateUsDialoge.SetActive (false);
		GetComponent<AudioSource>().PlayOneShot(Click);
		isDisable = false;
	}
}
