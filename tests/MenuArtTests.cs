using System;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The wallet on the HUD, the player level-up popup and the city art bundles.
public class MenuArtTests : IDisposable
{
	/// <summary>The next test (another file's) starts as a new process would: third street locked, no bundle in memory.</summary>
	public void Dispose()
	{
		Global.citiesUnlocked[2] = false;
		Global.citiesDownloaded[2] = false;
		Array.Clear(Game.myBundle, 0, Game.myBundle.Length);
		Array.Clear(Game.isLoaded, 0, Game.isLoaded.Length);
		Global.isPlayerLevelUp = false;
	}

	/// <summary>A returning player (demo and welcome tutorial done) on the city map after guest login.</summary>
	static string OnTheCityMap(string data = null, bool thirdCityUnlocked = false)
	{
		Play.ReturningPlayer(() =>
		{
			if (thirdCityUnlocked) PlayerPrefsX.SetBool("CUL2", true);
			// The bundles in memory and their loop flags are statics: a new process starts without them.
			Array.Clear(Game.myBundle, 0, Game.myBundle.Length);
			Array.Clear(Game.isLoaded, 0, Game.isLoaded.Length);
			Array.Clear(Game.isCoroutineRunning, 0, Game.isCoroutineRunning.Length);
			Game.downloadCounter = 0;
			Game.successfullyDownloadedBundleIDOnUpdate = string.Empty;
			// Nor a level-up waiting for the city map.
			Global.isPlayerLevelUp = false;
		}, data);
		return Application.persistentDataPath;
	}

	[Fact]
	public void ANewPlayerLevelShowsTheLevelUpPopupAndALevelThatUnlocksACityShowsItsBanner()
	{
		OnTheCityMap();
		Global.isLevelUpOnBoardingDone = false;
		MainMenuState menu = MainMenuState.instance;

		// 150 XP reaches level 2 (100 XP), which unlocks no city.
		string up = Play.Commands("PlayerExperience.set_PX 150", "PlayerExperience.IncreaseXPForSourceAndSync",
			"MainMenuState.ShowPlayerLevelUp", "wait 2", "show");
		Assert.Contains("MenuHUD/PlayerLevel: 2", up);
		Assert.True(menu.playerLevelUpScreen.activeSelf);
		Assert.False(menu.newCityUnlockLevelUpScreen.activeSelf);

		// Before the level-up tutorial is done the close button only plays the disabled tap.
		Play.Commands("MainMenuState.DisableLevelUpButton");
		Assert.True(menu.playerLevelUpScreen.activeSelf);

		Global.isLevelUpOnBoardingDone = true;
		try
		{
			Play.Commands("MainMenuState.DisableLevelUpButton");
			Assert.False(menu.playerLevelUpScreen.activeSelf);
			Assert.False(Global.isPlayerLevelUp);

			// 350 XP reaches level 3, the level that unlocks the second street (index 1).
			string city = Play.Commands("PlayerExperience.set_PX 350", "PlayerExperience.IncreaseXPForSourceAndSync",
				"MainMenuState.ShowPlayerLevelUp", "wait 1", "show");
			Assert.Contains("MenuHUD/PlayerLevel: 3", city);
			Assert.True(menu.newCityUnlockLevelUpScreen.activeSelf);
			Assert.False(menu.playerLevelUpScreen.activeSelf);
			GameObject[] banners = UnityEngine.Object.FindObjectOfType<EnableCityBanner>().cityBanners;
			Assert.True(banners[1].activeSelf);
			Assert.False(banners[0].activeSelf);
			Assert.DoesNotContain("EXCEPTION", up + city);
		}
		finally { Global.isLevelUpOnBoardingDone = false; Global.isPlayerLevelUp = false; }
	}

	[Fact]
	public void ACityBundleIsDownloadedSavedAndReskinsTheCityAndASecondOpenUsesTheSavedFile()
	{
		string data = OnTheCityMap(null, true);
		string file = Path.Combine(data, "assetCity3");
		// The download takes a few frames: the progress text counts up before the stat screen opens.
		string stat = Play.Commands("click City_3/Unlocked/Signboard/Frame/Play", "wait 0.1", "show", "wait 1", "show");
		Assert.Matches(@"WithInternet/ProgressText: Progress- [1-9][0-9]?%", stat);
		Assert.Equal("Tex-Mex Street", CitySelectionState.instance.downloadPopupHeader.text);
		Assert.StartsWith("Progress- ", Game.instance.progressText.text);
		Assert.Contains("StatScreen/StatPlayButton/PlayText: Play", stat);
		Assert.True(File.Exists(file));
		Assert.True(Global.citiesDownloaded[2]);
		Image background = Game.instance.exteriorPrefab[2].transform.Find("Background").GetComponent<Image>();
		Assert.Equal("city3Background", background.sprite.name);
		Assert.DoesNotContain("EXCEPTION", stat);

		// A restart (the app quits, which saves the prefs): the bundle comes from the saved file.
		PlayerPrefs.Save();
		DateTime saved = File.GetLastWriteTimeUtc(file);
		OnTheCityMap(data, true);
		string again = Play.Commands("click City_3/Unlocked/Signboard/Frame/Play", "wait 1", "show");
		Assert.Contains("StatScreen/StatPlayButton/PlayText: Play", again);
		Assert.Equal(saved, File.GetLastWriteTimeUtc(file));
		background = Game.instance.exteriorPrefab[2].transform.Find("Background").GetComponent<Image>();
		Assert.Equal("city3Background", background.sprite.name);
		Assert.DoesNotContain("EXCEPTION", again);
	}

	[Fact]
	public void OfflineTheCityDownloadShowsTheNoInternetPopupAndGoesOnWhenTheNetworkIsBack()
	{
		string data = OnTheCityMap(null, true);
		try
		{
			// The app loses and regains focus while it waits: the bundles downloaded before stay.
			string off = Play.Commands("network off", "click City_3/Unlocked/Signboard/Frame/Play", "wait 0.5",
				"Game.OnApplicationFocus true", "wait 1.5", "show");
			Assert.Contains("DownloadCityPopup/Header: Tex-Mex Street", off);
			CitySelectionState map = CitySelectionState.instance;
			Assert.True(map.downloadCityPopup.activeSelf);
			Assert.True(map.noInternetDownloadCityPopup.activeSelf);
			Assert.False(map.internetDownloadCityPopup.activeSelf);
			Assert.False(File.Exists(Path.Combine(data, "assetCity3")));
			Assert.True(File.Exists(Path.Combine(data, "assetCity1")));
			Assert.True(File.Exists(Path.Combine(data, "assetCity2")));

			string back = Play.Commands("network on", "wait 1", "show");
			Assert.Contains("StatScreen/StatPlayButton/PlayText: Play", back);
			Assert.True(File.Exists(Path.Combine(data, "assetCity3")));
			Assert.DoesNotContain("EXCEPTION", back);
		}
		finally { Play.Commands("network on"); }
	}

	[Fact]
	public void AFailedDownloadIsTriedAgainASecondLaterAndGoesOnOnceTheServerAnswers()
	{
		string data = OnTheCityMap(null, true);
		string url = Game.instance.bundleURL[2];
		Game.instance.bundleURL[2] = url + "-missing";
		string failing = Play.Commands("click City_3/Unlocked/Signboard/Frame/Play", "wait 2", "show");
		Assert.Contains("WithInternet/ProgressText: Progress- 0%", failing);
		Assert.False(Global.citiesDownloaded[2]);

		Game.instance.bundleURL[2] = url;
		string back = Play.Commands("wait 2", "show");
		Assert.Contains("StatScreen/StatPlayButton/PlayText: Play", back);
		Assert.True(File.Exists(Path.Combine(data, "assetCity3")));
		Assert.DoesNotContain("EXCEPTION", failing + back);
	}

	[Fact]
	public void ADownloadCutByTheAppLosingFocusStartsOverWhenTheAppIsBack()
	{
		string data = OnTheCityMap(null, true);
		string cut = Play.Commands("click City_3/Unlocked/Signboard/Frame/Play", "wait 0.1", "Game.OnApplicationFocus true", "show");
		Assert.Contains("WithInternet/ProgressText: Progress- 0%", cut);

		string back = Play.Commands("wait 2", "show");
		Assert.Contains("StatScreen/StatPlayButton/PlayText: Play", back);
		Assert.True(File.Exists(Path.Combine(data, "assetCity3")));
		Assert.DoesNotContain("EXCEPTION", cut + back);
	}

	[Fact]
	public void AMainMenuDownloadCutByNoInternetResumesWithTheRetryOnceOnline()
	{
		string data = OnTheCityMap(null, true);
		try
		{
			string cut = Play.Commands("click City_3/Unlocked/Signboard/Frame/Play", "wait 1", "PlayerPrefs.SetInt bundleVersion2 0",
				"SceneManager.LoadScene MainMenu", "network off", "wait 1", "click DownloadRetryButton", "wait 1");
			MainMenuState menu = MainMenuState.instance;
			Assert.True(menu.assetDownloadingScreenNoInternet.activeSelf);
			Assert.False(File.Exists(Path.Combine(data, "assetCity3")));

			string back = Play.Commands("network on", "click DownloadRetryButton", "wait 3", "show");
			Assert.Contains("state: CitySelectionState", back);
			Assert.False(menu.assetDownloadingScreen.activeSelf);
			Assert.True(File.Exists(Path.Combine(data, "assetCity3")));
			Assert.DoesNotContain("EXCEPTION", cut + back);
		}
		finally { Play.Commands("network on"); }
	}

	[Fact]
	public void ABundleOfAnOlderVersionIsDownloadedAgainOnTheMainMenu()
	{
		string data = OnTheCityMap(null, true);
		Play.Commands("click City_3/Unlocked/Signboard/Frame/Play", "wait 1");
		string file = Path.Combine(data, "assetCity3");
		Assert.Equal(Global.bundleVersion[2], PlayerPrefs.GetInt("bundleVersion2"));

		// The saved version of the third street is behind the config's: the main menu fetches it again.
		PlayerPrefs.SetInt("bundleVersion2", Global.bundleVersion[2] - 1);
		File.WriteAllText(file, "old");
		PlayerPrefs.Save();
		OnTheCityMap(data, true);
		string menu = Play.Commands("show");
		Assert.Contains("state: CitySelectionState", menu);
		Assert.Contains("2,", Game.successfullyDownloadedBundleIDOnUpdate);
		Assert.Equal(Global.bundleVersion[2], PlayerPrefs.GetInt("bundleVersion2"));
		Assert.NotEqual("old", File.ReadAllText(file));
		Assert.False(MainMenuState.instance.assetDownloadingScreen.activeSelf);
		Assert.DoesNotContain("EXCEPTION", menu);
	}
}
