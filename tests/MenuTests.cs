using UnityEngine;
using StandIn;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void Splash()
	{
		Add<SplashScreenScript>("Splash");
		Host.Step();
		Assert.Equal(MoPubAds._bannerAdUnitId, MoPubAds.bannerUnit);
		Assert.Equal(MoPubAdPosition.BOTTOM_CENTER, MoPubAds.bannerPosition);
		Assert.Contains((MoPubAds._interstitialOnStartId, MoPubAds._locOnStart), MoPubAds.loaded);
		Host.Seconds(1.4f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Seconds(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
