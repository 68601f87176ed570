using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Menu state for the achievements, missions and quests screen. Tabs are indexed 0 quests, 1
/// achievements, 2 missions, matching categories, enableButtons and disableButtons.
/// </summary>
public class AchievementsState : MenuState
{
	public GameObject uiPrefab;
	public GameObject uiPrefabForArabic;
	public GameObject FakeBG;
	public GameObject CityMapScreen;
	public GameObject NormalLevelselection;
	public GameObject ChallengeLevelSelection;

	public Text questTimerText;
	public Text giftBoxProgressText;
	public Text questGemsRewardText;
	public Text giftBoxTimerText;
	public Text gemsTextForHelpPopup;
	public Text coinsTextForHelpPopup;


	public AchievementUI[] achievementUI;
	public MissionsUI[] missionUI;
	public QuestUIItems[] questUI;

	public GameObject gameplay;
	public GameObject achievementScreen;
	public GameObject levelSelectionScreen;
	public GameObject challangelevelSelectionScreen;
	public GameObject giftBoxAnimation;
	public GameObject giftBoxProgressParent;
	public GameObject giftBoxTickmark;
	public GameObject giftBoxOpenButton;
	public GameObject noInternetObject;
	public GameObject notEligibleObject;
	public GameObject questCompletedToolTip;
	public GameObject loadingObject;
	public GameObject comingSoonObject;
	public GameObject giftBoxHelpPopup;

	public GameObject errorPopup;

	public GameObject[] categories;
	public GameObject[] enableButtons;
	public GameObject[] disableButtons;
	public GameObject[] claimIndicators;

	public RectTransform achievementGrid;
	public RectTransform missionGrid;
	public RectTransform dailyQuestGrid;
	public Image giftBoxFillAmount;
	public static bool fromCitySelectionState;
	public static bool fromMapScreen;
	/// <summary>
	/// One entry per quest slot (3). Loops over currentRunningQuests must stay within this size.
	/// </summary>
	public static int[] currentQuestRewardAmount = new int[3];
	public static int[] locationNoForSpecificQuest = new int[3];
	public static int[] targetNumberForQuest = new int[3];



	/// <summary>
	/// Quest payout totals for StartQuestTimer. They are static, so they persist between calls
	/// until paid on this screen.
	/// </summary>
	static int gems = 0;
	static int coins = 0;
	/// <summary>
	/// Counts timer passes up to a cap of 5. It decides which quest load reason is reported.
	/// </summary>
	private static int counterForAnalyticsEvent = 0;
	private int achievementClaimIndicator;
	private int missionClaimIndicator;
	private int buttonIndicator;
	private int questClaimIndicator;
	private int questCompletedNumber;

	private StateID backStateID;

	private Vector2 achievementGridPos;
	private Vector2 missionGridPos;
	/// <summary>
	/// Seconds counted by SetCurrentServerTimeForQuest since it started or since the last window
	/// expiry.
	/// </summary>
	public static int tick = 0;
	public static bool waitForInitialization = false;
	public static bool isQuestOpenedOnce = false;
	public static bool isAutoPopupShown = false;
	public GameObject missionHideObject;
	private int preTick = -1;
	public bool isQuestTimerRunning;

	public static bool comefromLevelSelection = false;
	private bool sendEventNewQuestLoadAtTimeScaleZero = false;
	string locationName;
	string targetNumber;
	public static int coinsForQuest;
	public static int gemsForQuest;

	int specialQuestInt;
	bool setQuestIndicator;

	private static bool isQuestClearedFired;
	private float unscaleTime;
	private bool isRunningForTimer;
	/// <summary>
	/// Advanced one second per tick by SetCurrentServerTimeForQuest. Every quest window is measured
	/// against this clock.
	/// </summary>
	public static DateTime currentServerDateTimeForQuest;


	private void Awake()
	{
		// Stays disabled until OnEnter, so Update does not handle Escape while the screen is
		// hidden.
		enabled = false;
		stateID = StateID.AchievementState;

		achievementGridPos = missionGridPos = Vector2.zero;

		achievementGridPos = achievementGrid.localPosition;
		missionGridPos = missionGrid.localPosition;

		// One row per achievement. The achievement grid needs at least this many children.
		achievementUI = new AchievementUI[CustomAchievementsManager.noOfAchievements];
		missionUI = new MissionsUI[1];
		missionUI[0] = new MissionsUI();

		// The mission array is sized to the current city's mission list. For a cityID outside 0 to
		// 16 no case matches and missionUIItems stays unassigned.
		switch(Global.cityID)
		{
		case 0: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[0].Length]; break;
		case 1: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[1].Length]; break;
		case 2: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[2].Length]; break;
		case 3: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[3].Length]; break;
		case 4: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[4].Length]; break;
		case 5: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[5].Length]; break;
		case 6: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[6].Length]; break;
		case 7: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[7].Length]; break;
		case 8: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[8].Length]; break;
		case 9: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[9].Length]; break;
		case 10: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[10].Length]; break;
		case 11: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[11].Length]; break;
		case 12: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[12].Length]; break;
		case 13: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[13].Length]; break;
		case 14: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[14].Length]; break;
		case 15: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[15].Length]; break;
		case 16: missionUI[0].missionUIItems = new MissionsUIItems[NewMissionManager._newMissionLIst[16].Length];break;
		}

		// Rows are built only outside AgreementScene, Splash and MainMenu. MainMenu has rows of
		// its own (no mission rows); in the other two achievementUI holds null entries.
		if (!SceneManager.GetActiveScene().name.Equals("AgreementScene"))
		{
			if (!SceneManager.GetActiveScene().name.Equals("Splash"))
			{
				if (!SceneManager.GetActiveScene().name.Equals("MainMenu"))
				{
					for (int i = 0; i < achievementUI.Length; i++)
					{
						GameObject obj = null;


						if (Global.oldLanguageSelected == "Arabic")
						{
							// The prefab goes under grid child i. The child, not the prefab, is
							// stored as the row object, so sibling reordering moves the whole
							// slot.
							obj = Instantiate(uiPrefabForArabic, achievementGrid.transform.GetChild(i)) as GameObject;
						}
						else
						{
							obj = Instantiate(uiPrefab, achievementGrid.transform.GetChild(i)) as GameObject;
						}

						achievementUI[i] = new AchievementUI();
						// Ids follow grid child order: achievement i lives under child i.
						obj.GetComponent<UIForAchievement>().achievementUI.id = i;
						achievementUI[i].achievementUIObject = achievementGrid.transform.GetChild(i).gameObject;
						achievementUI[i].achievementProgressBar = obj.GetComponent<UIForAchievement>().achievementUI.achievementProgressBar;
						achievementUI[i].claimButtonObject = obj.GetComponent<UIForAchievement>().achievementUI.claimButtonObject;
						achievementUI[i].claimInfoObject = obj.GetComponent<UIForAchievement>().achievementUI.claimInfoObject;
						achievementUI[i].currentProgressText = obj.GetComponent<UIForAchievement>().achievementUI.currentProgressText;
						achievementUI[i].descriptionText = obj.GetComponent<UIForAchievement>().achievementUI.descriptionText;
						achievementUI[i].titleText = obj.GetComponent<UIForAchievement>().achievementUI.titleText;
						achievementUI[i].rewardText = obj.GetComponent<UIForAchievement>().achievementUI.rewardText;
						achievementUI[i].statusText = obj.GetComponent<UIForAchievement>().achievementUI.statusText;
						achievementUI[i].tickObject = obj.GetComponent<UIForAchievement>().achievementUI.tickObject;
						achievementUI[i].xpText = obj.GetComponent<UIForAchievement>().achievementUI.xpText;

						if (Global.oldLanguageSelected == "Arabic")
						{
							// Arabic titles and descriptions use line spacing 2 with fonts of 20
							// and 15.
							achievementUI[i].descriptionText.lineSpacing = 2;
							achievementUI[i].descriptionText.fontSize = 15;
							achievementUI[i].titleText.lineSpacing = 2;
							achievementUI[i].titleText.fontSize = 20;
						}
					}

					for (int i = 0; i < missionUI[0].missionUIItems.Length; i++)
					{
						GameObject obj = null;


						if (Global.oldLanguageSelected == "Arabic")
						{
							obj = Instantiate(uiPrefabForArabic, missionGrid.transform.GetChild(i)) as GameObject;
						}
						else
						{
							obj = Instantiate(uiPrefab, missionGrid.transform.GetChild(i)) as GameObject;
						}

						missionUI[0].missionUIItems[i] = new MissionsUIItems();
						// Mission ids restart at 0 for the mission grid.
						obj.GetComponent<UIForAchievement>().achievementUI.id = i;
						missionUI[0].missionUIItems[i].missionUIObject = missionGrid.transform.GetChild(i).gameObject;
						missionUI[0].missionUIItems[i].achievementProgressBar = obj.GetComponent<UIForAchievement>().achievementUI.achievementProgressBar;
						missionUI[0].missionUIItems[i].claimButtonObject = obj.GetComponent<UIForAchievement>().achievementUI.claimButtonObject;
						missionUI[0].missionUIItems[i].claimInfoObject = obj.GetComponent<UIForAchievement>().achievementUI.claimInfoObject;
						missionUI[0].missionUIItems[i].currentProgressText = obj.GetComponent<UIForAchievement>().achievementUI.currentProgressText;
						missionUI[0].missionUIItems[i].descriptionText = obj.GetComponent<UIForAchievement>().achievementUI.descriptionText;
						missionUI[0].missionUIItems[i].rewardText = obj.GetComponent<UIForAchievement>().achievementUI.rewardText;
						missionUI[0].missionUIItems[i].statusText = obj.GetComponent<UIForAchievement>().achievementUI.statusText;
						missionUI[0].missionUIItems[i].tickObject = obj.GetComponent<UIForAchievement>().achievementUI.tickObject;
						missionUI[0].missionUIItems[i].titleText = obj.GetComponent<UIForAchievement>().achievementUI.titleText;
						missionUI[0].missionUIItems[i].xpText = obj.GetComponent<UIForAchievement>().achievementUI.xpText;
					}
				}
				else
				{
					// MainMenu holds its own row under each grid child: achievement i is the row
					// under child i.
					for (int i = 0; i < achievementUI.Length; i++)
					{
						achievementUI[i] = achievementGrid.transform.GetChild(i).GetChild(0).GetComponent<UIForAchievement>().achievementUI;
					}
				}
			}
		}
	}

	public override void OnEnter()
	{
		if (InGameState.isPlayerPlaying && FakeBG != null)
		{
			FakeBG.SetActive(false);
		}

		// Kept so OnBack and the close button return to the state that opened this screen.
		backStateID = backID;
		if (CityMapScreen != null)
		{
			CityMapScreen.transform.parent.gameObject.SetActive(false);
			CityMapScreen.SetActive(false);
		}

		// The mission cover is shown only in MainMenu, where no mission rows are built.
		if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
		{
			missionHideObject.SetActive(true);
		}
		else
		{
			missionHideObject.SetActive(false);
		}

		// Hides the tab button group when quests are not active. enableButtons[0] is the quest
		// tab.
		if (!Global.shouldActivateQuestForPlayer)
		{
			enableButtons[0].transform.parent.gameObject.SetActive(false);
		}

		// Opening from gameplay pauses the game and mutes SFX. OnBack and OnClickCloseButton undo
		// this.
		if (backStateID == StateID.InGameState)
		{
			Time.timeScale = 0f;
			SoundManager.instance.MuteAllSFXFromList(true);
			Global.invokedFromState = "GamePlayScreen";
		}
		else if (backStateID == StateID.LevelResultState)
		{
			Global.invokedFromState = "GameOverScreen";
		}
		else
		{
			Global.invokedFromState = "LevelSelectScreen";
		}

		// Enabled only after setup, so Escape cannot trigger OnBack part-way through entry.
		enabled = true;

		CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive(true);
		CitySelectionState.instance.menuHUD.SetActive(true);
		if(MenuSystem.instance.GetComponent<InGameState>() != null)
		{
			MenuSystem.instance.GetComponent<InGameState>().inGameHUD.transform.parent.gameObject.SetActive(false);
			MenuSystem.instance.GetComponent<InGameState>().inGameHUD.SetActive(false);
		}
		// Scroll positions are restored before UpdateUI runs the grid layout, which builds on
		// them.
		ResetScrollPosition();
		UpdateUI();
		Global.newScreenTab = "AchievementsTab";
		SelectCategory(1);
		achievementScreen.transform.parent.gameObject.SetActive(true);
		achievementScreen.SetActive(true);

		// Restores the level selection screen behind this one. The challenge screen is used when
		// challenges are unlocked and enabled and Play was not clicked, or when a seasonal event
		// is running and was clicked.
		if (backStateID == StateID.LevelSelectionState)
		{
			if ((Global.isChallangeUnlocked [Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked) ||
				(SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
			{
				challangelevelSelectionScreen.transform.parent.gameObject.SetActive(true);
				challangelevelSelectionScreen.SetActive(true);
			}
			else
			{
				levelSelectionScreen.transform.parent.gameObject.SetActive(true);
				levelSelectionScreen.SetActive(true);
			}
			gameplay.SetActive(false);
		}
		else if (backStateID == StateID.InGameState || backStateID == StateID.LevelResultState)
		{
			levelSelectionScreen.transform.parent.gameObject.SetActive(false);
			levelSelectionScreen.SetActive(false);
			if (challangelevelSelectionScreen.activeSelf)
			{

				challangelevelSelectionScreen.transform.parent.gameObject.SetActive(false);
				challangelevelSelectionScreen.SetActive(false);
			}
			gameplay.SetActive(true);
		}

		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
		// Cleared on entry. It is set again when a quest window expires.
		Global.autoEnableQuestPopup = false;

		// Level selection screens are hidden while an InGameState instance exists. OnExit shows
		// them again only when none exists.
		if(NormalLevelselection != null && InGameState.instance && CitySelectionState.isPlayButtonClicked)
		{
			NormalLevelselection.transform.parent.gameObject.SetActive(false);
			NormalLevelselection.SetActive(false);
		}
		if (ChallengeLevelSelection != null && InGameState.instance && !CitySelectionState.isPlayButtonClicked)
		{
			ChallengeLevelSelection.transform.parent.gameObject.SetActive(false);
			ChallengeLevelSelection.SetActive(false);
		}
	}

	public override void OnExit()
	{
		if (CityMapScreen != null)
		{
			CityMapScreen.transform.parent.gameObject.SetActive(true);
			CityMapScreen.SetActive(true);
		}

		enabled = false;
		fromCitySelectionState = false;
		fromMapScreen = false;
		achievementScreen.transform.parent.gameObject.SetActive(false);
		achievementScreen.SetActive(false);
		// Animator.Rebind resets the screen animator to its default pose for the next opening.
		achievementScreen.GetComponent<Animator>().Rebind();
		if (comefromLevelSelection)
		{
			// Opening from level selection while eligible for quests marks the quest onboarding
			// step as done.
			if (CustomQuestManager.isEligibleForQuest && !Global.IsQuestActivatedOnBoardingDone1)
			{
				Global.IsQuestActivatedOnBoardingDone1 = true;
			}
			comefromLevelSelection = false;
		}

		if(NormalLevelselection != null && !InGameState.instance && CitySelectionState.isPlayButtonClicked)
		{
			NormalLevelselection.transform.parent.gameObject.SetActive(true);
			NormalLevelselection.SetActive(true);
		}
		if (ChallengeLevelSelection != null && !InGameState.instance && !CitySelectionState.isPlayButtonClicked)
		{
			ChallengeLevelSelection.transform.parent.gameObject.SetActive(true);
			ChallengeLevelSelection.SetActive(true);
		}
	}

	public override void OnBack()
	{
		// Back is ignored during onboarding.
		if (OnBoarding.instance.onBoardingPlaying)
			return;

		if (Global.isPlayerLevelUp)
		{
			// An open level-up screen takes the back press. The screen itself stays.
			if (MainMenuState.instance.playerLevelUpScreen.activeSelf ||
				MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
				return;
			}
		}

		// One back press closes one popup, in this order. The screen leaves only when none is
		// open.
		if (MainMenuState.instance.notificationPopUp.activeSelf)
		{
			MainMenuState.instance.DisableNotificationPopUp();
		}
		else if (MainMenuState.instance.textPopUp.activeSelf)
		{
			MainMenuState.instance.DisableTextPopUp();
		}
		else if (giftBoxAnimation.activeSelf)
		{
			CloseGiftBox();
		}
		else if (giftBoxHelpPopup.activeSelf)
		{
			CloseGiftboxHelpPopup();
		}
		else
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

			if (Global.isPlayerLevelUp)
			{
				StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
			}
			
			// Undoes the pause from OnEnter and shows the gameplay background again.
			if (backStateID == StateID.InGameState)
			{
				if (FakeBG != null)
				{
					FakeBG.SetActive(true);
				}

				Time.timeScale = 1f;
				// SFX are unmuted only when the SFX setting is on.
				if (Global.isSfxOn)
				{
					SoundManager.instance.MuteAllSFXFromList(false);
				}

			}
			MenuSystem.instance.changeState(backStateID);
		}
	}

	public  void OnEnable()
	{
	}

	private void Update()
	{

		// Escape acts as back unless SwrveManager reports IsIamEnabled.
		if ((Input.GetKeyDown(KeyCode.Escape)) && !SwrveManager.GetInstance().IsIamEnabled)
		{
			OnBack();
		}
	}

	// Runs the quest timer while the time scale is 0 (gameplay, gifts screen)
	void runTimerWhenTimeScaleZero()
	{
		if (Global.shouldActivateQuestForPlayer)
		{

		DateTime timerStartDate = string.IsNullOrEmpty(CustomQuestManager.startQuestTimer) ? DateTime.MinValue : Convert.ToDateTime(CustomQuestManager.startQuestTimer);
		TimeSpan installTime = TimeSpan.FromHours(24);

		preTick = tick;
		if (MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.serverTimeForQuest) && !string.IsNullOrEmpty(CustomQuestManager.startQuestTimer))
		{
			TimeSpan elapsedTime;
			if (!CustomQuestManager.isCheatEnabledForQuest)
			{
			
					elapsedTime = currentServerDateTimeForQuest - timerStartDate;
				
			}
			else
			{
				elapsedTime = currentServerDateTimeForQuest - timerStartDate;
			}
			if (counterForAnalyticsEvent < 5)
			{
				counterForAnalyticsEvent++;
			}
			TimeSpan remaingTime = installTime - elapsedTime;
			// TimeSpan.Hours only covers 0 to 23, so whole days are folded back in. A remainder of
			// 1 day 3 h 5 m shows as 27h:05m:xxs.
			int hour = remaingTime.Hours + (remaingTime.Days * 24);
			int min = remaingTime.Minutes;
			int sec = remaingTime.Seconds;

			// Always two digits per field. For example, 5 h 3 m 9 s becomes "05h:03m:09s".
			string timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hour, min, sec);

			if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
			{
				questTimerText.text = timeRemaining;
				string text;
				if (Global.oldLanguageSelected == "Arabic")
				{
					text = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
				}
				else
				{
					text = Localization.Get("questGiftboxPopupText1");
				}
				// The localized gift box text holds a "$" placeholder, which is replaced with the
				// countdown string.
				text = text.Replace("$", timeRemaining);
				giftBoxTimerText.text = text;
			}

			// Once more than 24 h have passed, every component of the remainder is zero or
			// negative. For example, 24 h 0 m 5 s elapsed gives 0, 0, -5, and this test passes. An
			// exact zero passes as well.
			if (hour <= 0 && min <= 0 && sec <= 0)
			{
				Global.autoEnableQuestPopup = true;
				// The displayed values are clamped to zero, so the label never shows a negative
				// countdown.
				hour = 0;
				min = 0;
				sec = 0;

				timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hour, min, sec);
				if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
				{
					questTimerText.text = timeRemaining;
					string text;
					if (Global.oldLanguageSelected == "Arabic")
					{
						text = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
					}
					else
					{
						text = Localization.Get("questGiftboxPopupText1");
					}
					text = text.Replace("$", timeRemaining);
					giftBoxTimerText.text = text;
				}

				// The quest window is closed before payout. An empty startQuestTimer marks "no
				// window", which lets AssignServerTime or the block below start a new one.
				CustomQuestManager.isQuestEnded = true;
				CustomQuestManager.isQuestStarted = false;
				CustomQuestManager.isQuestCalloutShown = false;
				CustomQuestManager.startQuestTimer = string.Empty;

				// Rotates to the next quest location. At the last index the search restarts from
				// 0. Otherwise it scans forward from the current index for the first entry that is
				// not -1 and differs from the previous index. Example: entries [4, -1, 7, 2] with
				// the index at 1 moves to 2. If nothing qualifies, the index keeps its value.
				int prevSpecificQuestLocation = Global.specificQuestLocationIndex;
				if (Global.specificQuestLocationIndex == CustomQuestManager.specificQuestLocation.Length - 1)
				{
					Global.specificQuestLocationIndex = 0;
				}

				for (int k = Global.specificQuestLocationIndex; k < CustomQuestManager.specificQuestLocation.Length; k++)
				{
					if (CustomQuestManager.specificQuestLocation[k] != -1 && prevSpecificQuestLocation != k)
					{
						Global.specificQuestLocationIndex = k;
						break;
					}
				}

				int fillChestGems = 0, fillChestCoins = 0;

				
				// Pays out every quest that is unlocked but not yet claimed. This relies on
				// currentRunningQuests.Length not exceeding the 3 slots of
				// currentQuestRewardAmount or the length of currentQuest and questUI.
				for (int i = 0; i < CustomQuestManager.currentRunningQuests.Length; i++)
				{
					if (CustomQuestManager.currentQuest[i].isUnlocked && !CustomQuestManager.currentQuest[i].isClaimed)
					{
						// Reward amounts below 10 are treated as gems, and amounts of 10 or more
						// as coins.
						if (currentQuestRewardAmount[i] < 10)
						{
							fillChestGems += currentQuestRewardAmount[i];
						}
						else
						{
							fillChestCoins += currentQuestRewardAmount[i];
						}

						// The quest is marked claimed and locked so the same reward cannot be paid
						// again. Its claim button and bar are cleared.
						CustomQuestManager.currentQuest[i].isClaimed = true;
						CustomQuestManager.currentQuest[i].isUnlocked = false;
						questUI[i].claimButtonObject.SetActive(false);
						questUI[i].achievementProgressBar.fillAmount = 0f;
					}
				}

				// The gift box pays only when its bar is exactly full and it has not already been
				// claimed. It adds 500 coins plus 2 gems, or 1 gem in the low payout bucket, then
				// resets the bar and its buttons.
				if (giftBoxFillAmount.fillAmount == 1f && !Global.isGiftBoxClaimed)
				{
					if (!Global.isLowPayoutQuestBucket)
					{
						fillChestCoins += 500;
						fillChestGems += 2;
					}
					else
					{
						fillChestCoins += 500;
						fillChestGems += 1;
					}
					
					Global.isGiftBoxClaimed = true;
					giftBoxFillAmount.fillAmount = 0;
					giftBoxOpenButton.SetActive(false);
					giftBoxProgressParent.SetActive(true);
					giftBoxAnimation.SetActive(false);
				}

				
				// Currency, XP sync and the popup are applied only when this screen is current.
				// The fill totals here are locals, so in any other state they are dropped once
				// this method returns.
				if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
				{
					GameManager.TC += fillChestCoins;
					GameManager.TG += fillChestGems;
					// Called once on every expiry and a second time below when anything was paid.
					PlayerExperience.IncreaseXPForSourceAndSync();
					if (fillChestCoins > 0 || fillChestGems > 0)
					{
						PlayerExperience.IncreaseXPForSourceAndSync();
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), 
							Localization.Get("questClaimed") + "\n" + Localization.Get("youEarned") + " " + fillChestCoins.ToString() + " " + Localization.Get("coins") + ", " + fillChestGems.ToString() + " " + Localization.Get("gems"));
					}
					fillChestCoins = fillChestGems = 0;
				}
					
				questCompletedToolTip.SetActive(false);
				if (CitySelectionState.instance.questCallout != null)
				{
					CitySelectionState.instance.questCallout.SetActive(true);
				}

				// Saved quest data and the per-slot reward amounts ("currentQuestRewardAmount0"
				// and up) are cleared before new quests load.
				Global.ResetQuestData();

				for (int i = 0; i < CustomQuestManager.currentRunningQuests.Length; i++)
				{
					PlayerPrefs.SetInt("currentQuestRewardAmount" + i, 0);
				}

				// A new 24 h window starts at the current local server clock and tick restarts at
				// 0. When offline, startQuestTimer stays empty and no window starts until
				// AssignServerTime runs online.
				if (MenuSystem.CheckInternetConnection())
				{
					if (CustomQuestManager.isCheatEnabledForQuest)
					{
						tick = 0;
						// Stored as text with DateTime.ToString and read back with
						// Convert.ToDateTime, so both sides use the current culture's date format.
						Global.serverTimeForQuest = currentServerDateTimeForQuest.ToString();
						CustomQuestManager.startQuestTimer = currentServerDateTimeForQuest.ToString();
						timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
					}
					else
					{
						tick = 0;
						Global.serverTimeForQuest = currentServerDateTimeForQuest.ToString();
						CustomQuestManager.startQuestTimer = currentServerDateTimeForQuest.ToString();
						timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
					}
				}

				isQuestTimerRunning = false;
				// counterForAnalyticsEvent counts timer passes up to 5. An expiry found within the
				// first 5 passes is reported as a boot or new-day refresh, and a later one as a
				// runtime refresh. The counter restarts for the next window.
				if (counterForAnalyticsEvent < 5)
				{
					Global.questLoadReason = "bootup_newday_refresh";
				}
				else
				{
					Global.questLoadReason = "runtime_refresh";
				}
				counterForAnalyticsEvent = 0;
				// New quests load only after the old ones are paid, reset and given a fresh start
				// time.
				CustomQuestManager.instance.InitQuest();
				// Records that a new quest set was loaded while time was stopped.
				sendEventNewQuestLoadAtTimeScaleZero = true;
			}
		}
		else if (!MenuSystem.CheckInternetConnection())
		{
			noInternetObject.SetActive(true);
		}
		}
	}

	void DelayInSendEventAtTimeScaleZero()
	{
		if (Global.shouldActivateQuestForPlayer)
		{
		}
	}

	public void SetAchievementUI()
	{
		// Any exception ends the update part-way. Rows after the failing one keep their previous
		// text, state and order, and the grid layout below is skipped.
		try
		{
			for (int i = 0; i < achievementUI.Length; i++)
			{
				// For Arabic, text is shaped with ArabicFixer and left-aligned labels flip to
				// right alignment. Other alignments are left as they are.
				if (Global.oldLanguageSelected == "Arabic")
				{
					achievementUI[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("ach" + (i + 1)), false, false);

					if (achievementUI[i].titleText.alignment == TextAnchor.MiddleLeft)
					{
						achievementUI[i].titleText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					achievementUI[i].titleText.text = Localization.Get("ach" + (i + 1));
				}


				if (Global.oldLanguageSelected == "Arabic")
				{
					achievementUI[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("achDesc" + (i + 1)), false, false);

					if (achievementUI[i].descriptionText.alignment == TextAnchor.MiddleLeft)
					{
						achievementUI[i].descriptionText.alignment = TextAnchor.MiddleRight;
					}
				}
				else
				{
					achievementUI[i].descriptionText.text = Localization.Get("achDesc" + (i + 1));
				}

				
				achievementUI[i].xpText.text = CustomAchievementsManager.customAchievements[i].xp.ToString();
				achievementUI[i].rewardText.text = CustomAchievementsManager.customAchievements[i].coins.ToString();

				// Achievements 55 and 56 take their progress from star totals instead of stored
				// progress. AssignAchivementCity7 runs twice for them, once here for the text and
				// again in place of the bar fill.
				if(i >= 55 && i < 57)
				{
					AssignAchivementCity7(i);
				}
				else
				{
					achievementUI[i].currentProgressText.text = string.Concat(CustomAchievementsManager.customAchievements[i].currentProgress, "/", CustomAchievementsManager.customAchievements[i].targetProgress);
				}

				// Claimed rows move to the end of the grid, and claimable rows move to the front.
				// Rows handled later in the loop win, so among rows of the same kind the higher
				// index ends up outermost.
				if (CustomAchievementsManager.customAchievements[i].isClaimed)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						achievementUI[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
						if (achievementUI[i].statusText.alignment == TextAnchor.MiddleLeft)
						{
							achievementUI[i].statusText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						achievementUI[i].statusText.text = Localization.Get("completed");
					}
					achievementUI[i].tickObject.SetActive(true);
					achievementUI[i].claimInfoObject.SetActive(false);
					achievementUI[i].claimButtonObject.SetActive(false);
					achievementUI[i].achievementUIObject.transform.SetAsLastSibling();
				}
				else
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						achievementUI[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
						if (achievementUI[i].statusText.alignment == TextAnchor.MiddleLeft)
						{
							achievementUI[i].statusText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						achievementUI[i].statusText.text = Localization.Get("reward");
					}
					achievementUI[i].tickObject.SetActive(false);
					achievementUI[i].claimInfoObject.SetActive(true);
					achievementUI[i].claimButtonObject.SetActive(CustomAchievementsManager.customAchievements[i].isUnlocked);
					if(CustomAchievementsManager.customAchievements[i].isUnlocked)
					{
						achievementUI[i].achievementUIObject.transform.SetAsFirstSibling();
					}
				}

				if(i >= 55 && i < 57)
				{
					AssignAchivementCity7(i);
				}
				else
				{
					// targetProgress must be non-zero. Float division by 0 gives Infinity or NaN
					// rather than throwing. Image.fillAmount clamps the result to 0 to 1.
					achievementUI[i].achievementProgressBar.fillAmount = (float)CustomAchievementsManager.customAchievements[i].currentProgress / CustomAchievementsManager.customAchievements[i].targetProgress;
				}
			}

			// Stops at the first claimable row, so each call adds at most 1 to the count. UpdateUI
			// and UpdateUIForCityMap reset it first.
			for (int i = 0; i < achievementUI.Length; i++)
			{
				if (achievementUI[i].claimButtonObject.activeSelf)
				{
					achievementClaimIndicator++;
					if (!claimIndicators[0].activeSelf)
					{
						claimIndicators[0].SetActive(true);
					}
					// The badge's last child holds the Text that shows "!".
					claimIndicators[0].transform.GetChild(claimIndicators[0].transform.childCount - 1).GetComponent<Text>().text = "!";
					break;
				}
			}

			// Resizes the grid to the rows that are shown. Each row is 75.5 units tall, and the
			// grid is shifted up by half a row for every hidden child. Example: 60 children with
			// 58 active gives a height of 4379 and moves y up by 2 × 37.75 = 75.5 from the stored
			// position.
			if (Global.newScreenTab == "AchievementsTab" && !CustomAchievementsManager.instance.claimAchievementClicked)
			{
				int tempIndex = 0;
				float childPosDiv = 75.5f;
				int totalChildCount = achievementGrid.transform.childCount;
				for (int i = 0; i < totalChildCount; i++)
				{
					if (achievementGrid.transform.GetChild(i).gameObject.activeSelf)
					{
						tempIndex++;
					}
				}
				int tempInt = totalChildCount - tempIndex;
				// The ScrollRect is turned off while size and position are set, and turned back on
				// afterwards.
				achievementGrid.transform.parent.parent.GetComponent<ScrollRect>().enabled = false;
				float tempPos = achievementGridPos.y + (tempInt * (childPosDiv / 2));
				float tempSize = (tempIndex) * childPosDiv;
				achievementGrid.sizeDelta = new Vector2(100, tempSize);
				achievementGrid.localPosition = new Vector3(achievementGrid.localPosition.x, tempPos, achievementGrid.localPosition.z);
				achievementGrid.transform.parent.parent.GetComponent<ScrollRect>().enabled = true;

			}
		}
		catch (Exception)
		{

		}
	}

	/// <summary>
	/// Star-based progress for achievements 55 and 56. While an achievement is locked it shows the
	/// stars counted now. Once unlocked it shows the full target.
	/// </summary>
	void AssignAchivementCity7(int id)
	{
		int stars = 0;
		switch(id)
		{
		case 55:
		{
			if(!CustomAchievementsManager.customAchievements[id].isUnlocked)
			{
				stars = CustomAchievementsManager.instance.CalculateStarsPerCity(5);
			}
			else
			{
				stars = CustomAchievementsManager.customAchievements[id].targetProgress;
			}

			// For 55 only, the shown progress is capped at the target and written back into the
			// achievement data. The bar still uses the raw star count, and fillAmount clamps it to
			// 1.
			if(stars >= CustomAchievementsManager.customAchievements[id].targetProgress)
			{
				CustomAchievementsManager.customAchievements[id].currentProgress = CustomAchievementsManager.customAchievements[id].targetProgress;
			}
			else
			{
				CustomAchievementsManager.customAchievements[id].currentProgress = stars;
			}

			achievementUI[id].currentProgressText.text = string.Concat(CustomAchievementsManager.customAchievements[id].currentProgress, "/", CustomAchievementsManager.customAchievements[id].targetProgress);
			achievementUI[id].achievementProgressBar.fillAmount = (float)stars / CustomAchievementsManager.customAchievements[id].targetProgress;
		}
			break;
		case 56:
		{
			if(!CustomAchievementsManager.customAchievements[id].isUnlocked)
			{
				stars = CustomAchievementsManager.instance.CalculateStarsPerCity(-1);
			}
			else
			{
				stars = CustomAchievementsManager.customAchievements[id].targetProgress;
			}


			// For 56 the raw star count is shown and is not stored, so the text can read above the
			// target.
			achievementUI[id].currentProgressText.text = string.Concat(stars, "/", CustomAchievementsManager.customAchievements[id].targetProgress);
			achievementUI[id].achievementProgressBar.fillAmount = (float)stars / CustomAchievementsManager.customAchievements[id].targetProgress;
		}
			break;
		}
	}

	/// <summary>
	/// missionUISetIndex picks both the mission list and the localization keys, as
	/// "city{index+1}mission{n}". Every loop is bounded by the list for Global.cityID, so callers
	/// pass Global.cityID, and missionUIItems must hold at least that many rows. An index outside 0
	/// to 16 matches no case and leaves every row hidden.
	/// </summary>
	public void SetMissionsUI(MissionsUIItems[] missionUIItems, int missionUISetIndex)
	{
		if (DailyQuestUIHandler.Instance)
		{
			DailyQuestUIHandler.Instance.EnableMissions();
		}
		// All rows are hidden first, so rows beyond the current city's list stay hidden.
		for (int i = 0; i < missionUI[0].missionUIItems.Length; i++)
		{
			/*To set all mission to default. Set all inactive.*/
			missionUI[0].missionUIItems[i].missionUIObject.SetActive(false);
		}

		// All cases are the same except for the city number in the localization key.
		switch (missionUISetIndex)
		{
			case 0:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city1mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city1mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city1missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city1missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
		
			case 1:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city2mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city2mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city2missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city2missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
		
			case 2:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city3mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city3mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city3missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city3missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
		
			case 3:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city4mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city4mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city4missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city4missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 4:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city5mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city5mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city5missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city5missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 5:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city6mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city6mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city6missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city6missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 6:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city7mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city7mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city7missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city7missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 7:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city8mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city8mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city8missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city8missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 8:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city9mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city9mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city9missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city9missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 9:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city10mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city10mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city10missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city10missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 10:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city11mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city11mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city11missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city11missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 11:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city12mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city12mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city12missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city12missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 12:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city13mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city13mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city13missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city13missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 13:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city14mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city14mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city14missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city14missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 14:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city15mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city15mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city15missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city15missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 15:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city16mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city16mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city16missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city16missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
			case 16:
				for (int i = 0; i < NewMissionManager._newMissionLIst[Global.cityID].Length; i++)
				{
					missionUIItems[i].missionUIObject.SetActive(true);

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].titleText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city17mission" + (i + 1)), false, false);
						if (missionUIItems[i].titleText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].titleText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].titleText.text = Localization.Get("city17mission" + (i + 1));
					}

					if (Global.oldLanguageSelected == "Arabic")
					{
						missionUIItems[i].descriptionText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("city17missionDesc" + (i + 1)), false, false);
						if (missionUIItems[i].descriptionText.alignment == TextAnchor.MiddleLeft)
						{
							missionUIItems[i].descriptionText.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						missionUIItems[i].descriptionText.text = Localization.Get("city17missionDesc" + (i + 1));
					}

					missionUIItems[i].xpText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].xp.ToString();
					missionUIItems[i].rewardText.text = NewMissionManager._newMissionLIst[missionUISetIndex][i].coins.ToString();

					missionUIItems[i].currentProgressText.text = string.Concat(NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress, "/", NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress);

					if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isClaimed)
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("completed"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("completed");
						}
						missionUIItems[i].tickObject.SetActive(true);
						missionUIItems[i].claimInfoObject.SetActive(false);
						missionUIItems[i].claimButtonObject.SetActive(false);
						missionUIItems[i].missionUIObject.transform.SetAsLastSibling();
					}
					else
					{
						if (Global.oldLanguageSelected == "Arabic")
						{
							missionUIItems[i].statusText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reward"), false, false);
							if (missionUIItems[i].statusText.alignment == TextAnchor.MiddleLeft)
							{
								missionUIItems[i].statusText.alignment = TextAnchor.MiddleRight;
							}
						}
						else
						{
							missionUIItems[i].statusText.text = Localization.Get("reward");
						}
						missionUIItems[i].tickObject.SetActive(false);
						missionUIItems[i].claimInfoObject.SetActive(true);
						missionUIItems[i].claimButtonObject.SetActive(NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked);
						if (NewMissionManager._newMissionLIst[missionUISetIndex][i].isUnlocked)
						{
							missionUIItems[i].missionUIObject.transform.SetAsFirstSibling();
						}
					}

					missionUIItems[i].achievementProgressBar.fillAmount = (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].currentProgress / (float)NewMissionManager._newMissionLIst[missionUISetIndex][i].targetProgress;
				}
				break;
		}
		/*For setting the claim-rewards store indication.*/
		for (int i = 0; i < missionUIItems.Length; i++)
		{
			if (missionUIItems[i].claimButtonObject.activeSelf)
			{
				missionClaimIndicator++;
				if (!claimIndicators[1].activeSelf)
				{
					claimIndicators[1].SetActive(true);
				}
				claimIndicators[1].transform.GetChild(claimIndicators[1].transform.childCount - 1).GetComponent<Text>().text = "!";
				claimIndicators[2].transform.GetChild(claimIndicators[2].transform.childCount - 1).GetComponent<Text>().text = "!";
				break;
			}
		}

		// Same layout rules as the achievement grid, skipped right after a mission reward claim.
		if (Global.newScreenTab == "MissionsTab" && !NewMissionManager.Instance.claimMissionRewardClicked)
		{
			int tempIndex = 0;
			float childPosDiv = 75.5f;
			int totalChildCount = missionGrid.transform.childCount;
			for (int i = 0; i < totalChildCount; i++)
			{
				if (missionGrid.transform.GetChild(i).gameObject.activeSelf)
				{
					tempIndex++;
				}
			}
			int tempInt = totalChildCount - tempIndex;
			missionGrid.transform.parent.parent.GetComponent<ScrollRect>().enabled = false;
			float tempPos = missionGridPos.y + (tempInt * (childPosDiv / 2));
			float tempSize = (tempIndex) * childPosDiv;
			missionGrid.sizeDelta = new Vector2(100, tempSize);
			missionGrid.localPosition = new Vector3(missionGrid.localPosition.x, tempPos, missionGrid.localPosition.z);
			missionGrid.transform.parent.parent.GetComponent<ScrollRect>().enabled = true;

		}
	}

	public void UpdateUI()
	{
		// The claim counters are reset before the Set methods below raise them, so each call
		// reflects current state only.
		achievementClaimIndicator = missionClaimIndicator = questClaimIndicator = 0;

		// Mission progress is refreshed before the rows are drawn from it.
		MissionSystemManager.instance.CheckMissions();

		if (missionUI.Length > 0)
		{
			// Mission rows are built only outside MainMenu (see Awake), so they are drawn only
			// there.
			if(!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Contains ("MainMenu"))
				{
					SetMissionsUI(missionUI[0].missionUIItems, Global.cityID);
				}
		}
			
		if (DailyQuestUIHandler.Instance)
		{
			DailyQuestUIHandler.Instance.UpdateAchievementsUI();
		}


		// Only achievements that are not yet unlocked are re-checked.
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			if (!CustomAchievementsManager.customAchievements[i].isUnlocked)
			{
				CustomAchievementsManager.instance.CheckAchievements((CustomAchievementsIDs)i);
			}
		}


		SetAchievementUI();

		if (Global.shouldActivateQuestForPlayer)
		{
			SetQuestUI();
			// Quest data is saved after the quest UI has been updated.
			Global.SaveQuestData();
		}
		/*For setting the claim-rewards store indication.*/
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		{
			buttonIndicator = achievementClaimIndicator + questClaimIndicator;
			if (buttonIndicator == 0)
			{
				claimIndicators[3].SetActive(false);
			}
			else
			{
				claimIndicators[3].SetActive(true);
				claimIndicators[3].transform.GetChild(claimIndicators[3].transform.childCount - 1).GetComponent<Text>().text = "!";
			}
		}
		else if (MenuSystem.instance.CurrentStateID != StateID.AchievementState && claimIndicators.Length > 3)
		{
			if (SceneManager.GetActiveScene().name != "MainMenu")
			{
				buttonIndicator = achievementClaimIndicator + missionClaimIndicator + questClaimIndicator;
				for (int i = 3; i < claimIndicators.Length; i++)
				{
					if (buttonIndicator == 0)
					{
						claimIndicators[i].SetActive(false);
					}
					else
					{
						claimIndicators[i].SetActive(true);
						claimIndicators[i].transform.GetChild(claimIndicators[i].transform.childCount - 1).GetComponent<Text>().text = "!";
					}
				}

			}
		}

		if (achievementClaimIndicator == 0)
		{
			claimIndicators[0].SetActive(false);
		}
		else
		{
			claimIndicators[0].SetActive(true);
		}

		if (missionClaimIndicator == 0)
		{
			claimIndicators[1].SetActive(false);
			claimIndicators[2].SetActive(false);
		}
		else
		{
			claimIndicators[1].SetActive(true);
			claimIndicators[2].SetActive(true);
		}

		// claimIndicators needs at least 10 entries, because index 9 follows the quest claim count
		// alone.
		if (questClaimIndicator == 0)
		{
			claimIndicators[9].SetActive(false);
		}
		else
		{
			claimIndicators[9].SetActive(true);
		}
	}

	/// <summary>
	/// Lighter refresh for the city map. Missions are neither reset nor drawn, quests follow
	/// isEligibleForQuest instead of shouldActivateQuestForPlayer, and quest data is not saved.
	/// </summary>
	public void UpdateUIForCityMap()
	{
		achievementClaimIndicator = questClaimIndicator = 0;

		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			if (!CustomAchievementsManager.customAchievements[i].isUnlocked)
			{
				CustomAchievementsManager.instance.CheckAchievements((CustomAchievementsIDs)i);
			}
		}

		SetAchievementUI();

		if (CustomQuestManager.isEligibleForQuest)
		{
			SetQuestUI();
		}

		/*For setting the claim-rewards store indication.*/
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		{
			buttonIndicator = achievementClaimIndicator + questClaimIndicator;
			if (buttonIndicator == 0)
			{
				claimIndicators[3].SetActive(false);
			}
			else
			{
				claimIndicators[3].SetActive(true);
				claimIndicators[3].transform.GetChild(claimIndicators[3].transform.childCount - 1).GetComponent<Text>().text = "!";
			}
		}
	}
		
	/// <summary>
	/// categories, enableButtons and disableButtons are indexed together and must be at least as
	/// long as categories. The analytics event is sent on every call.
	/// </summary>
	public void SelectCategory(int index)
	{
		if (OnBoarding.instance.onBoardingPlaying && !Global.isMissionOnBoardingDone)
		{
			if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg1)
			{
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg1);
			}
		}

		// Only the quest tab resets the grid scroll positions.
		if (index == 0)
		{
			ResetScrollPosition();
		}
		for (int i = 0; i < categories.Length; i++)
		{
			if (i == index)
			{
				categories[i].SetActive(true);
				enableButtons[i].SetActive(true);
				disableButtons[i].SetActive(false);
			}
			else
			{
				categories[i].SetActive(false);
				enableButtons[i].SetActive(false);
				disableButtons[i].SetActive(true);
			}
		}
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.missions_and_achievements_shown);
	}

	public void OnClickAchievementCategoryType(int buttonIndex)
	{
		if (Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying
			&& MainMenuState.instance.playerLevelUpScreen.activeSelf)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		switch (buttonIndex)
		{

		// Each tab clears the other tab's claim-clicked flag, so that grid's layout pass runs on
		// the next UpdateUI.
		case 1:
			Global.newScreenTab = "AchievementsTab";
			NewMissionManager.Instance.claimMissionRewardClicked = false;
			break;
		case 2:
			// The missions tab is blocked during achievement onboarding, after the tap sound has
			// already played.
			if (Global.m_bIsAchievementOnBoarding)
				return;
			CustomAchievementsManager.instance.claimAchievementClicked = false;
			if ((OnBoarding.instance.onBoardingPlaying && !Global.isMissionOnBoardingDone) && (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg2))
			{
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg2);
				OnBoarding.instance.onBoardingPlaying = false;
				Global.isMissionOnBoardingDone = true;
			}
			else if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg2 &&
				OnBoarding.instance.inGameOnBoardingObjs[68].activeSelf)
			{
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg2);
				OnBoarding.instance.onBoardingPlaying = false;
			}
			Global.newScreenTab = "MissionsTab";
			break;

		case 0:
			Global.newScreenTab = "QuestsTab";
			break;

		}
		
		// newScreenTab is set above before UpdateUI, so the layout pass runs for the chosen tab.
		UpdateUI();
		SelectCategory(buttonIndex);
	}

	/// <summary>
	/// Unlike OnBack, this clears any open popups directly and then leaves in the same tap. It does
	/// not restore FakeBG.
	/// </summary>
	public void OnClickCloseButton()
	{
		if (OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}

		if (Global.isPlayerLevelUp && MainMenuState.instance.playerLevelUpScreen.activeSelf)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
		{
			MainMenuState.instance.notificationPopUp.SetActive(false);
			MainMenuState.instance.notificationText.text = string.Empty;
			MainMenuState.instance.notificationTitleText.text = string.Empty;
		}

		if (MainMenuState.instance.textPopUp.activeInHierarchy)
		{
			MainMenuState.instance.textPopUp.SetActive(false);
			MainMenuState.instance.popupText.text = string.Empty;
		}

		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

		if (backStateID == StateID.InGameState)
		{
			Time.timeScale = 1f;
			if (Global.isSfxOn)
			{
				SoundManager.instance.MuteAllSFXFromList(false);
			}

		}

		MenuSystem.instance.changeState(backStateID);

		// The level-up screen is queued after the state change.
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	/// <summary>
	/// Restores the grid positions captured in Awake.
	/// </summary>
	private  void ResetScrollPosition()
	{
		achievementGrid.localPosition = achievementGridPos;
		missionGrid.localPosition = missionGridPos;
	}

	/// <summary>
	/// One row per quest of today's set: what it asks, its progress and bar. A quest done and not
	/// yet paid shows its claim button (paid when the window ends), and the gift box fills with
	/// the quests done.
	/// </summary>
	public void SetQuestUI()
	{
		int done = 0;
		for (int i = 0; i < questUI.Length && i < DailyQuestManager.currentQuests.Count; i++)
		{
			DailyQuest quest = DailyQuestManager.currentQuests[i];
			questUI[i].descriptionText.text = Localization.ReplaceLocalize("quest" + quest.type + quest.subType, "$", quest.target.ToString());
			questUI[i].currentProgressText.text = string.Concat(quest.progress, "/", quest.target);
			questUI[i].achievementProgressBar.fillAmount = (float)quest.progress / quest.target;
			bool toBePaid = CustomQuestManager.currentQuest[i].isUnlocked && !CustomQuestManager.currentQuest[i].isClaimed;
			questUI[i].claimButtonObject.SetActive(toBePaid);
			if (toBePaid)
			{
				questClaimIndicator++;
				done++;
			}
		}
		giftBoxFillAmount.fillAmount = (float)done / questUI.Length;
	}

	public void CloseGiftBox()
	{
	}

	IEnumerator SetCurrentServerTimeForQuest()
	{
		// Counting starts only after two things: a server time string is stored, and
		// waitForInitialization has been raised to true.
		yield return new WaitUntil(() => (!string.IsNullOrEmpty(Global.serverTimeForQuest)));
		yield return new WaitUntil(() =>
		{
			bool check = true;
			return (waitForInitialization == check);
		});

		// waitForInitialization goes back to false at once, so the flag works as a one-shot
		// signal. Another start has to raise it again.
		isRunningForTimer = true;
		waitForInitialization = false;

		// Starts the countdown only when none is running and a quest has started, so two
		// StartQuestTimer loops do not run side by side. StartQuestTimer clears
		// isQuestTimerRunning when a window expires.
		if(!isQuestTimerRunning && CustomQuestManager.isQuestStarted)
		{
			StartCoroutine(StartQuestTimer());
		}

		// This loop never ends on its own. It keeps running for as long as this component's
		// coroutines are alive, and every quest countdown reads the clock it drives.
		while (true)
		{
			// The local server clock moves one second per pass. WaitForSeconds runs on scaled
			// time, so while Time.timeScale is 0 (as set in OnEnter when opened from gameplay)
			// both tick and currentServerDateTimeForQuest stop advancing.
			tick++;
			currentServerDateTimeForQuest = currentServerDateTimeForQuest.AddSeconds(1);
			yield return new WaitForSeconds(1f); 
		}
	}

	public void RefreshQuest()
	{
	}

	/// <summary>
	/// Starts a quest window only when online and none is stored. Both the server time and the
	/// start time are set to the local clock, so elapsed time begins at 0.
	/// </summary>
	public void AssignServerTime()
	{
		if (MenuSystem.CheckInternetConnection() && string.IsNullOrEmpty(CustomQuestManager.startQuestTimer))
		{
			
			if (CustomQuestManager.isCheatEnabledForQuest)
			{
				Global.serverTimeForQuest = currentServerDateTimeForQuest.ToString();
				CustomQuestManager.startQuestTimer = currentServerDateTimeForQuest.ToString();
			}
			else
			{
				Global.serverTimeForQuest = currentServerDateTimeForQuest.ToString();
				CustomQuestManager.startQuestTimer = currentServerDateTimeForQuest.ToString();
			}
		}
	}

	public void  RestartTimer()
	{
	}

	/// <summary>
	/// Refreshes the countdown labels only. Expiry, payout and loading new quests are handled by
	/// StartQuestTimer and runTimerWhenTimeScaleZero.
	/// </summary>
	public void UpdateTimer()
	{
		DateTime timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
		TimeSpan installTime = TimeSpan.FromHours(24);
		TimeSpan elapsedTime;
		if (!CustomQuestManager.isCheatEnabledForQuest)
		{
			elapsedTime = currentServerDateTimeForQuest - timerStartDate;
		}
		else
		{
			elapsedTime = currentServerDateTimeForQuest - timerStartDate;
		}

		TimeSpan remaingTime = installTime - elapsedTime;
		int hour = remaingTime.Hours + (remaingTime.Days * 24);
		int min = remaingTime.Minutes;
		int sec = remaingTime.Seconds;

		string timeRemaing = string.Format("{0:00}h:{1:00}m:{2:00}s", hour, min, sec);
		if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
		{
			questTimerText.text = timeRemaing;
			string text;
			if(Global.oldLanguageSelected == "Arabic")
			{
				text = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
			}
			else
			{
				text = Localization.Get("questGiftboxPopupText1");
			}
			text = text.Replace("$", timeRemaing);
			giftBoxTimerText.text =  text;
		}
	}

	public IEnumerator StartQuestTimer()
	{
		// Runs only while quests are active for the player and the game is not paused. Otherwise
		// the coroutine ends at once and isQuestTimerRunning stays unchanged.
		if(Global.shouldActivateQuestForPlayer && Time.timeScale != 0f)
		{
		isQuestTimerRunning = true;

		// Each pass rechecks the window and then waits one scaled second. The loop ends when a
		// quest is no longer started or when the window expires below.
		while (CustomQuestManager.isQuestStarted)
		{
			// All three are needed to measure the window. When online but either string is empty,
			// the pass does nothing and waits.
			if (MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.serverTimeForQuest) && !string.IsNullOrEmpty(CustomQuestManager.startQuestTimer))
			{
				DateTime timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
				TimeSpan installTime = TimeSpan.FromHours(24);

				if (counterForAnalyticsEvent < 5)
				{
					counterForAnalyticsEvent++;
				}
				TimeSpan elapsedTime;
				if (!CustomQuestManager.isCheatEnabledForQuest)
				{
					elapsedTime = currentServerDateTimeForQuest - timerStartDate;
				}
				else
				{
					elapsedTime = currentServerDateTimeForQuest - timerStartDate;
				}
				TimeSpan remaingTime = installTime - elapsedTime;
				int hour = remaingTime.Hours + (remaingTime.Days * 24);
				int min = remaingTime.Minutes;
				int sec = remaingTime.Seconds;

				string timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hour, min, sec);
				if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
				{
					questTimerText.text = timeRemaining;
					string text;
					if(Global.oldLanguageSelected == "Arabic")
					{
						text = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
					}
					else
					{
						text = Localization.Get("questGiftboxPopupText1");
					}
					text = text.Replace("$", timeRemaining);
					giftBoxTimerText.text =  text;
				}

				if (hour <= 0 && min <= 0 && sec <= 0)
				{
					Global.autoEnableQuestPopup = true;
					hour = 0;
					min = 0;
					sec = 0;

					timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hour, min, sec);
					if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
					{
						questTimerText.text = timeRemaining;
						string text;
						if(Global.oldLanguageSelected == "Arabic")
						{
							text = ArabicSupport.ArabicFixer.Fix(Localization.Get("questGiftboxPopupText1"));
						}
						else
						{
							text = Localization.Get("questGiftboxPopupText1");
						}
						text = text.Replace("$", timeRemaining);
						giftBoxTimerText.text =  text;
					}

					// Loading Indicator
					loadingObject.SetActive(true);

					CustomQuestManager.isQuestEnded = true;
					CustomQuestManager.isQuestStarted = false;
					CustomQuestManager.isQuestCalloutShown = false;
					CustomQuestManager.startQuestTimer = string.Empty;

					int prevSpecificQuestLocation = Global.specificQuestLocationIndex;
					if (Global.specificQuestLocationIndex == CustomQuestManager.specificQuestLocation.Length - 1)
					{
						Global.specificQuestLocationIndex = 0;
					}

					for (int k = Global.specificQuestLocationIndex; k < CustomQuestManager.specificQuestLocation.Length; k++)
					{
						if (CustomQuestManager.specificQuestLocation[k] != -1 && prevSpecificQuestLocation != k)
						{
							Global.specificQuestLocationIndex = k;
							break;
						}
					}

					// Same payout rules as runTimerWhenTimeScaleZero, except coins and gems are
					// static fields rather than locals.
					for (int i = 0; i < CustomQuestManager.currentRunningQuests.Length; i++)
					{
						if (CustomQuestManager.currentQuest[i].isUnlocked && !CustomQuestManager.currentQuest[i].isClaimed)
						{
							if (currentQuestRewardAmount[i] < 10)
							{
								gems += currentQuestRewardAmount[i];
							}
							else
							{
								coins += currentQuestRewardAmount[i];
							}

							CustomQuestManager.currentQuest[i].isClaimed = true;
							CustomQuestManager.currentQuest[i].isUnlocked = false;
							questUI[i].claimButtonObject.SetActive(false);
							questUI[i].achievementProgressBar.fillAmount = 0f;
						}
					}

					if (giftBoxFillAmount.fillAmount == 1f && !Global.isGiftBoxClaimed)
					{
						if (!Global.isLowPayoutQuestBucket)
						{
							coins += 500;
							gems += 2;
						}
						else
						{
							coins += 500;
							gems += 1;
						}
						Global.isGiftBoxClaimed = true;
						giftBoxFillAmount.fillAmount = 0;
						giftBoxOpenButton.SetActive(false);
						giftBoxProgressParent.SetActive(true);
						giftBoxAnimation.SetActive(false);
					}

					// coins and gems are reset only when this screen is current. In any other
					// state they stay pending and are added at the next expiry that happens while
					// it is current.
					if (MenuSystem.instance.CurrentStateID == StateID.AchievementState)
					{
						GameManager.TC += coins;
						GameManager.TG += gems;
						PlayerExperience.IncreaseXPForSourceAndSync();
						if (coins > 0 || gems > 0)
						{
							PlayerExperience.IncreaseXPForSourceAndSync();
							MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), 
								Localization.Get("questClaimed") + "\n" + Localization.Get("youEarned") + " " + coins.ToString() + " " + Localization.Get("coins") + ", " + gems.ToString() + " " + Localization.Get("gems"));
						}
						coins = gems = 0;
					}

					questCompletedToolTip.SetActive(false);
					if (CitySelectionState.instance.questCallout != null)
					{
						CitySelectionState.instance.questCallout.SetActive(true);
					}

					Global.ResetQuestData();

					for (int i = 0; i < CustomQuestManager.currentRunningQuests.Length; i++)
					{
						PlayerPrefs.SetInt("currentQuestRewardAmount" + i, 0);
					}

					if (MenuSystem.CheckInternetConnection())
					{
						if (CustomQuestManager.isCheatEnabledForQuest)
						{
							tick = 0;
							Global.serverTimeForQuest = currentServerDateTimeForQuest.ToString();
							CustomQuestManager.startQuestTimer = currentServerDateTimeForQuest.ToString();
							timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
						}
						else
						{
							tick = 0;
							Global.serverTimeForQuest = currentServerDateTimeForQuest.ToString();
							CustomQuestManager.startQuestTimer = currentServerDateTimeForQuest.ToString();
							timerStartDate = Convert.ToDateTime(CustomQuestManager.startQuestTimer);
						}
					}

					// Cleared before InitQuest so SetCurrentServerTimeForQuest or another caller
					// can start a fresh countdown for the new window.
					isQuestTimerRunning = false;
					if (counterForAnalyticsEvent < 5)
					{
						Global.questLoadReason = "bootup_newday_refresh";
					}
					else
					{
						Global.questLoadReason = "runtime_refresh";
					}
					counterForAnalyticsEvent = 0;
					CustomQuestManager.instance.InitQuest();
					// Waits 2 seconds after loading, then leaves the loop. This run of the timer
					// ends here, and a new window needs a new StartQuestTimer.
					yield return new WaitForSeconds(2f);
					break;
				}
			}
			else if (!MenuSystem.CheckInternetConnection())
			{
				// The countdown does not move while offline. The flag is only shown here and not
				// hidden again.
				noInternetObject.SetActive(true);
			}
			yield return new WaitForSeconds(1f);
		}
	}
	}

	public void OpenGiftboxHelpPopup()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		giftBoxHelpPopup.SetActive(true);
	}

	public void CloseGiftboxHelpPopup ()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		giftBoxHelpPopup.SetActive(false);
	}
}
