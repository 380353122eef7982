// A plain stand-in of the GameAnalytics SDK: no events are sent. It keeps only whether the one call the
// game makes, Initialize, has run.
namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static bool initialized;
		public static void Initialize() => initialized = true;
	}
}
