/*
 * Drives the main menu screen as a MenuState singleton that other states reach through instance.
 * On the first main-menu load, Start runs FillObject. FillObject deletes downloaded city bundles
 * whose version differs from the expected one, shows an online or offline downloading screen, and
 * lets Game continue downloading before the loading background is removed. OnEnter and OnExit swap
 * the main menu canvas with the city map canvas and start the rotating tip text. The rest serves
 * the whole menu system: level-up and city-unlock popups, the shared text and notification popups,
 * and UpdateTreasury, which copies GameManager's coin and gem totals into the HUD texts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using ArabicSupport;
using System.IO;
using System;

/// <summary>
/// Each panel is toggled together with its parent object, since a panel under an inactive parent
/// stays hidden; CityMapCanvas is optional and every access checks it for null.
/// </summary>
public class MainMenuState : MenuState
{
	public GameObject CityMapCanvas;
	#region Instance

	/// <summary>
	/// Assigned in Awake; this class's own methods and other scripts reach the menu through it.
	/// </summary>
	public static MainMenuState instance = null;

	#endregion

	#region Variables

	#region CanvasScreens

	public GameObject assetDownloadingScreen;
	public GameObject assetDownloadingScreenWithInternet;
	public GameObject assetDownloadingScreenNoInternet;
	public EnableCityBanner enableCityBanner;
	public GameObject mainMenuScreen;
	public GameObject playerLevelUpScreen;
	public GameObject newCityUnlockLevelUpScreen;
	public GameObject textPopUp;
	public GameObject notificationPopUp;
	public GameObject dailyRewardPopup;

	#endregion

	#region Buttons/Panels/overlays

	public GameObject textPopUpButton;

	#endregion

	#region UIVariables

	#region MainMenu

	public Image menuHudPlayerXpProgressBar;
	public Text menuHudPlayerXpLevel;
	public Text menuHudPlayerXpCurrentProgress;
	public Image onBoardingPlayerXpProgressBar;
	public Text onBoardingPlayerXpLevel;
	public Text onBoardingPlayerXpCurrentProgress;
	public Text menuHudTotalCoins;
	public Text menuHudTotalGolds;
	public Text refillPopupTotalGolds;
	public Text popupText;
	public Text notificationTitleText;
	public Text notificationText;

	#endregion

	#region Ingame

	public Image inGameHudPlayerXpProgressBar;
	public Text inGameHudPlayerXpLevel;
	public Text inGameHudPlayerXpCurrentProgress;

	#endregion

	#region PlayerLevelUp

	public Text levelUpCoinRewardText;
	public Text levelUpGoldRewardText;
	public Text playerLevelText;

	#endregion

	#region NewCityUnlockPopup

	public Text levelUpCoinRewardTextCityUnlock;
	public Text levelUpGoldRewardTextCityUnlock;
	public Text playerLevelTextCityUnlock;
	public Text unlockScreenTopText;
	public Text unlockScreenDownText;
	public Text unlockScreenGoldText;
	public Text unlockScreenGemText;
	public Sprite[] unlockScreenSprite;
	public Image unlockScreenImage;
	public GameObject unlockScreenImage2;
	public GameObject unlockScreenImage3;
	public Sprite unlockCasinoImage;
	[HideInInspector]
	public Text cruiseRoyalTextText;
	public GameObject cruiseRoyalObject;
	#endregion

	#region LoadingScreen

	public LoadingTextData loadingTextData;
	public Text tiptxt;

	#endregion

	#region levelCompleteScreen

	public GameObject[] textPopUpOkButtons;
	public UiLocalize nextRewardText;
	public Text nextLevelRewardCoinAmount;
	public Text nextLevelRewardGemAmount;
	#endregion

	#region Thanks Giving Event
	public ThanksGivingEvent thanksGivingEvent;
	#endregion
	#endregion
	#region private variables

	/// <summary>
	/// Parent canvas of the notification popup, cached in Awake so its sorting layer can be
	/// switched per state.
	/// </summary>
	private Canvas notificationPopUpCanvas;
	public SlotMachineState slotMachineState = null;

	#endregion
	/// <summary>
	/// Tip indices already shown in the current cycle; GetRandomNo empties it once every tip has
	/// been used.
	/// </summary>
	private List<int> textID = new List<int>();
	private Coroutine tipCoroutine;

	#endregion

	#region Main Methods

	/// <summary>
	/// Reads components from cruiseRoyalObject and from notificationPopUp's parent, so both must be
	/// assigned in the Inspector or Awake throws.
	/// </summary>
	void Awake()
	{
		cruiseRoyalTextText = cruiseRoyalObject.GetComponent<Text>();
		instance = this;
		enabled = true;
		stateID = StateID.MainMenuState;
		backID = StateID.NullStateID;
		notificationPopUpCanvas = notificationPopUp.transform.parent.GetComponent<Canvas>();
	}
	#region LoadingText
	/// <summary>
	/// Shows one tip immediately, then a new one every three seconds for as long as the coroutine
	/// runs.
	/// </summary>
	IEnumerator RandomTiptxt()
	{
		SettingTiptxt();
		while (true)
		{
			yield return new WaitForSeconds(3);
			SettingTiptxt();
		}
	}
	void SettingTiptxt()
	{
		// Tip keys are one-based: index 0 reads key tip1, so Tips.Length must match the number of
		// localized tip keys.
		int tip = GetRandomNo(0, loadingTextData.Tips.Length);
		// Arabic text is reshaped with ArabicFixer before display, with the same two false flags
		// the notification popup uses.
		if (Global.oldLanguageSelected == "Arabic")
			tiptxt.text = ArabicFixer.Fix(Localization.Get("tip" + (tip + 1)), false, false);
		else
			tiptxt.text = Localization.Get("tip" + (tip + 1));
	}
	/// <summary>
	/// Draws from min up to but not including max and records the result, so no tip repeats until
	/// all have been shown. On a repeat it retries recursively, and when the list already holds
	/// every index it is emptied first. Example with 3 tips: after 0 and 2, drawing 2 again
	/// recurses until 1 comes up; once all three are used, the next repeat clears the list and the
	/// retry starts a fresh cycle. The retry always uses 0 and Tips.Length rather than the passed
	/// range.
	/// </summary>
	int GetRandomNo(int min, int max)
	{
		int no = UnityEngine.Random.Range(min, max);
		if (!textID.Contains(no))
		{
			textID.Add(no);
		}
		else
		{
			if (textID.Count == loadingTextData.Tips.Length)
			{
				textID.Clear();
			}
			no = GetRandomNo(0, loadingTextData.Tips.Length);
		}
		return no;
	}
	#endregion
	/// <summary>
	/// This method gets executed,when this menu state starts
	/// </summary>
	public override void OnEnter()
	{
		enabled = true;

		if (tipCoroutine != null)
			StopCoroutine(tipCoroutine);
		tipCoroutine = StartCoroutine(RandomTiptxt());
		//Start tracking game time
		if (!SettingScript.isReset)
		{
			mainMenuScreen.transform.parent.gameObject.SetActive(true);
			mainMenuScreen.SetActive(true);
			if (CityMapCanvas != null)
			{
				CityMapCanvas.transform.parent.gameObject.SetActive(false);
				CityMapCanvas.SetActive(false);
			}
		}
		else
		{
			mainMenuScreen.transform.parent.gameObject.SetActive(false);
			mainMenuScreen.SetActive(false);
			if (CityMapCanvas != null)
			{
				CityMapCanvas.transform.parent.gameObject.SetActive(true);
				CityMapCanvas.SetActive(true);
			}
		}

		Global.gameStartTime = Time.time;

		// The cloud close animation is always triggered, but the cloud object is deactivated only
		// on a normal entry.
		MenuSystem.instance.cloudAnimator.SetTrigger("CloudClose");
		if (!SettingScript.isReset)
		{
			MenuSystem.instance.cloudObject.transform.parent.gameObject.SetActive(false);
			MenuSystem.instance.cloudObject.SetActive(false);
		}
		SettingScript.isReset = false;
	}

	/// <summary>
	/// This method gets executed when this menu state exits
	/// </summary>
	public override void OnExit()
	{
		// The null checks let OnExit run even when the menu objects are missing, and the city map
		// takes the screen back.
		enabled = false;
		if (tipCoroutine != null)
		{
			StopCoroutine(tipCoroutine);
			tipCoroutine = null;
		}
		if (mainMenuScreen != null)
		{
			mainMenuScreen.transform.parent.gameObject.SetActive(false);
			mainMenuScreen.SetActive(false);
			if (CityMapCanvas != null)
			{
				CityMapCanvas.transform.parent.gameObject.SetActive(true);
				CityMapCanvas.SetActive(true);
			}
		}
	}

	/// <summary>
	/// This method is used to display No Internet popup
	/// </summary>
	public void ShowNoInternetPopupGplay()
	{
		DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("checkInternetConnection1"));
	}

	public void ShowServerIssuePopUp()
	{
		DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("serverConnectionFailed"));
	}
	public void ShowIAPServerIssuePopUp()
	{
		DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("serverConnectionFailedIap"));
	}
	private bool doFill;
	void Start()
	{
		// FillObject is started only when gameplay is not running and the active scene is
		// MainMenu.
		if (!Global.isGamePlayState)
		{
			if (SceneManager.GetActiveScene().name == "MainMenu")
			{
				StartCoroutine(FillObject(0.2f, ServerDataHandler.progressCounter, 1));
			}
		}
	}
	IEnumerator FillObject(float time, float start, float target)
	{
		// Refreshes city details and counts the bundles needing an update before the loop, so
		// Game.downloadCounter starts at that count.
		Global.LoadCityDetails();
		Global.noOfAssetBundleNeedsToBeUpdated = Game.GetNumberOfBundlesToBeUpdated();
		Game.downloadCounter = Global.noOfAssetBundleNeedsToBeUpdated;
		// The loop is bounded by Game.bundleVersion, so Global.bundleVersion, citiesDownloaded and
		// bundleFileName must be index-aligned and at least as long.
		for (int i = 0; i < Game.bundleVersion.Length; i++)
		{
			string path = System.IO.Path.Combine(Application.persistentDataPath, Game.instance.bundleFileName[i]);
			// A bundle file is deleted only when its version differs, the city is marked
			// downloaded and the file exists in persistentDataPath; each deletion shows the
			// downloading screen with the panel matching the connection state.
			if (Game.bundleVersion[i] != Global.bundleVersion[i] && Global.citiesDownloaded[i] == true && System.IO.File.Exists(path))
			{
				File.Delete(path);
				if (MenuSystem.CheckInternetConnection())
				{
					assetDownloadingScreen.transform.parent.gameObject.SetActive(true);
					instance.assetDownloadingScreen.SetActive(true);
					instance.assetDownloadingScreenWithInternet.SetActive(true);
					if (CityMapCanvas != null)
					{
						CityMapCanvas.transform.parent.gameObject.SetActive(false);
						CityMapCanvas.SetActive(false);
					}
				}
				else
				{
					assetDownloadingScreen.transform.parent.gameObject.SetActive(true);
					instance.assetDownloadingScreen.SetActive(true);
					instance.assetDownloadingScreenNoInternet.SetActive(true);
					if (CityMapCanvas != null)
					{
						CityMapCanvas.transform.parent.gameObject.SetActive(false);
						CityMapCanvas.SetActive(false);
					}
					instance.assetDownloadingScreenNoInternet.SetActive(true);
				}

			}
		}
		// CheckDownloading runs once after all deletions, and the loading background is removed
		// only after the delay.
		Game.instance.CheckDownloading();

		yield return new WaitForSeconds(time);
		StartCoroutine(Game.instance.DisableLoadingBG());
	}
	public IEnumerator OnClickPlayButton(float time)
	{
		// Recomputes player experience and the HUD first, then waits the given seconds before
		// changing state.
		PlayerExperience.CalculatePlayerExperience();
		PlayerExperience.SetHUDValue();
		yield return new WaitForSeconds(time);
		doFill = false;
		// Routing priority: with none of the three flags set, city selection opens; otherwise
		// interior upgrade wins over exterior upgrade, which wins over level selection.
		if ((!Global.loadInteriorUpgradeScreen) && (!Global.loadExteriorUpgradeScreen) && (!Global.loadLevelSelectionScreen))
		{
			MenuSystem.instance.changeState(StateID.CitySelectionState);
		}
		else if (Global.loadInteriorUpgradeScreen)
		{
			MenuSystem.instance.changeState(StateID.UpgradeMenuState);
		}
		else if (Global.loadExteriorUpgradeScreen)
		{
			MenuSystem.instance.changeState(StateID.ExteriorUpgradeState);
		}
		else if (Global.loadLevelSelectionScreen)
		{
			MenuSystem.instance.changeState(StateID.LevelSelectionState);
		}
	}

	public IEnumerator ShowPlayerLevelUp()
	{
		//if we are in city selection screen and the daily reward popup is one then don't let the playerlevelUp popup to trigger
		//the playerLevelup will be triggered later after closing the dailyrewardpopup
		bool shouldStop = false;
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		{
			shouldStop = DailyRewardSystem.instance.dailyRewardPopUp.activeSelf;
		}
		// Also skipped during the purchase-exterior-item onboarding step, and while either
		// level-up screen is already open, which keeps a second call from reopening it.
		if (!shouldStop && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.purchaseExteriorItem
				&& !playerLevelUpScreen.activeSelf && !newCityUnlockLevelUpScreen.activeSelf)
		{
			// Resets the offline retry counter and closes the text and notification popups so they
			// do not sit over the level-up screen.
			instance.xForLooping = 0;
			DisplayTextPopUp(false, "", false, 0);
			DisplayNotificationPopUp(false, "", "");
			if (MenuSystem.instance.GetComponent<LevelResultState>())
			{
				MenuSystem.instance.GetComponent<LevelResultState>().bgOverlay.SetActive(false);
			}
			// Scans the city unlock levels: the first match shows the city-unlock screen and
			// stops, and every non-matching entry before it shows the plain level-up screen, which
			// the match then hides. The casino condition does not depend on i, so when it holds
			// the first iteration already matches. Example: unlock levels {1, 5, 10} with PL 5
			// show the plain screen at i 0, then switch to the city-unlock screen at i 1 with
			// banner index 1.
			for (int i = 0; i < Global.unlockCityExperienceLevel.Length; i++)
			{
				if (PlayerExperience.PL == Global.unlockCityExperienceLevel[i] || (!Global.isPartyBusDisabled && !Global.isCruiseRoyaleOnBoardingDone
					 && PlayerExperience.PL == Global.unlockCasinoExperienceLevel && Global.isCasinoEnabled))
				{
					newCityUnlockLevelUpScreen.transform.parent.gameObject.SetActive(true);
					newCityUnlockLevelUpScreen.SetActive(true);
					if (CityMapCanvas != null)
					{
						CityMapCanvas.transform.parent.gameObject.SetActive(false);
						CityMapCanvas.SetActive(false);
					}
					playerLevelUpScreen.SetActive(false);
					if (CityMapCanvas != null)
					{
						CityMapCanvas.transform.parent.gameObject.SetActive(false);
						CityMapCanvas.SetActive(false);
					}


					//Banner ad for newCityUnlockLevelUpScreen
					if (PlayerExperience.PL != Global.unlockCasinoExperienceLevel)
					{
						EnableCityBanner.index = i;
						enableCityBanner.OnEnableCustom();
					}
					break;
				}
				else
				{
					playerLevelUpScreen.transform.parent.gameObject.SetActive(true);
					playerLevelUpScreen.SetActive(true);
					if (CityMapCanvas != null)
					{
						CityMapCanvas.transform.parent.gameObject.SetActive(false);
						CityMapCanvas.SetActive(false);
					}
				}
			}
			SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
			// Before level-up onboarding is done, the onboarding HUD copies the menu HUD's XP
			// values and the first level-up message appears after 1.5 seconds.
			if (!Global.isLevelUpOnBoardingDone)
			{
				onBoardingPlayerXpCurrentProgress.text = menuHudPlayerXpCurrentProgress.text;
				onBoardingPlayerXpLevel.text = menuHudPlayerXpLevel.text;
				onBoardingPlayerXpProgressBar.fillAmount = menuHudPlayerXpProgressBar.fillAmount;
				OnBoarding.instance.onBoardingPlaying = true;
				StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.levelUpMsg1, 1.5f));
			}
			// Runs whenever a level-up screen was shown; the coin and gem HUD is refreshed right
			// after saving.
			Global.SavePlayerLevelUpDay();
			UpdateTreasury();

			SoundManager.instance.PlaySFX(SoundState.SFX_LEVEL_UP);
		}
		// The zero-second wait only lets the method run as a coroutine.
		yield return new WaitForSeconds(0f);
	}

	public void OnTapOnBoarding()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		Global.isTapped = true;
		// Tapping during the instant exterior delivery step shows a level-up that is still
		// pending.
		if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.instantExteriorItemDelivery
				&& Global.isPlayerLevelUp)
		{
			StartCoroutine(ShowPlayerLevelUp());
		}
	}

	/// <summary>
	/// This method is used to disable playerLevelUp popUp or Wrong level up popup
	/// </summary>
	public void DisableLevelUpButton()
	{
		// Until level-up onboarding is done, the close button only plays the disabled tap sound.
		if (Global.isLevelUpOnBoardingDone)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			DisableLevelUpScreen();
		}
		else
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
	}

	public void DisableLevelUpScreen()
	{
		// Closing is allowed when no onboarding is playing, when onboarding is on the first
		// level-up message, or when it is on the second one before level-up onboarding is marked
		// done.
		if (!OnBoarding.instance.onBoardingPlaying || (OnBoarding.instance.onBoardingPlaying &&
				OnBoarding.instance.currentBoardingID == InGameBoardingIDs.levelUpMsg2 && !Global.isLevelUpOnBoardingDone) ||
				(OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.levelUpMsg1))
		{
			if (playerLevelUpScreen.activeSelf)
			{
				Global.isPlayerLevelUp = false;
				playerLevelUpScreen.transform.parent.gameObject.SetActive(false);

				playerLevelUpScreen.SetActive(false);
				if (CityMapCanvas != null)
				{
					CityMapCanvas.transform.parent.gameObject.SetActive(true);
					CityMapCanvas.SetActive(true);
				}
				if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
				{
					MenuSystem.instance.GetComponent<LevelResultState>().bgOverlay.SetActive(true);
				}
				// Sends the non-linear level-up analytics event only once, guarded by the saved
				// flag.
				if (!Global.IsFTUENonLinear_FTUELevelUp)
				{
					Global.IsFTUENonLinear_FTUELevelUp = true;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_nonLinear_levelUp);
				}
				// In the first city, closing hands over to at most one onboarding step, checked in
				// order: hide the first level-up message, then the achievement hint, then the
				// mission hint, then the upgrade hint when TC covers applianceUpgrade entry 2's
				// coin cost at index 1.
				if (Global.cityID == 0)
				{
					if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.levelUpMsg1)
					{
						OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.levelUpMsg1);
					}
					else if (!Global.isAchievementOnBoardingDone && CustomAchievementsManager.customAchievements[0].isUnlocked
							&& MenuSystem.instance.CurrentStateID != StateID.CitySelectionState)
					{
						OnBoarding.instance.onBoardingPlaying = true;
						OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.achievementTapOnMissionBtn);
					}
					else if (!Global.isMissionOnBoardingDone && Global.showOnBoardingForMissions && Global.isLetsStartCookingOnBoardingDone
							&& MenuSystem.instance.CurrentStateID != StateID.CitySelectionState)
					{
						OnBoarding.instance.onBoardingPlaying = true;
						OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg1);
					}
					else if (!Global.isUpgradeScreenOnBoardingDone && MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState &&
							Global.latestLevelUnlocked[Global.cityID] > 1 && GameManager.TC >= UpgradeManager.applianceUpgradePerCity[Global.cityID]
							.applianceUpgrade[2].upgradeCostCoins[1])
					{
						OnBoarding.instance.onBoardingPlaying = true;
						OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapHereForUpgrade);
					}
				}
				// Brings back the level result screen if it was hidden behind the popup.
				if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState &&
						!MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.activeSelf)
				{
					MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.transform.parent.gameObject.SetActive(true);

					MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.SetActive(true);
				}

				//Here, we are calling it at odd situations
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.levelUpMsg2);

				//show gifting chest banner popup after level up
				if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
				{
					FacebookManager.instance.CheckFacebookLikedPopup();
				}
			}
			// Checked separately from the plain screen, so both close if both are active; closing
			// the city-unlock screen also turns off the city banner.
			if (newCityUnlockLevelUpScreen.activeSelf)
			{
				Global.isPlayerLevelUp = false;
				newCityUnlockLevelUpScreen.transform.parent.gameObject.SetActive(false);
				newCityUnlockLevelUpScreen.SetActive(false);
				if (CityMapCanvas != null)
				{
					CityMapCanvas.transform.parent.gameObject.SetActive(true);
					CityMapCanvas.SetActive(true);
				}

				enableCityBanner.OnDisableCustom();
				if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
				{
					MenuSystem.instance.GetComponent<LevelResultState>().bgOverlay.SetActive(true);
				}

				if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState &&
						!MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.activeSelf)
				{
					MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.transform.parent.gameObject.SetActive(true);

					MenuSystem.instance.GetComponent<LevelResultState>().resultScreen.SetActive(true);
				}
			}
			// Quest onboarding on the result screen follows any close that passed the onboarding
			// check.
			if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
			{
				GetComponent<LevelResultState>().ShowQuestOnboarding();
			}
		}
	}
	/// <summary>
	/// This method is used to display No Internet popup
	/// </summary>
	public void ShowNoInternetPopup()
	{
		DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("checkInternetConnection2"));
	}

	/// <summary>
	/// This method is used to change the text in TextPopUp
	/// </summary>
	/// <param name="show"></param>
	/// <param name="textToDisplay"></param>
	/// <param name="placeButton"></param>
	public void DisplayTextPopUp(bool show, string textToDisplay, bool placeButton, int okButtonIndex = 0)
	{
		// Not-enough-currency messages are recognized by comparing against the localized text and
		// its Arabic-shaped form. With the mini store enabled, the mini store opens instead of the
		// popup. Offline, the first call re-enters itself once with show and the first OK button
		// forced on, and xForLooping stops a second re-entry. Example: DisplayTextPopUp(true,
		// notEnoughCoins, false, 2) offline with xForLooping 0 becomes DisplayTextPopUp(true,
		// notEnoughCoins, true, 0).
		if (textToDisplay.Equals(Localization.Get("notEnoughCoins")) || textToDisplay.Equals(Localization.Get("notEnoughGems")) ||
				textToDisplay.Equals(ArabicSupport.ArabicFixer.Fix(Localization.Get("notEnoughCoins"))) ||
				textToDisplay.Equals(ArabicSupport.ArabicFixer.Fix(Localization.Get("notEnoughGems"))))
		{
			if (SessionHandler.isMiniStoreEnabled)
			{
				MiniStoreScript.instance.DisplayMiniStore();
				return;
			}
			if (!MenuSystem.CheckInternetConnection() && xForLooping == 0)
			{
				xForLooping++;
				DisplayTextPopUp(true, textToDisplay, true, 0);
				return;
			}
		}
		// With show false, popupText keeps its old text.
		if (show)
		{
			popupText.text = textToDisplay;
		}
		// All OK buttons are hidden, then only the requested one follows placeButton;
		// okButtonIndex must be within textPopUpOkButtons.
		for (int i = 0; i < textPopUpOkButtons.Length; i++)
		{
			textPopUpOkButtons[i].SetActive(false);
		}

		textPopUpOkButtons[okButtonIndex].SetActive(placeButton);
		textPopUp.SetActive(show);

		Global.ctaSource = string.Empty;
	}
	public void DisableTextPopUp()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);



		// The popup text shows whether this was a not-enough-currency message. If it was, the
		// first available offer opens, checked in order: Thanksgiving outside its cooldown, Cyber
		// Monday, Christmas, then Chinese New Year. isNotEnoughCurrencyPitch records whether an
		// offer was shown.
		if (popupText.text.Equals(Localization.Get("notEnoughCoins")) || popupText.text.Equals(Localization.Get("notEnoughGems")) ||
				popupText.text.Equals(ArabicSupport.ArabicFixer.Fix(Localization.Get("notEnoughCoins"))) ||
				popupText.text.Equals(ArabicSupport.ArabicFixer.Fix(Localization.Get("notEnoughGems"))))
		{
			if(thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn)
			{
				isNotEnoughCurrencyPitch = true;
				thanksGivingEvent.DisplayThanksGivingPopUp();
			}
			else if(thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
			{
				isNotEnoughCurrencyPitch = true;
				thanksGivingEvent.DisplayCyberMondayPopUp();
			}
			else if(ChristmasOffer.instance.GetOfferDay() != -1)
			{
				isNotEnoughCurrencyPitch = true;
				ChristmasOffer.instance.DisplayChristmasOfferPopUp();
			}
			else if(ChineseNewYearEvent.instance.GetOfferDay() != -1)
			{
				isNotEnoughCurrencyPitch = true;
				ChineseNewYearEvent.instance.DisplayChineseOfferPopUp();
			}
			else
			{
				isNotEnoughCurrencyPitch = false;
			}
		}
		else
		{
			isNotEnoughCurrencyPitch = false;
		}
		// Resetting xForLooping lets the next offline not-enough-currency popup re-enter once
		// again.
		instance.xForLooping = 0;
		DisplayTextPopUp(false, "", false, 0);
		// On city selection, once the offer timer has ended, the all-levels-complete popup and the
		// offer pack check follow.
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState && PitchSystem.isOfferTimerEnded)
		{
			CitySelectionState.instance.ShowAllLevelsCompletePopUp();
			PitchSystem.instance.CheckOfferPackTriggerCondition();
		}
		// Outside city selection, the store OK buttons of both upgrade screens are hidden, so both
		// instances must exist.
		if (MenuSystem.instance.CurrentStateID != StateID.CitySelectionState)
		{
			ExteriorUpgradeState.instance.storeOkButton.SetActive(false);
			MenuSystem.instance.GetComponent<UpgradeMenuState>().storeOkButton.SetActive(false);
		}

		// During gameplay, closing the popup sets time back to normal speed and unmutes effects
		// when sound effects are on.
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			Time.timeScale = 1f;
			if (Global.isSfxOn)
			{
				SoundManager.instance.MuteAllSFXFromList(false);
			}
		}
	}

	/// <summary>
	/// This method is used to change the texts in Notification PopUp
	/// </summary>
	/// <param name="show"></param>
	/// <param name="notifyTitle"></param>
	/// <param name="notifyText"></param>
	public void DisplayNotificationPopUp(bool show, string notifyTitle, string notifyText)
	{
		// Over the slot machine the popup moves to the Fortune Wheel layer; elsewhere it uses the
		// general canvas layer with order 103.
		if (MenuSystem.instance.CurrentStateID.Equals(StateID.SlotMachineState))
		{
			notificationPopUpCanvas.sortingLayerName = "Fortune Wheel";
			notificationPopUpCanvas.sortingOrder = 7;
		}
		else
		{
			notificationPopUpCanvas.sortingLayerName = "CanvasLayer";
			notificationPopUpCanvas.sortingOrder = 103;
		}

		if (show)
		{
			// Arabic text is reshaped, and left-aligned labels are switched to right alignment.
			if (Global.oldLanguageSelected == "Arabic")
			{
				notificationTitleText.text = ArabicFixer.Fix(notifyTitle, false, false);
				notificationText.text = ArabicFixer.Fix(notifyText, false, false);
				if (notificationTitleText.alignment == TextAnchor.MiddleLeft)
					notificationTitleText.alignment = TextAnchor.MiddleRight;
				if (notificationText.alignment == TextAnchor.MiddleLeft)
					notificationText.alignment = TextAnchor.MiddleRight;
			}
			else
			{
				notificationTitleText.text = notifyTitle;
				notificationText.text = notifyText;
			}
		}
		// With show false, the texts are left as they were.
		notificationPopUp.SetActive(show);
	}

	/// <summary>
	/// This method is for the button inside notification popup
	/// if the buttons inside notification popup changed ,change this method
	/// </summary>
	public void DisableNotificationPopUp()
	{
		///Please do not forget to change here, if you are adding buttons in notification popup
		if (notificationTitleText.text.Contains(Localization.Get("maintenanceTime")))
		{
			// A maintenance title turns the close into a refresh that reloads the Splash scene
			// instead of hiding the popup.
			Global.m_bIsRefreshFromSettings = true;
			Global.previousSceneName = string.Empty;
			SceneManager.LoadScene("Splash");
			return;
		}
		else
		{
			// Offline on level selection with the challenge offline popup active, the close goes
			// to LevelSelection event 3 and the popup stays. Otherwise the flag is cleared and an
			// open loading screen on city selection is closed.
			if (!MenuSystem.CheckInternetConnection() && MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && CitySelectionState.challengeOfflinePopupActive)
			{
				GetComponent<LevelSelection>().OnClickLevelSelectionEvents(3);
				return;
			}
			else
			{
				CitySelectionState.challengeOfflinePopupActive = false;
				if (CitySelectionState.instance.loadingScreen != null && CitySelectionState.instance.loadingScreen.activeSelf)
				{
					CitySelectionState.instance.loadingScreen.SetActive(false);
					GooglePlayServices.clickNoInternet = true;
				}
			}
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

		DisplayNotificationPopUp(false, "", "");

		UpdateTreasury();
	}

	/// <summary>
	/// This method is used to update coins and golds in the mainMenu and InGame
	/// </summary>
	public void UpdateTreasury()
	{
		// dontUpdateHUD freezes the coin and gem texts but still lets the slot machine HUD
		// refresh.
		if (!dontUpdateHUD)
		{
			menuHudTotalCoins.text = GameManager.TC.ToString();
			menuHudTotalGolds.text = GameManager.TG.ToString();

			if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
			{
				refillPopupTotalGolds.text = GameManager.TG.ToString();
			}
		}

		if (MenuSystem.instance.CurrentStateID.Equals(StateID.SlotMachineState))
		{
			slotMachineState.UpdateCoinsAndGemsInSlotMachineHUD();
		}
	}
	/// <summary>
	/// This method is used to refresh, when error getting level data information
	/// If the play menu disappears,use this method to compute to the previous level
	/// </summary>
	public void OnClickRefresh()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// Same reload as the maintenance close in DisableNotificationPopUp.
		Global.m_bIsRefreshFromSettings = true;
		Global.previousSceneName = string.Empty;
		SceneManager.LoadScene("Splash");
	}
	#endregion

	/// <summary>
	/// Static, so the freeze outlives scene reloads until something clears it.
	/// </summary>
	public static bool dontUpdateHUD = false;
	/// <summary>
	/// Counts offline re-entries of DisplayTextPopUp; reset to 0 before each fresh popup.
	/// </summary>
	public int xForLooping = 0;

	static UnityAction aht;
	static UnityAction ahu;
	/// <summary>
	/// This method is used to display the Mini Store
	/// </summary>
	public void DisplayMiniStore()
	{
		// Buttons are found by child position, so reordering the mini store hierarchy changes
		// which buttons get these listeners; each call adds another listener.
		miniStore.transform.GetChild(0).GetChild(3).GetChild(4).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
		{
			return;
		});
		miniStore.transform.GetChild(0).GetChild(4).GetChild(4).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
		{
			return;
		});
	}

	public void DisableMiniStore()
	{
	}

	public GameObject multipleDeviceOnlinePopUp;
	public GameObject miniStore;

	[HideInInspector]
	public bool isNotEnoughCurrencyPitch;

}
