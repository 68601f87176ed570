/*
 * Checks what the game reports to its analytics and marketing services, read from the printed
 * lines that each service prefixes with its name in brackets. It also checks language selection,
 * the A/B test defaults, a passed purchase verification, how an in-app message locks the back key,
 * and deep links. Most tests start from ReturningPlayerOnTheCityMap and drive the game with Play
 * commands, and Line picks out one printed event so its fields can be checked. Tests that change
 * statics or environment variables save them first and restore them in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using SwrveUnity.Messaging;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AnalyticsTests
{
	/// <summary>A returning player (demo level done, welcome tutorial done) on the city map.</summary>
	static string ReturningPlayerOnTheCityMap()
	{
		// The boot output and a show dump are joined so that a failed assertion prints both.
		string boot = Play.ReturningPlayer() + Play.Commands("show");
		Assert.True(boot.Contains("state: CitySelectionState"), boot);
		// Returns the persistent data path so a test can find the files the game writes there,
		// such as the QA CSV.
		return Application.persistentDataPath;
	}

	/// <summary>The first printed line that starts with start.</summary>
	static string Line(string output, string start)
	{
		// Output is split on '\n' only. A null from FirstOrDefault means no line matched, and the
		// failure message then includes the full output.
		string line = output.Split('\n').FirstOrDefault(l => l.StartsWith(start));
		Assert.True(line != null, "no line " + start + " in:\n" + output);
		return line;
	}

	[Fact]
	public void ALevelPlayedFromTheStartSendsItsEventsToEveryServiceWithItsCityAndNumber()
	{
		string data = ReturningPlayerOnTheCityMap();

		// The level is left running for 90 seconds without input, and it ends failed, which is why
		// every attempt carries LevelFailed.
		string level = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1", "click StatPlayButton", "wait 2",
			"click DailyQuestButton", "click QuestCloseButton", "click Level_1/LevelButton", "wait 2", "wait 90");
		// Amazon and Firebase get the same level_attempt fields: the one-based city and level
		// numbers, and the result in custom_attrib_1.
		foreach (string service in new[] { "[Amazon]", "[Firebase]" })
		{
			string attempt = Line(level, service + " level_attempt {");
			Assert.Contains("content_city_number=1, content_level_number=1,", attempt);
			Assert.Contains("custom_metric_1=1, custom_metric_2=1,", attempt);
			Assert.Contains("custom_attrib_1=LevelFailed", attempt);
		}
		// Swrve gets its own event name and the city's name instead of only its number.
		Assert.Contains("[Swrve] content.level.failed {location_name=Pasta Street, location_id=1, level_number=1, mode=campaign}", level);

		// The way home is timed as "level_complete_to_home", once per load.
		string home = Play.Commands("click HomeButton", "wait 3");
		Assert.Contains("custom_attrib_1=level_complete_to_home", Line(home, "[Firebase] load_time_measurement {"));

		// Segment events go to Facebook too (with the zero-based city); the QA log is a CSV row per call.
		string seg = Play.Commands("AnalyticsManager.SendAnalyticsEvent Seg_city_completed_1",
			"AnalyticsManager.localDBStringFormator level_attempt city:1;level:1;result:LevelFailed", "AnalyticsManager.MailTo");
		Assert.Contains("content_city_number=0, content_level_number=1,", Line(seg, "[Facebook] Seg_city_completed_1 {"));
		string csv = Path.Combine(data, "Saved_data.csv");
		// The row holds the event name, then the three colon-separated values in their given
		// order, then seven empty columns: eleven columns in all.
		Assert.Equal("level_attempt,1,1,LevelFailed,,,,,,,", File.ReadAllText(csv).Trim());
		// MailTo attaches the CSV written above by passing its full path.
		Assert.Contains("sendMail(Subject to send, qa.tester@mail.example, LDData, " + csv + ")", seg);
		Assert.DoesNotContain("EXCEPTION", level + home + seg);
	}

	[Fact]
	public void AnArabicPhoneSelectsArabicAndItsTextsAreRightAligned()
	{
		// Set before boot. The assertions below show the game chose Arabic from it.
		Environment.SetEnvironmentVariable("SYSTEM_LANGUAGE", "Arabic");
		try
		{
			ReturningPlayerOnTheCityMap();
			Assert.Equal("Arabic", Global.oldLanguageSelected);
			Assert.Equal("Arabic", Global.SystemOldlanguage);
			Assert.Equal(Languages.ARABIC, SettingScript.languageSelected);

			string help = Play.Commands("click City_1/Unlocked/Signboard/Frame/Play", "wait 1",
				"CitySelectionState.OnClickShowHelpPopUp 0", "show");
			Text info = GameObject.Find("InfoText").GetComponent<Text>();
			// Arabic texts are anchored UpperRight rather than English's left-aligned default.
			Assert.Equal(TextAnchor.UpperRight, info.alignment);
			Assert.Contains("InfoText: ", help);
			Assert.DoesNotContain("EXCEPTION", help);
		}
		finally
		{
			// Clearing the variable and the language statics returns later tests to English.
			Environment.SetEnvironmentVariable("SYSTEM_LANGUAGE", null);
			Localization.language = null;
			SettingScript.languageSelected = Languages.ENGLISH;
			Global.setlanguageOnce = false;
		}
	}

	[Fact]
	public void WithoutRemoteValuesSwrveAppliesEachExperimentsDefault()
	{
		ReturningPlayerOnTheCityMap();
		// Test isolation: what the settings set is static and is put back at the end.
		int ramen = Global.unlockCityExperienceLevel[15], taco = Global.unlockCityExperienceLevel[16], cap = CoinToGemConverter.capLimit;
		bool capOn = CoinToGemConverter.partyBusCapEnabled, miniStore = SessionHandler.isMiniStoreEnabled, casino = Global.isCasinoEnabled;
		bool partyBusOff = Global.isPartyBusDisabled, quests = Global.isDailyQuestEnabledFromSwrve, demo = Global.isDemoLevelEnabled;
		string questVariant = Global.dailyQuestVariant;
		try
		{
			// Zeroing this entry first proves the default is actually written: it must come back
			// as 2000.
			Global.unlockCityExperienceLevel[16] = 0;
			Play.Commands("SwrveManager.CheckAnyABTestingEnabled");
			Assert.Equal(36, Global.unlockCityExperienceLevel[15]);
			Assert.Equal(2000, Global.unlockCityExperienceLevel[16]);
			Assert.Equal(40, CoinToGemConverter.capLimit);
			Assert.Equal(IAP_type.case_none, SwrveManager.GetInstance().iAP_Type);
			Assert.True(SessionHandler.isMiniStoreEnabled);
		}
		finally
		{
			Global.unlockCityExperienceLevel[15] = ramen;
			Global.unlockCityExperienceLevel[16] = taco;
			CoinToGemConverter.capLimit = cap;
			CoinToGemConverter.partyBusCapEnabled = capOn;
			SessionHandler.isMiniStoreEnabled = miniStore;
			Global.isCasinoEnabled = casino;
			Global.isPartyBusDisabled = partyBusOff;
			Global.isDailyQuestEnabledFromSwrve = quests;
			Global.isDemoLevelEnabled = demo;
			Global.dailyQuestVariant = questVariant;
		}
	}

	[Fact]
	public void APassedDoubleVerificationConcludesThePurchaseOnTheNextFrame()
	{
		ReturningPlayerOnTheCityMap();
		string price = Global.IAPPrice;
		try
		{
			// A passed verification is test code, as a paid purchase is.
			Global.IAPPrice = "4.99";
			InAppPurchaseScript.doubleVerifyFromAdjust(false);
			// Waiting a tenth of a second lets the following frame report success and conclude the
			// transaction.
			string verified = Play.Commands("wait 0.1");
			Assert.Contains("[Firebase] iap_gp_double_verification_succesful {", verified);
			Assert.Contains("[TiltingPoint] iap {type=SuccessAutoDetermineTestMode, price=4.99", verified);
			Assert.Contains("[Firebase] iap_dia_transaction_process_concluded {", verified);
		}
		finally { Global.IAPPrice = price; }
	}

	[Fact]
	public void WhileAnInAppMessageShowsTheBackKeyLeavesTheStoreOpen()
	{
		ReturningPlayerOnTheCityMap();
		SwrveManager swrve = SwrveManager.GetInstance();
		Play.Commands("StoreMenuState.OnClickStoreState", "wait 1");
		swrve.OnShow(new SwrveMessageFormat { Name = "offer" });
		// While the message shows, IsIamEnabled is set and Escape leaves the store open.
		Assert.True(swrve.IsIamEnabled);
		Assert.Contains("state: StoreMenuState", Play.Commands("key Escape", "wait 1", "show"));
		swrve.OnDismiss(new SwrveMessageFormat { Name = "offer" });
		// The flag clears only on a later frame, so the test waits before checking it and pressing
		// Escape again.
		Play.Commands("wait 0.2");
		Assert.False(swrve.IsIamEnabled);
		Assert.Contains("state: CitySelectionState", Play.Commands("key Escape", "wait 1", "show"));
	}

	[Fact]
	public void ACustomButtonsDeepLinkOpensTheScreenItNames()
	{
		ReturningPlayerOnTheCityMap();
		// A link of the app's own scheme ends in OpenScreen with its host (the scheme names the product:
		// the test starts at that step).
		typeof(SwrveManager).GetMethod("OpenScreen", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(SwrveManager.GetInstance(), new object[] { DeeplinkHost.pasta_street, new System.Collections.Specialized.NameValueCollection() });
		// The pasta_street host opens the level map of city 0.
		Assert.Contains("state: LevelSelectionState", Play.Commands("wait 2", "show"));
		Assert.Equal(0, Global.cityID);
		// A link of another scheme goes to the phone's browser.
		Assert.Contains("OpenURL: https://example.com/news", Play.Commands("SwrveManager.OnAction https://example.com/news"));
	}
}
