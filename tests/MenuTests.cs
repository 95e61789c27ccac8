/*
 * Checks the menu scene, which "tap" and "key" drive, and the level, car and truck selection
 * scenes reached by "load". It counts logged lines for ads, quitting, store links and scene loads.
 * Saved values are checked through Pref and scene changes through Application.loadedLevel.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void FeatureButtonGreysForAMomentAndEveryFifthAsksForAnAd()
	{
		// A tapped feature button turns grey and is white again within 0.2 s.
		Run("tap Horn");
		Assert.Equal(Color.gray, Get<SpriteRenderer>("Horn").color);
		Run("wait 0.2");
		Assert.Equal(Color.white, Get<SpriteRenderer>("Horn").color);
		// After four feature taps CounterAd reads 1 and no ad has been asked for. The fifth tap,
		// Race, asks for one Heyzap ad and one banner and leaves the counter at 5.
		Run("tap HeadLights", "tap Window", "tap ForwardGear");
		Assert.Equal(1, Get<mainmenu>("MainCamera").CounterAd);
		Assert.Equal(0, Logged("AdNetworkID_Android.ShowHeyzapAd"));
		Run("tap Race");
		Assert.Equal(1, Logged("AdNetworkID_Android.ShowHeyzapAd"));
		Assert.Equal(1, Logged("AdNetworkID_Android.ShowADMobBanner"));
		Assert.Equal(5, Get<mainmenu>("MainCamera").CounterAd);
	}

	[Fact]
	public void ExitDialogHidesTheMenuWithAnAdEveryOtherTimeAndNoRestoresIt()
	{
		// The first Escape opens the exit dialog and hides the menu buttons; the second asks for
		// an ad.
		Run("key Escape");
		Assert.True(Active("dialogexit"));
		Assert.False(Active("Horn") || Active("exit") || Active("moreapps"));
		Run("key Escape");
		Assert.Equal(1, Logged("AdNetworkID_Android.ShowHeyzapAd"));
		Run("tap no");
		Assert.False(Active("dialogexit"));
		Assert.True(Active("Horn") && Active("exit"));
		// Exit and then yes asks for a second ad and quits once.
		Run("tap exit", "tap yes");
		Assert.Equal(2, Logged("AdNetworkID_Android.ShowHeyzapAd"));
		Assert.Equal(1, Logged("Application.Quit"));
	}

	[Fact]
	public void BackKeyIsLeftAloneOnAnotherPlatform()
	{
		// On iPhone, Escape does not open the dialog.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Run("key Escape");
		Assert.False(Active("dialogexit"));
	}

	[Fact]
	public void MoreAppsOpensTheStoreAndFeedbackAsksForMail()
	{
		// Expects one logged store link and one feedback mail request.
		Run("tap moreapps", "tap feedback");
		Assert.Equal(1, Logged("Application.OpenURL https://play.google.com/store/apps/developer?id=Northwind+Apps"));
		Assert.Equal(1, Logged("AdNetwork.SendFeedbackMail"));
	}

	[Fact]
	public void PlayOpensTheLevelSelection()
	{
		Run("call play Btn_Play");
		Assert.Equal(1, Logged("scene 1"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void OnlyUnlockedLevelsCanBeChosenAndBackReturnsToTheMenu()
	{
		// With LevelNumber 3, tapping level5 stays in scene 1. level5's renderer is on and
		// level3's is off; tapping level3 saves it and loads scene 2.
		Run("pref LevelNumber 3", "load 1", "tap level5");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Get<SpriteRenderer>("level5").enabled);
		Assert.False(Get<SpriteRenderer>("level3").enabled);
		Run("tap level3");
		Assert.Equal(3, Pref("CurrentLevel"));
		Assert.Equal(2, Application.loadedLevel);
		Run("load 1", "tap backBtn");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelOpenIsKeptWithinOneToSix()
	{
		// An unset LevelOpen becomes 1 and 9 is lowered to 6.
		Run("load 1");
		Assert.Equal(1, Pref("LevelOpen"));
		Run("pref LevelOpen 9", "load 1");
		Assert.Equal(6, Pref("LevelOpen"));
	}

	[Fact]
	public void CarSelectionTurnsTheCarSwapsItAndSavesTheChoice()
	{
		// The shown car spins on its own. After next shows car1, two prev taps and select save 1
		// and return to the menu.
		Run("load 5", "wait 1");
		Assert.NotEqual(Quaternion.identity, Get("car0").transform.rotation);
		Run("tap next");
		Assert.True(Active("car1") && !Active("car0"));
		Run("tap prev", "tap prev", "tap selectbtn");
		Assert.Equal(1, Pref("Car"));
		Assert.Equal(0, Application.loadedLevel);
		Run("load 5", "tap next", "tap backBtn");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Pref("Car"));
	}

	[Fact]
	public void RedTruckIsBoughtWithEnoughCashAndOnlyAnOwnedTruckCanBeSelected()
	{
		// With 6000, the red truck shows 5000$, and select does nothing before it is bought.
		// Buying leaves 1000; a second buy charges nothing, and select then loads scene 4 with
		// choice 1.
		Run("load 3", "pref Cash 6000", "tap left");
		Assert.Equal("5000$", Get<TextMesh>("price").text);
		Run("tap select");
		Assert.Equal(3, Application.loadedLevel);
		Run("tap buy");
		Assert.Equal(1000, Pref("Cash"));
		Assert.Equal(1, Pref("redtruckstatus"));
		Assert.Equal("1000$", Get<TextMesh>("cash").text);
		Run("tap buy");
		Assert.Equal(1000, Pref("Cash"));
		Run("tap select");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, Pref("choice"));
	}

	[Fact]
	public void TooLittleCashOpensTheCashDialogAndTheYellowTruckIsFree()
	{
		// At 4999, one short, buying opens the cash dialog and takes nothing. The yellow truck
		// needs no purchase and saves choice 0.
		Run("load 3", "pref Cash 4999", "tap left", "tap buy");
		Assert.True(Active("cashdialog"));
		Assert.Equal(4999, Pref("Cash"));
		Run("tap okbutton");
		Assert.False(Active("cashdialog"));
		Run("tap right", "tap select");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(0, Pref("choice"));
	}
}
