/*
 * Wraps MoPubAds calls in public methods that create, remove or hide a banner and load or show an
 * interstitial. The interstitial methods pick a localization value from the ad unit: the selection
 * ID maps to _locOnSelection, the game-over ID maps to _locOnGameOver, and anything else falls
 * back to _locOnStart.
 */
using UnityEngine;
using System;

public class MopubTestingScript : MonoBehaviour {

	void Start() {
		MoPubAds.showLogs( true );
	}
	
	void Update(){

	}
	
	public void createBanner()
	{
		MoPubAds.initBanner( MoPubAds._bannerAdUnitId      , MoPubAdPosition.TopLeft );
	}
	
	public void destroyBanner()
	{		
		MoPubAds.destroyBanner();
	}
	
	public void hideBanner( bool hide )
	{		
		MoPubAds.hideBanner( hide );
	}
	
	public void loadInterstitial( string adUnit )
	{
		string localization = MoPubAds._locOnStart;
		// adUnit.Equals throws if adUnit is null.
		if( adUnit.Equals( MoPubAds._interstitialOnSelectionId ) ) {
			localization = MoPubAds._locOnSelection;
		} else if( adUnit.Equals( MoPubAds._interstitialOnGameOverId ) ) {
			localization = MoPubAds._locOnGameOver;
		}

		MoPubAds.loadAd( adUnit, localization );
	}
	
	public void showInterstitial( string adUnit )
	{
		string localization = MoPubAds._locOnStart;
		if( adUnit.Equals( MoPubAds._interstitialOnSelectionId ) ) {
			localization = MoPubAds._locOnSelection;
		} else if( adUnit.Equals( MoPubAds._interstitialOnGameOverId ) ) {
			localization = MoPubAds._locOnGameOver;
		}

		MoPubAds.showAd( adUnit, localization );
	}
}
