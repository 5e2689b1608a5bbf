/*
 * Drives the game by pressing ButtonActions methods through Program, then checks the console log,
 * the PlayerPrefs file and object positions. The constructor resets the stubs' static state, sends
 * the console to a fresh writer and boots, so each test starts just after the Menu scene loaded.
 */
using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class JobTests {
	readonly StringWriter log = new();

	public JobTests() {
		File.Delete(PlayerPrefs.path);
		GameObject.all.Clear();
		Time.due.Clear();
		GoogleIAB.owned.Clear();
		GoogleIAB.takesPayment = false;
		GoogleIABManager.purchaseFailedEvent = null;
		GoogleIABManager.queryInventorySucceededEvent = null;
		// Redirected before Boot so that its Menu load is captured; Debug.Log in the stub writes
		// to Console.
		Console.SetOut(log);
		Program.Boot();
	}

	static void Press(params string[] buttons) => Array.ForEach(buttons, Program.Press);

	string[] Logged(string part) => log.ToString().Split('\n').Where(l => l.Contains(part)).ToArray();

	/// <summary>
	/// Substring(13) drops the 13 characters of "Loaded scene ", so "Loaded scene Menu" gives
	/// "Menu".
	/// </summary>
	string[] Scenes() => Logged("Loaded scene ").Select(l => l.Substring(13)).ToArray();

	[Fact]
	public void BootLoadsMenuAndMarksTheFirstLaunch() {
		Assert.Equal(new[] { "Menu" }, Scenes());
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstTimeLaunch"));
	}

	[Fact]
	public void RelaunchWritesOwnedItemsBackKeepsTheLaunchMarkAndShowsNoAdAfterNoAds() {
		GoogleIAB.owned.UnionWith(new[] { "com.robot.shark.transform.noads", "com.robot.shark.transform.unlocklevels" });
		PlayerPrefs.SetInt("isFirstTimeLaunch", 2);
		// A second Boot stands for a relaunch, with both SKUs already owned in the billing stub
		// and the launch mark already 2.
		Program.Boot();
		Press("MenuPlay");
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalLevelsUnlocked"));
		Assert.Equal(2, PlayerPrefs.GetInt("isFirstTimeLaunch"));
		Assert.Single(Logged("requested"));
		Assert.Empty(Logged(" shown"));
	}

	[Fact]
	public void ScreensPassThroughLoadingAndStoreOpensDirectly() {
		Press("MenuPlay", "BeachTheme", "Home", "Store");
		Assert.Equal(new[] { "Menu", "Loading", "ThemeSelection", "Loading", "LevelSelection", "Loading", "Menu", "Store" }, Scenes());
	}

	[Fact]
	public void LockedContentStaysShutBelowItsNumber() {
		// With nothing unlocked, UnderwaterTheme and Level2 change no scene; only Level1 loads,
		// through Loading into Level_Start.
		Press("UnderwaterTheme", "Level2", "Level1");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		PlayerPrefs.SetInt("TotalLevelsUnlocked", 3);
		Press("Level4", "Level3", "UnderwaterTheme");
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(new[] { "Menu", "Loading", "Level_Start", "Loading", "Level3", "Loading", "UnderWaterScene" }, Scenes());
	}

	[Fact]
	public void LevelPagesSlideOnlyFromTheirEnds() {
		Press("BeachTheme", "LvlSelNext", "LvlSelNext");
		Transform levels = GameObject.Find("Levels").transform;
		// Read after the presses have advanced the clock, since the iTween stub moves x only once
		// the tween's time has passed.
		Assert.Equal(-400f, levels.localPosition.x);
		Press("LvlSelPrev", "LvlSelPrev");
		Assert.Equal(0f, levels.localPosition.x);
	}

	[Fact]
	public void PurchasesUnlockNothingUnpaidAndTheirItemsWhenPaid() {
		Press("NoAds", "UnlockAllLevels");
		Assert.Equal(3, Logged("queryInventorySucceededEvent").Length);
		Assert.False(PlayerPrefs.HasKey("NoAdsBuy") || PlayerPrefs.HasKey("TotalLevelsUnlocked"));
		GoogleIAB.takesPayment = true;
		Press("NoAds", "UnlockAllLevels");
		Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalLevelsUnlocked"));
	}

	[Fact]
	public void RestoreWritesBackWhatWasBought() {
		GoogleIAB.takesPayment = true;
		Press("UnlockAllLevels");
		// Only the local record is wiped; the billing stub still owns the SKU for Restore to find.
		File.Delete(PlayerPrefs.path);
		Press("Restore");
		Assert.Equal(5, PlayerPrefs.GetInt("TotalLevelsUnlocked"));
	}

	[Fact]
	public void AdsSkipTheFirstThenShowAdMobWhenReadyElseUnityAds() {
		Press("MenuPlay", "Home", "MenuPlay");
		// The last press shows AdMob again, so an interstitial is ready by the end of these two
		// minutes of clock.
		Time.Advance(120);
		Press("Home");
		Assert.Equal(new[] { "AdMob interstitial shown", "Unity Ads video shown", "AdMob interstitial shown" }, Logged(" shown"));
	}

	[Fact]
	public void MoreOpensTheDevelopersStorePage() {
		Press("More");
		Assert.Single(Logged("Open URL https://play.google.com/store/apps/developer?id="));
	}
}
