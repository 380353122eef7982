using UnityEngine;

public class SplashScreenScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// SHOW ADS 
		bool showAds = true; //  false for testing
		if (showAds) {
			// Requests the bottom banner and the start interstitial before the splash leaves.
			MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_CENTER);
			MoPubAds.loadAd (MoPubAds._interstitialOnStartId, MoPubAds._locOnStart);
		}


		// CALLING IN DELAY TO GO TO NEXT LEVEL
		Invoke ("replaceScene", 1.5f);
	}

	// REPLACE WITH MAIN MENU
	void replaceScene () {
		// Loads build index 1, which the comment above names as the main menu.
		Application.LoadLevel(1);
	}
}
