/*
 * Tests check that the achievements button works only after the Play Games platform is made
 * active, and follow one Chartboost object through setup, a scene load, pause, a trigger and
 * deactivation.
 */
using Chartboost;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ServiceTests : HostTest
{
	[Fact]
	public void AchievementsButtonSignsInAndOpensTheScreenOnceThePlatformIsActivated()
	{
		Make("AchievementsButton").AddComponent<ShowGPSAchievments>();
		Tap("AchievementsButton");
		// Before WakeGPSPlatform starts, a tap shows no achievements screen.
		Assert.Equal(0, PlayGamesPlatform.Instance.achievementsUIShown);

		GameObject platform = Make("Platform");
		platform.AddComponent<WakeGPSPlatform>();
		platform.SendMessage("Start");
		Assert.Same(PlayGamesPlatform.Instance, Social.Active);

		Tap("AchievementsButton");
		Assert.True(PlayGamesPlatform.Instance.authenticated);
		Assert.Equal(1, PlayGamesPlatform.Instance.achievementsUIShown);
	}

	[Fact]
	public void AdSessionIsSetUpKeptAcrossLoadsPausedWithTheAppAndShowsAnInterstitialOnEntry()
	{
		GameObject ads = Make("Ads");
		ads.AddComponent<ChartboostInitializer>();
		// Adding the component alone sets up the session and caches the Default interstitial,
		// before Start is sent.
		Assert.True(CBBinding.isSetUp);
		Assert.Equal(new[] { "Default" }, CBBinding.cachedInterstitials);
		ads.SendMessage("Start");

		Application.LoadLevel("level1");
		Assert.True(Shown("Ads"));
		Assert.True(CBBinding.isSetUp);

		ads.SendMessage("OnApplicationPause", true);
		Assert.True(CBBinding.isPaused);
		ads.SendMessage("OnApplicationPause", false);
		Assert.False(CBBinding.isPaused);

		// An untagged body is enough to show the interstitial.
		ads.SendMessage("OnTriggerEnter", Body("Crate", "Untagged"));
		Assert.Equal(new[] { "Default" }, CBBinding.shownInterstitials);

		// Deactivating the object undoes the setup.
		ads.SetActive(false);
		Assert.False(CBBinding.isSetUp);
	}
}
