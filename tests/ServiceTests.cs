/*
 * Checks the ad wrapper script, the GameConstants preference and state helpers, and a set of
 * physics and logging components, all through Host and PlayerPrefs as prepared by Scene. The
 * Sensors test captures Console output for a single frame and looks for whole lines, so each
 * component must print its expected text as a line of its own.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using StandIn;
using Xunit;

public class ServiceTests : Scene
{
	[Fact]
	public void Ads()
	{
		var ads = Add<MopubTestingScript>("Ads");
		Host.Step();
		Assert.True(MoPubAds.logs);
		ads.createBanner();
		Assert.Equal(MoPubAdPosition.TopLeft, MoPubAds.bannerPosition);
		ads.hideBanner(true);
		Assert.True(MoPubAds.bannerHidden);
		ads.destroyBanner();
		Assert.Null(MoPubAds.bannerUnit);

		// Showing before any load records nothing. After the three loads, the shows are recorded
		// in call order, and the exit interstitial is expected to pair with the start location.
		ads.showInterstitial(MoPubAds._interstitialOnSelectionId);
		Assert.Empty(MoPubAds.shown);
		ads.loadInterstitial(MoPubAds._interstitialOnSelectionId);
		ads.loadInterstitial(MoPubAds._interstitialOnGameOverId);
		ads.loadInterstitial(MoPubAds._interstitialOnExit);
		ads.showInterstitial(MoPubAds._interstitialOnSelectionId);
		ads.showInterstitial(MoPubAds._interstitialOnGameOverId);
		ads.showInterstitial(MoPubAds._interstitialOnExit);
		Assert.Equal(new[] {
			(MoPubAds._interstitialOnSelectionId, MoPubAds._locOnSelection),
			(MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver),
			(MoPubAds._interstitialOnExit, MoPubAds._locOnStart) }, MoPubAds.shown);
	}

	[Fact]
	public void GameConstants()
	{
		Assert.Equal(GameMode.CareerMode, global::GameConstants.CurrentGameMode);
		// The restore button counts as disabled only when unlocked is 1 and ads are off; setting
		// unlocked back to 0 enables it again.
		PlayerPrefs.SetInt("unlocked", 1);
		Assert.False(global::GameConstants.isRestoreButtonDisabled());
		global::GameConstants.DisableAds();
		Assert.False(global::GameConstants.isAdsEnabled);
		Assert.True(global::GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 0);
		Assert.False(global::GameConstants.isRestoreButtonDisabled());
		// Read back from the file, as a later run would.
		Host.prefsFile = Host.prefsFile;
		// After the preferences file is read back, removeads must still be 1, so DisableAds is
		// expected to have stored it there.
		Assert.Equal(1, PlayerPrefs.GetInt("removeads"));

		// Reset clears the four flags and totalCoins but keeps totalCash, which stays at 90 here.
		global::GameConstants.isGameOver = global::GameConstants.isCrashed = global::GameConstants.isGamePaused = global::GameConstants.isMissionFailed = true;
		global::GameConstants.totalCoins = 40;
		global::GameConstants.totalCash = 90;
		global::GameConstants.Reset();
		Assert.False(global::GameConstants.isGameOver || global::GameConstants.isCrashed || global::GameConstants.isGamePaused || global::GameConstants.isMissionFailed);
		Assert.Equal(0, global::GameConstants.totalCoins);
		Assert.Equal(90, global::GameConstants.totalCash);
	}

	[Fact]
	public void Sensors()
	{
		// Console is swapped for a StringWriter and restored in finally, so a failing step cannot
		// leave later tests writing into this log.
		var log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			// Instance must return the same object on both reads.
			var values = RaycastValues.Instance;
			Assert.Same(values, RaycastValues.Instance);
			var sensor = Add<RaycastHiter>("Sensor");
			sensor.distancrFromBody = values.distanceFromBody;
			sensor.SensorLength = values.SensorLength;
			Box("Wall", new Vector3(0, 0, 10));
			var body = Add<BodyRotation>("Body");
			body.gameObject.AddComponent<Scrollbar>().value = 0.25f;
			var mover = Make("Mover");
			// A velocity of (3, 4, 0) has magnitude 5, the value the distance component is
			// expected to log.
			mover.AddComponent<Rigidbody>().velocity = new Vector3(3, 4, 0);
			mover.AddComponent<distance>();
			var car = Make("Car", "Maincar");
			// CarController is disabled, so its own updates do not run during the frame.
			car.AddComponent<CarController>().enabled = false;
			var chain = Add<ChangeChainTexture>("Chain");
			chain.transform.parent = car.transform;
			Add<bulletMovement>("Bullet");
			Box("Lap", new Vector3(30, 0, 0)).AddComponent<LapHandler>();
			// Line is 0.5 units from Lap, so the two 1-unit boxes overlap. As a trigger tagged
			// FirstLap, it should produce the LapOneComplete line. Bag and the bag-tagged Box
			// overlap the same way at x = 60.
			var line = Box("Line", new Vector3(30, 0, 0.5f), "FirstLap");
			line.GetComponent<BoxCollider>().isTrigger = true;
			Box("Bag", new Vector3(60, 0, 0)).AddComponent<CibtrikSguft>();
			Box("Box", new Vector3(60, 0, 0.5f), "bag");
			Host.Step();
		}
		finally { Console.SetOut(console); }
		// Split and Contains match whole lines, so a message printed with extra text on the same
		// line would fail these checks.
		string[] lines = log.ToString().Split(Environment.NewLine);
		Assert.Contains("Wall", lines);
		Assert.Contains("90", lines);
		Assert.Contains("5", lines);
		Assert.Contains("LapOneComplete", lines);
		Assert.Contains("boxxxed", lines);
		// No errors may be recorded by Host during the frame.
		Assert.Empty(Host.errors);
	}
}
