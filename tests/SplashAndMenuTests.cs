/*
 * Drives the splash scene and the main menu through Play's typed commands, then checks the printed
 * screen dump and the game statics. It covers the menu's play button routing, the text and
 * notification popups, and the splash's update, legal, permission, error and offline screens. It
 * also covers the ad config's daily load and progress kept across a restart. Each test starts from
 * Play.Fresh or Play.ReturningPlayer and gets its own data folder. Statics a test changes outlive
 * it in the process (the mini store switch, the mod flag, a pending invoke), so the test puts them
 * back before it ends.
 */
using StandIn;
using UnityEngine;
using Xunit;

// The splash, the main menu's screens and popups, saved progress.
public class SplashAndMenuTests
{
	/// <summary>
	/// The play button is checked twice: once plainly, where it must reach the city map, and once
	/// after CitySelectionState.LoadLevelSelectionScreen, where it must reach the level map.
	/// </summary>
	[Fact]
	public void TheMainMenuOpensAndItsPlayButtonRoutesToTheCityMapOrTheLevelMap()
	{
		Play.ReturningPlayer();

		// Entered by a changeState command, because ReturningPlayer ends on the city map and not
		// on the menu.
		string menu = Play.Commands("MenuSystem.changeState MainMenuState", "show");
		Assert.Contains("state: MainMenuState", menu);
		Assert.Contains("MainMenuScreen/PlayButton/PlayText: Play", menu);

		string map = Play.Commands("click PlayButton", "wait 1", "show");
		Assert.Contains("state: CitySelectionState", map);
		// The menu's own elements must be gone from the dump once the state has switched.
		Assert.DoesNotContain("MainMenuScreen/PlayButton", map);
		Assert.Contains("CityMapScreen/City_1/Unlocked/CityName: Pasta Street", map);

		string levels = Play.Commands("CitySelectionState.LoadLevelSelectionScreen", "MenuSystem.changeState MainMenuState",
			"click PlayButton", "wait 1", "show");
		Assert.Contains("state: LevelSelectionState", levels);
		Assert.Contains("LevelSelectScreen/LevelGrid/Level_1/LevelButton/LevelNumber: 1", levels);
		Assert.DoesNotContain("EXCEPTION", menu + map + levels);
	}

	[Fact]
	public void TheTextPopUpShowsItsTextAndOneOkButtonAndClosesWithNoOfferToPitch()
	{
		Play.ReturningPlayer();

		// With a last argument of 1, only ok[1] shows and ok[0] stays hidden.
		string shown = Play.Commands("MainMenuState.DisplayTextPopUp true \"Hello there\" true 1", "show");
		Assert.Contains("TextPopUp/PopupText: Hello there", shown);
		GameObject[] ok = MainMenuState.instance.textPopUpOkButtons;
		Assert.True(ok[1].activeSelf);
		Assert.False(ok[0].activeSelf);

		// This message and this flag are shown, then closed, and must leave
		// isNotEnoughCurrencyPitch false.
		string closed = Play.Commands("MainMenuState.DisplayTextPopUp true \"Not enough coins\" false 2",
			"MainMenuState.DisableTextPopUp", "show");
		Assert.DoesNotContain("TextPopUp/PopupText", closed);
		Assert.False(MainMenuState.instance.isNotEnoughCurrencyPitch);
		Assert.DoesNotContain("EXCEPTION", shown + closed);
	}

	[Fact]
	public void WithTheMiniStoreOnANotEnoughCoinsMessageOpensTheMiniStoreInstead()
	{
		Play.ReturningPlayer();
		// The switch is a process-wide static, which is why the finally turns it back off.
		SessionHandler.isMiniStoreEnabled = true;
		try
		{
			// With the switch on, this call leaves the text popup hidden and shows the mini
			// store's first child.
			string store = Play.Commands("MainMenuState.DisplayTextPopUp true \"Not enough coins\" true 0");
			Assert.False(MainMenuState.instance.textPopUp.activeSelf);
			Assert.True(MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf);
			Assert.DoesNotContain("EXCEPTION", store);
		}
		finally { SessionHandler.isMiniStoreEnabled = false; }
	}

	[Fact]
	public void OfflineTheNotEnoughCoinsPopUpPlacesTheFirstOkButtonOnce()
	{
		Play.ReturningPlayer();

		// Offline, a last argument of 2 still shows ok[0] and not ok[2]. xForLooping reads 1 after
		// the popup is shown and 0 after DisableTextPopUp.
		string shown = Play.Commands("network off", "MainMenuState.DisplayTextPopUp true \"Not enough coins\" false 2", "show");
		Assert.Contains("TextPopUp/PopupText: Not enough coins", shown);
		Assert.True(MainMenuState.instance.textPopUpOkButtons[0].activeSelf);
		Assert.False(MainMenuState.instance.textPopUpOkButtons[2].activeSelf);
		Assert.Equal(1, MainMenuState.instance.xForLooping);

		Play.Commands("MainMenuState.DisableTextPopUp");
		Assert.Equal(0, MainMenuState.instance.xForLooping);
	}

	[Fact]
	public void TheNotificationPresetsShowOopsAndAMaintenanceTitleReloadsTheSplash()
	{
		Play.ReturningPlayer();

		// The three presets share one notification popup, so each is closed before the next is
		// shown.
		string noInternet = Play.Commands("MainMenuState.ShowNoInternetPopup", "show", "MainMenuState.DisableNotificationPopUp");
		Assert.Contains("NotificationPopUp/NotificationTitleText: Oops", noInternet);
		Assert.Contains("NotificationPopUp/NotificationText: Please check your internet connection and try again.", noInternet);
		string server = Play.Commands("MainMenuState.ShowServerIssuePopUp", "show", "MainMenuState.DisableNotificationPopUp");
		Assert.Contains("NotificationPopUp/NotificationText: Could not connect to the server. Please try again later.", server);
		string iap = Play.Commands("MainMenuState.ShowIAPServerIssuePopUp", "show", "MainMenuState.DisableNotificationPopUp", "show");
		Assert.Contains("NotificationPopUp/NotificationText: Could not connect to the store. Please try again later.", iap);
		// Closing the store preset leaves the player in the MainMenu scene.
		Assert.Contains("scene: MainMenu", iap);

		// With the title "Maintenance time", closing the popup reloads the splash within 3 s.
		// sceneLoadCalled is left false, so that splash can load the next scene again.
		string maintenance = Play.Commands("MainMenuState.DisplayNotificationPopUp true \"Maintenance time\" \"Back soon\"",
			"MainMenuState.DisableNotificationPopUp", "wait 3", "show");
		Assert.Contains("scene: Splash", maintenance);
		Assert.False(ServerDataHandler.sceneLoadCalled);
		Assert.DoesNotContain("EXCEPTION", noInternet + server + iap + maintenance);
	}

	[Fact]
	public void RefreshOnTheMainMenuReloadsTheSplashToItsLoginScreenAndAGuestLoginReachesTheCityMap()
	{
		Play.ReturningPlayer();

		// Refresh brings back the splash's login buttons and clears previousSceneName.
		string reload = Play.Commands("MainMenuState.OnClickRefresh", "wait 5", "show");
		Assert.Contains("scene: Splash", reload);
		Assert.Contains("GuestButton/GuestText: Play as Guest", reload);
		Assert.Equal(string.Empty, Global.previousSceneName);

		string map = Play.Commands("click GuestButton", "wait 2", "show");
		Assert.Contains("state: CitySelectionState", map);
		// The reloaded splash's second analytics manager adds no second timing of the load.
		Assert.Single(map.Split('\n'), line => line.StartsWith("[Firebase] load_time_measurement {"));
		Assert.DoesNotContain("EXCEPTION", reload + map);
	}

	[Fact]
	public void TheAdConfigIsWrittenAtTheFirstLaunchAndLoadedOnceOnANewDay()
	{
		string data = Play.Fresh();
		Global.gameData = string.Empty; // as in a new process: the splash loads the config, then the ad config
		MenuSystem.isOnlinePlayer = false; // not logged in yet: the bundled copy is the source
		Player.Boot("Splash");
		Play.Commands("wait 6");
		// The first launch writes the bundled ad config to ServerDataForAd.txt in the data folder.
		string saved = System.IO.File.ReadAllText(System.IO.Path.Combine(data, "ServerDataForAd.txt"));
		Assert.Contains("\"ads\"", saved);
		Assert.True(ServerDataHandler.IsAdDataLoaded);

		// A day later, once the player has logged in online: the server's ad config is loaded and the day saved.
		PlayerPrefs.SetString("currentDay", string.Empty + System.DateTime.Now.AddDays(-1));
		// Saved so that the backdated day is in the data folder the next boot reads.
		PlayerPrefs.Save();
		Play.Fresh(data);
		Global.gameData = string.Empty;
		MenuSystem.isOnlinePlayer = false;
		// reachedCounter gathers the checkpoints the splash passes, separated by spaces. It is
		// cleared so that only this boot's checkpoints are compared.
		ServerDataHandler.reachedCounter = string.Empty;
		Player.Boot("Splash");
		Play.Commands("wait 5", "click GuestButton", "wait 1");
		Assert.Contains("10 11 12 18 ", ServerDataHandler.reachedCounter);
		// After the new day's load, currentDay is rewritten to today.
		Assert.Equal(System.DateTime.Now.Date, System.Convert.ToDateTime(PlayerPrefs.GetString("currentDay")).Date);

		// The same day it is read from the saved file, not loaded again.
		ServerDataHandler.reachedCounter = string.Empty;
		// Called directly on the same day, it must pass exactly this sequence, and the ad data in
		// memory must equal the text saved at the first launch.
		Play.Commands("ServerDataHandler.checkToDownloadAdConfig");
		Assert.Equal("10 15 19 ", ServerDataHandler.reachedCounter);
		Assert.Equal(saved, AdAssemblyCSharp.AdConfigResponse.adData);
	}

	[Fact]
	public void CoinsGemsCitiesLevelsStarsAndTutorialFlagsSurviveARestart()
	{
		// setup runs between ReturningPlayer's two Fresh calls, so its saves land in the folder
		// the boot then reads.
		string map = Play.ReturningPlayer(() =>
		{
			Global.LoadCityDetails();
			GameManager.TC = 777;
			GameManager.TG = 33;
			Global.citiesUnlocked[1] = true;
			Global.latestLevelUnlocked[0] = 4;
			Global.starsAchievedPerLevel[0] = 3;
			Global.starsAchievedPerLevel[1] = 2;
			Global.starsAchievedPerLevel[2] = 1;
			Global.SaveCityDetails();
			Global.SaveStarsAchievedPerLevel();
			// After saving, the key latestLevelUnlocked0 must not read back as 4. The stored form
			// is not the raw number, yet the boot below still restores 4.
			Assert.NotEqual(4, PlayerPrefs.GetInt("latestLevelUnlocked0"));
			// A new process starts with empty arrays.
			System.Array.Clear(Global.citiesUnlocked, 0, Global.citiesUnlocked.Length);
			System.Array.Clear(Global.latestLevelUnlocked, 0, Global.latestLevelUnlocked.Length);
			System.Array.Clear(Global.starsAchievedPerLevel, 0, Global.starsAchievedPerLevel.Length);
		}) + Play.Commands("show");
		Assert.Contains("MenuHUD/TotalCoins: 777", map);
		Assert.Contains("MenuHUD/TotalGems: 33", map);
		// The three starred levels (3, 2 and 1 stars) make up the 3 of 40 counted on the map.
		Assert.Contains("City_1/Unlocked/LevelsCount/TotalLevels: 3/40", map);
		Assert.Contains("City_2/Unlocked/CityName: Pizza Street", map);

		string level = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click Level_4/LevelButton", "wait 3", "show");
		Assert.Contains("scene: City1", level);
		Assert.Equal(3, Global.starsAchievedPerLevel[0]);
		Assert.DoesNotContain("EXCEPTION", map + level);
	}

	[Fact]
	public void TheSplashOpensTheStoreAndLegalLinksAndABackPressTwiceWithin2_5SecondsExits()
	{
		string data = Play.Fresh();
		PlayerPrefsX.SetBool("IsDemoLevelCompleted", true);
		PlayerPrefsX.SetBool("isWelcomingOnBoardingDone", true);
		PlayerPrefs.Save();
		// The second Fresh keeps the folder and its saved flags but resets statics. The boot then
		// stops on the login screen, since no guest login follows.
		Play.Fresh(data);
		Player.Boot("Splash");

		string update = Play.Commands("wait 5", "ServerDataHandler.ShowUpdatePopUp", "show", "key Escape");
		Assert.Contains("NotificationPopUp/NotificationTitleText: Update available", update);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", update);
		string links = Play.Commands("ServerDataHandler.DisableUpdatePopUp", "click TermsText", "click PrivacyText");
		Assert.Contains("OpenURL: https://www.dravario.com/terms-of-service/", links);
		Assert.Contains("OpenURL: https://dravario.com/privacy-policy/", links);

		ServerDataHandler splash = ServerDataHandler.instance;
		// The first back press shows the press-again hint. Three seconds later it is gone, past
		// the 2.5 s window. Two presses 1 s apart hide it and schedule ExitGame.
		Play.Commands("key Escape");
		Assert.True(splash.pressAgainToExit.activeSelf);
		Play.Commands("wait 3");
		Assert.False(splash.pressAgainToExit.activeSelf);
		Play.Commands("key Escape", "wait 1", "key Escape");
		Assert.False(splash.pressAgainToExit.activeSelf);
		// ExitGame kills the process after 1 s: the test stops short of it.
		Assert.True(splash.IsInvoking("ExitGame"));
		splash.CancelInvoke("ExitGame");
		Assert.DoesNotContain("EXCEPTION", update + links);
	}

	[Fact]
	public void OfflineTheSplashRotatesTipsAndTheNoInternetPopupShowsItsTextAndTheBackKeyQuits()
	{
		Play.Fresh();
		Global.gameData = string.Empty; // as in a new process: the splash loads the config again
		Player.Boot("Splash");

		// Offline and with no config, savedDate must read as yesterday.
		string popup = Play.Commands("network off", "wait 1", "ServerDataHandler.ShowInternetConnectionPopup", "show");
		Assert.Contains("LoadingAnimator/LoadingText: Please check your internet connection.", popup);
		Assert.True(ServerDataHandler.instance.internetConnectionPopup.activeSelf);
		Assert.Equal(System.DateTime.Now.Date.AddDays(-1), ServerDataHandler.savedDate.Date);

		// The tips change every 3 s, none twice in a row (the text holds them while hidden too).
		string tip1 = ServerDataHandler.instance.tiptxt.text;
		// A 3.1 s wait crosses exactly one 3 s tip change.
		Play.Commands("wait 3.1");
		string tip2 = ServerDataHandler.instance.tiptxt.text;
		string[] tips = { Localization.Get("tip1"), Localization.Get("tip2"), Localization.Get("tip3"), Localization.Get("tip4"), Localization.Get("tip5") };
		Assert.Contains(tip1, tips);
		Assert.Contains(tip2, tips);
		Assert.NotEqual(tip1, tip2);

		// A back press on the offline splash must request a quit.
		Play.Commands("key Escape");
		Assert.True(Player.QuitRequested);
	}

	[Fact]
	public void ThePermissionAdditionalPopUpClosesOnBackAndOpensTheAppSettings()
	{
		Play.Fresh();
		Player.Boot("Splash");
		ServerDataHandler splash = ServerDataHandler.instance;

		// The 5 s wait lets the splash finish starting before the popup is forced open.
		Play.Commands("wait 5", "ServerDataHandler.EnablePermisisonAdditionalPopup");
		Assert.True(splash.additionalPermissionPopup.activeSelf);
		// A back press closes this popup and does not show the press-again hint.
		Play.Commands("key Escape");
		Assert.False(splash.additionalPermissionPopup.activeSelf);
		Assert.False(splash.pressAgainToExit.activeSelf);

		// OpenAppSettings hides the popup, and the Android calls it makes appear in the output.
		string settings = Play.Commands("ServerDataHandler.EnablePermisisonAdditionalPopup", "ServerDataHandler.OpenAppSettings");
		Assert.False(splash.additionalPermissionPopup.activeSelf);
		Assert.Contains("android.net.Uri.fromParts(package", settings);
		Assert.Contains("currentActivity.startActivity", settings);
	}

	[Fact]
	public void TheErrorPopUpStaysOnRetryWhileOfflineAndClosesToTheLoginScreenOnline()
	{
		Play.Fresh();
		Player.Boot("Splash");
		ServerDataHandler splash = ServerDataHandler.instance;
		// Read before the test, so the offline retry must raise the count by exactly one while the
		// popup stays open.
		int shown = Global.NumberOfTimesErrorPopUpShown;

		Play.Commands("wait 5", "ServerDataHandler.ShowErrorPopUp", "network off", "ServerDataHandler.OnClickRetry");
		Assert.True(splash.errorPopUp.activeSelf);
		Assert.Equal(shown + 1, Global.NumberOfTimesErrorPopUpShown);

		// An online retry closes the popup and leaves the login screen showing.
		string login = Play.Commands("network on", "ServerDataHandler.OnClickRetry", "show");
		Assert.False(splash.errorPopUp.activeSelf);
		Assert.Contains("GuestButton/GuestText: Play as Guest", login);
	}

	[Fact]
	public void AWalletOf65535CoinsReadsBackAfterARestart()
	{
		// 65535, the largest 16-bit unsigned value, must survive the restart unchanged and must
		// not flag a mod player.
		string map = Play.ReturningPlayer(() => GameManager.TC = 65535) + Play.Commands("show");
		Assert.Contains("MenuHUD/TotalCoins: 65535", map);
		Assert.False(AESEncryption.isModPlayer);
	}

	[Fact]
	public void ACopyChangedBehindTheGamesBackReadsAsZeroAndMarksAModPlayer()
	{
		Play.Fresh();
		// The setter stores 500. The key is then overwritten directly, bypassing the setter, so
		// the next read gives 0 and sets isModPlayer.
		GameManager.TC = 500;
		PlayerPrefs.SetInt("TC", Global.Shuffle(99999));

		Assert.Equal(0, GameManager.TC);
		Assert.True(AESEncryption.isModPlayer);
		// isModPlayer is static, so it is reset for the tests that follow.
		AESEncryption.isModPlayer = false;
	}
}
