/*
 * Checks the start and menu flow through Play's commands. It covers when the menu opens, that
 * GameConfigs outlives scene loads, and the ad rules by launch and the NoAdsBuy flag. It also
 * covers the menu's sliding panels and camera, the staggered intros, and purchases made through
 * GoogleIAB.testPurchases. Ad and purchase state lives in statics that last across tests, so some
 * tests clear or use it up first.
 */
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void StartOpensMenuHalfASecondInAndConfigsOutliveTheLoad()
	{
		Boot();
		// The menu opens between 0.45 and 0.55 s after boot.
		Assert.DoesNotContain("scene Menu", Do("wait 0.45"));
		Assert.Contains("scene Menu", Do("wait 0.1"));
		// The configs object, kept across loads, is still in the world after the menu scene has
		// loaded.
		Assert.Contains(GameConfigs.mee.gameObject, Engine.objects);
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstTimeLaunch"));
		Assert.True(AdMobAndroid.isInterstitalReady());
	}

	[Fact]
	public void AdsSkipTheFirstLaunchThenShowTheInterstitialElseUnityAds()
	{
		Boot();
		// Boot clears the prefs, so this is a first launch and no ad is shown.
		Assert.DoesNotContain("shown", Do("wait 2.1"));
		// Boot(true) keeps the launch count, so this second launch shows the AdMob interstitial.
		Boot(true);
		Assert.Contains("AdMob interstitial shown", Do("wait 2.1"));
		Application.LoadLevel("LevelFail");
		// With that interstitial used, LevelFail shows Unity Ads; after 120 s more, LevelComplete
		// gets an AdMob interstitial again.
		Assert.Contains("Unity Ads shown", Do("wait 1.6"));
		Do("wait 120");
		Application.LoadLevel("LevelComplete");
		Assert.Contains("AdMob interstitial shown", Do("wait 1.6"));
		Assert.True(Advertisement.isInitialized);
		// Log holds everything printed since the process began, across all tests, so this checks
		// that Unity Ads is initialised only once in the whole run.
		Assert.Single(Regex.Matches(Log, "Unity Ads initialised with YOUR_ANDROID_GAME_ID"));
	}

	[Fact]
	public void NoAdsBoughtShowsNoAdAndRequestsNone()
	{
		// Uses up an interstitial left ready by an earlier test, so the final assert sees only
		// what this boot requested.
		if (AdMobAndroid.isInterstitalReady())
			AdMobAndroid.displayInterstital();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("NoAdsBuy", 1);
		// A launch count of 2 rules out the first-launch skip, so only NoAdsBuy keeps ads away.
		PlayerPrefs.SetInt("isFirstTimeLaunch", 2);
		Boot(true);
		Assert.DoesNotContain("shown", Do("wait 2.1"));
		Assert.False(AdMobAndroid.isInterstitalReady());
	}

	[Fact]
	public void MenuPlayOpensSharkSelection()
	{
		Boot();
		Assert.Contains("scene SharkSelection", Do("wait 3", "tap Play"));
	}

	[Fact]
	public void MenuSettingsAndStoreSlideTheirPanelsInAndMoveTheCamera()
	{
		Boot();
		Do("wait 3", "tap Settings", "wait 2.5");
		// Settings slides Play and Settings below the screen, brings HomeSet to 0.24 and moves the
		// camera to x above 15; Store moves the camera the other way.
		Assert.True(Y("Play") < 0f && Y("Settings") < 0f);
		Assert.Equal(0.24f, Y("HomeSet"), 3);
		Assert.True(Obj("Main Camera").transform.position.x > 15f);
		Do("tap HomeSet", "wait 3.2");
		Assert.Equal(0.04f, Y("Play"), 3);
		Assert.True(Y("HomeSet") > 1f);
		Assert.True(Obj("Main Camera").transform.position.x < 1f);
		Do("tap Store", "wait 2.5");
		Assert.True(Y("Play") < 0f);
		Assert.Equal(0.05f, Y("HomeStore"), 3);
		Assert.Equal(0.19f, Y("Buy1"), 3);
		Assert.True(Obj("Main Camera").transform.position.x < -15f);
		Do("tap HomeStore", "wait 3.2");
		Assert.Equal(0.04f, Y("Play"), 3);
		Assert.True(Y("HomeStore") < 0f && Y("Buy1") > 1f);
	}

	[Fact]
	public void InitTweenStoreOpensTheMenuOnTheStoreOnce()
	{
		// A static, so Boot does not reset it; the test expects the menu to open on the store only
		// this once.
		MenuHandler.InitTween = "Store";
		Boot();
		Do("wait 3");
		Assert.Equal(0.05f, Y("HomeStore"), 3);
		Assert.True(Y("Play") < 0f && Obj("Main Camera").transform.position.x < -10f);
		Do("send menubtns Home", "wait 3.2");
		Assert.Equal(0.04f, Y("Play"), 3);
		Assert.True(Y("HomeStore") < 0f);
	}

	[Fact]
	public void MenuButtonsOpenTheirScenesAndMoreOpensTheDevelopersPage()
	{
		Boot();
		Do("wait 0.6");
		Assert.Contains("scene SharkSelection", Do("send menubtns Play"));
		Assert.Contains("scene Settings", Do("send menubtns Settings"));
		Assert.Contains("scene Store", Do("send menubtns Store"));
		Assert.Contains("scene Menu", Do("send menubtns Home"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", Do("send menubtns More"));
	}

	[Theory]
	[InlineData("Menu", "store")]
	[InlineData("Settings", "more")]
	[InlineData("Store", "home")]
	[InlineData("SharkSelection", "prev")]
	[InlineData("LevelComplete", "more")]
	[InlineData("LevelFail", "more")]
	public void ScreenIntrosSlideInStaggered(string scene, string last)
	{
		// At 0.04 s the title is still at 1500 above the screen and the last button at -500 below
		// it.
		Open(scene, "wait 0.04");
		Assert.Equal(1500f, Y("title"));
		Assert.Equal(-500f, Y(last));
		Do("wait 0.6");
		Assert.InRange(Y("title"), 1f, 1499f);
		// The title is on its way by 0.64 s while the last button has not yet moved, which shows
		// the stagger.
		Assert.Equal(-500f, Y(last));
		Do("wait 3.5");
		// By 4.14 s every button has settled at the same height inside 0–1.
		Assert.True(Y("title") == Y(last) && Y(last) > 0f && Y(last) < 1f);
	}

	static string Unlocked()
	{
		// Starts at 1 and is ANDed with each of the five shark flags, so it stays 1 only if all
		// five are 1. The result reads "NoAdsBuy LevelsUnlocked sharks"; for example, unlockall
		// gives "0 15 1".
		int sharks = 1;
		for (int i = 1; i <= 5; i++)
			sharks &= PlayerPrefs.GetInt("CrocUStatus" + i);
		return PlayerPrefs.GetInt("NoAdsBuy") + " " + PlayerPrefs.GetInt("LevelsUnlocked") + " " + sharks;
	}

	[Fact]
	public void UnpaidPurchasesFailRequeryTheInventoryAndUnlockNothing()
	{
		Boot();
		Do("wait 0.6");
		foreach (string button in new[] { "Noads", "Levels", "Sharks", "All" })
			Assert.Contains("queryInventorySucceededEvent. total purchases: 0", Do("send menubtns " + button));
		Assert.Equal("0 0 0", Unlocked());
	}

	[Theory]
	[InlineData("Noads", "noads", "1 0 0")]
	[InlineData("Levels", "unlocklevels", "0 15 0")]
	[InlineData("Sharks", "unlocksharks", "0 0 1")]
	[InlineData("All", "unlockall", "0 15 1")]
	public void BoughtProductUnlocksOnPurchaseAndFromTheInventoryAtStart(string button, string product, string unlocked)
	{
		Boot();
		Do("wait 0.6");
		// Listing the product id makes its purchase succeed.
		GoogleIAB.testPurchases.Add("com.galridex.wildsharkrevenge." + product);
		Do("send menubtns " + button);
		Assert.Equal(unlocked, Unlocked());
		// This second Boot clears both the prefs and the test purchase list, so the product is
		// listed again, and the unlock must come from the inventory query at start within 0.1 s.
		Boot();
		GoogleIAB.testPurchases.Add("com.galridex.wildsharkrevenge." + product);
		Do("wait 0.1");
		Assert.Equal(unlocked, Unlocked());
	}

	[Fact]
	public void StoreTapsAreToldApart()
	{
		// 4.2 s lets the store's intro finish before the taps.
		Open("Store", "wait 4.2");
		Assert.Equal("Btn Click1", Do("tap btn1").Trim());
		Assert.Equal("Btn Click2", Do("tap btn2").Trim());
		Assert.Equal("Btn Click3", Do("tap btn3").Trim());
		Assert.Equal("restore", Do("tap restore").Trim());
	}
}
