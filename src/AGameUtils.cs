using UnityEngine;
using GameAnalyticsSDK;

/// <summary>
/// Analytics start-up and the menu's outside links, which open through Application.OpenURL.
/// </summary>
public static class AGameUtils {

	// Placeholders: the published store ids and address belong to the store listing.
	const string appPage = "market://details?id=com.company.game";
	const string developerPage = "market://search?q=pub:Company";
	const string feedbackMail = "mailto:support@company.com?subject=Feedback";

	public static void initAnalytics () {
		GameAnalytics.Initialize ();
	}

	public static void SendFeedbackMail () {
		Application.OpenURL (feedbackMail);
	}

	public static void moreAppsLink () {
		Application.OpenURL (developerPage);
	}

	public static void rateUsLink () {
		Application.OpenURL (appPage);
	}
}
