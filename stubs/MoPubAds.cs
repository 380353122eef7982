// A plain stand-in of the MoPub ads plug-in: there is no ad network. It keeps what the game asked for
// (loaded and shown interstitials with their localization, and the banner's state) so that a run can
// read it back. An interstitial shows only once it is loaded, and showing it uses the load up.
using System.Collections.Generic;

public enum MoPubAdPosition { TopLeft, BOTTOM_CENTER }

public static class MoPubAds
{
	// Ad unit names: placeholders; the published ids belong to the ad account.
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnStartId = "interstitial-start";
	public const string _interstitialOnSelectionId = "interstitial-selection";
	public const string _interstitialOnGameOverId = "interstitial-gameover";
	public const string _interstitialOnPauseRestart = "interstitial-pause-restart";
	public const string _interstitialOnPauseReturn = "interstitial-pause-return";
	public const string _interstitialOnExit = "interstitial-exit";
	public const string _locOnStart = "OnStart";
	public const string _locOnSelection = "OnSelection";
	public const string _locOnGameOver = "OnGameOver";
	public const string _locOnPauseRestart = "OnPauseRestart";
	public const string _locOnPauseReturn = "OnPauseReturn";
	public const string _locOnExit = "OnExit";

	public static readonly HashSet<(string unit, string localization)> loaded = new HashSet<(string, string)>();
	public static readonly List<(string unit, string localization)> shown = new List<(string, string)>();
	public static string bannerUnit;
	public static MoPubAdPosition bannerPosition;
	public static bool bannerHidden, logs;

	internal static void Reset()
	{
		loaded.Clear();
		shown.Clear();
		bannerUnit = null;
		bannerHidden = logs = false;
	}

	public static void loadAd(string adUnitId, string localization) => loaded.Add((adUnitId, localization));
	public static void showAd(string adUnitId, string localization)
	{
		if (loaded.Remove((adUnitId, localization))) shown.Add((adUnitId, localization));
	}
	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		bannerUnit = adUnitId;
		bannerPosition = position;
		bannerHidden = false;
	}
	public static void hideBanner(bool hide = true) => bannerHidden = hide;
	public static void destroyBanner() => bannerUnit = null;
	public static void showLogs(bool show) => logs = show;
}
