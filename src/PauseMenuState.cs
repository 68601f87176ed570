using UnityEngine;
using System;
using System.Collections;
using MiniJSON;
using DG.Tweening;
using Facebook.Unity;

public class PauseMenuState : MenuState
{
	public GameObject pauseMenu;
	public static bool isGamePause = false;

	bool isMenuButtonClicked = false;
	Coroutine dailyQuestCoroutine;
	void Awake ()
	{
		// Update handles the back key, so it runs only between OnEnter and OnExit.
		enabled = false;
		stateID = StateID.PauseMenuState;
	}

	public override void OnEnter ()
	{
		// Subscribed on each enter and removed in OnExit and OnDestroy, so at most one handler is
		// attached per visit.
		DailyQuestManager.showQuestUIOnRefresh += ShowQuestUIOnRefresh;
		if (DailyQuestManager.isShowDailyQuestUIOnRefresh && MenuSystem .CheckInternetConnection() == true)
        {
            // Keeps at most one delayed quest popup pending.
            if(dailyQuestCoroutine!=null)
            {
                //stop existing coroutine
                StopCoroutine(dailyQuestCoroutine);
                dailyQuestCoroutine = null;
            }

            dailyQuestCoroutine = StartCoroutine(ShowDailyQuestUIOnStart());
        }
		
        enabled = true;
		Global.isGamePlayState = true;
		// Freezes scaled time, and with it gameplay. Resume and quit put it back to 1.
		Time.timeScale = 0f;
		pauseMenu.transform.parent.gameObject.SetActive (true);
		pauseMenu.SetActive (true);
		isGamePause = true;
		SoundManager.instance.MuteAllSFXFromList (true);

		CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive (true);
		CitySelectionState.instance.menuHUD.SetActive (true);

		//Disable collectable UI in Pause Menu
		if (GenerateCollectableCoins.instance.parentObj != null && GenerateCollectableCoins.instance.parentObj.childCount > 0) {
			// Hidden only when coins have been spawned under the parent.
			GenerateCollectableCoins.instance.parentObj.gameObject.SetActive (false);
		}
		if (MenuSystem.instance && Global.isAchievementOnBoardingDone && Global.isMissionOnBoardingDone)
        {
            MenuSystem.instance.gameObject.GetComponent<LevelSelection>().dailyQuestSystemScreen.SetActive(true);
            // Raised to 75 while paused. OnExit and settings put it back to 55.
            MenuSystem.instance.gameObject.GetComponent<LevelSelection>().dailyQuestSystemScreen.GetComponent<Canvas>().sortingOrder = 75;
            if (!Global.isAchievementOnBoardingDone && CustomAchievementsManager.customAchievements[0].isUnlocked)
            {
                OnBoarding.instance.onBoardingPlaying = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.achievementTapOnMissionBtn);
            }
            else if (!Global.isMissionOnBoardingDone && Global.showOnBoardingForMissions && Global.isLetsStartCookingOnBoardingDone)
            {
                OnBoarding.instance.onBoardingPlaying = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg1);
            }
            else if (DailyQuestUIHandler.Instance)
            {
                DailyQuestUIHandler.Instance.ShowOnBoardingForDailyQuest();
            }
        }
	}
	public override void OnExit ()
	{
		DailyQuestManager.showQuestUIOnRefresh -= ShowQuestUIOnRefresh;
		if (dailyQuestCoroutine != null)
		{
			StopCoroutine(dailyQuestCoroutine);
			dailyQuestCoroutine = null;
		}

		enabled = false;
		Global.isGamePlayState = false;
		pauseMenu.transform.parent.gameObject.SetActive (false);
		pauseMenu.SetActive (false);

		// Resets the animator so the next pause starts from its initial pose.
		pauseMenu.GetComponent<Animator>().Rebind();

		// Settings leaves isGamePause true, so SFX stay muted while settings is open. Resume
		// clears the flag before it changes state, so that only that exit unmutes, and only if SFX
		// are on.
		if (Global.isSfxOn && !isGamePause) {
			SoundManager.instance.MuteAllSFXFromList (false);
		}
        if (MenuSystem.instance)
        {
            MenuSystem.instance.gameObject.GetComponent<LevelSelection>().dailyQuestSystemScreen.SetActive(false);
            MenuSystem.instance.gameObject.GetComponent<LevelSelection>().dailyQuestSystemScreen.GetComponent<Canvas>().sortingOrder = 55;
        }
	}

	public override void OnBack ()
	{
		//Return if Menu button i.e restart button clicked once else multiple clicks will trigger player currency deduct trigger
		if( isMenuButtonClicked ||
			(DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isInputEnabled) || DailyQuestUIHandler.isDailyQuestAnimationPlaying 
			|| (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID.ToString().Contains("dailyQuest")))
			return;
        
        // Popups are closed one per back press. These three return at once. The level-up screen
        // does not return, so the same press also goes on to the settings, quest or resume checks.
        if (MainMenuState.instance.notificationPopUp.activeSelf)
        {
            MainMenuState.instance.DisableNotificationPopUp();
            return;
        }
        else if( MainMenuState.instance.multipleDeviceOnlinePopUp.activeSelf)
		{
			MainMenuState.instance.OnClickRefresh ();
			return;
		}
		else if(MenuSystem.instance.fbLogoutPopUp.activeSelf)
		{
			FacebookManager.instance.OnClickCancelFBLogout ();
			return;
		} 
		else if(Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf ||MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			MainMenuState.instance.DisableLevelUpScreen();
		}
		if (MenuSystem.instance.GetComponent<SettingScript>().enabled)
        {
            // The language popup sits over settings, so it closes before settings does.
            if (MenuSystem.instance.GetComponent<SettingScript>().languageSelectPopup.activeSelf)
            {
                MenuSystem.instance.GetComponent<SettingScript>().OnCloseLanguageSelectionPopUp();
            }
            else
            {
                GetComponent<SettingScript>().OnSettingsBack();
            }
        }

        else if(MenuSystem.instance.GetComponent<LevelSelection>().dailyQuestSystemScreen != null && MenuSystem.instance.GetComponent<LevelSelection>().dailyQuestSystemScreen.activeInHierarchy && DailyQuestUIHandler.Instance.go_UnClaimedQuestUI.activeInHierarchy)
		{
			DailyQuestUIHandler.Instance.CloseUnlockedQuestUI ();
			return;
		}

		else if (MenuSystem.instance.GetComponent<LevelSelection>().dailyQuestSystemScreen != null && MenuSystem.instance.GetComponent<LevelSelection>().dailyQuestSystemScreen.activeInHierarchy && DailyQuestUIHandler.Instance.isUIActive) 
		{
			DailyQuestUIHandler.Instance.OnBack ();
		}
		else
		{
			// Both must be reset before changeState, so that OnExit sees isGamePause false and
			// unmutes SFX.
			Time.timeScale = 1f;
			isGamePause = false;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			MenuSystem.instance.changeState (StateID.InGameState,false);
		}
    }

	void Update ()
	{
		// Escape is also the Android back key. Back is ignored while a sync, loading or reset
		// popup or a Swrve in-app message is showing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (MenuSystem.instance.dataSyncInProgressPopUp.activeSelf) {
				
				return;
			}
			if (MenuSystem.instance.loadingScreen.activeSelf) {
				return;
			}
			if (MenuSystem.instance.resetSyncPopUp.activeSelf) {
				return;
			}
			if (SwrveManager.GetInstance ().IsIamEnabled) {
				return;
			}
			OnBack ();
		}
	}
	/// <summary>
	/// 0 is resume, 1 is restart, 2 is settings, 3 is quit and 4 is a tap on the dimmer. Any other
	/// value does nothing.
	/// </summary>
	public void OnClickPauseScreenEvents(int buttonIndex)
	{
		//Return if Menu button i.e restart button clicked once else multiple clicks will trigger player currency deduct trigger
		if (isMenuButtonClicked)
			return;

		switch (buttonIndex) {
		case 0:	//On Resume
				OnBack ();
				// Cities 6 and 15 restart their ambient sound after resume.
				if(Global.cityID == 6)
					SoundManager.instance.PlayBGSound (SoundState.SFX_BBQ_BG);
			    else if (Global.cityID == 15)
				        SoundManager.instance.PlaySFX (SoundState.SFX_BROTHPOT_HEATING);
				break;
		case 4: //Exit Pause Menu on Dimmer Click
                OnBack ();
				break;

		case 1:	//On Restart
                if (OnBoarding.instance.onBoardingPlaying)
                {
                    OnBoarding.instance.HideInGameOnBoarding(OnBoarding.instance.currentBoardingID);
                    OnBoarding.instance.onBoardingPlaying = false;
                }
                isGamePause = false;
				pauseMenu.transform.parent.gameObject.SetActive (false);
				pauseMenu.SetActive (false);
				// Set before Retry, so that any tap made during or after it returns early.
				isMenuButtonClicked = true;
				MenuSystem.instance.GetComponent <LevelResultState>().Retry ();
				AnalyticsManager.instance.SendAnalyticsEvent( AnalyticsManager.AnalyticsEventName.swrve_Level_Abandoned);
				break;
		case 2:	//On Settings
				// isGamePause is left true here, so SFX stay muted under settings.
				pauseMenu.transform.parent.gameObject.SetActive (false);
				pauseMenu.SetActive (false);
				SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
				MenuSystem.instance.GetComponent<SettingScript>().enabled = true;
                if (MenuSystem.instance)
                {
                    MenuSystem.instance.gameObject.GetComponent<LevelSelection>().dailyQuestSystemScreen.SetActive(false);
                    MenuSystem.instance.gameObject.GetComponent<LevelSelection>().dailyQuestSystemScreen.GetComponent<Canvas>().sortingOrder = 55;
                }
				break;
		case 3:	//On Quit
                if (OnBoarding.instance.onBoardingPlaying)
                {
                    OnBoarding.instance.HideInGameOnBoarding(OnBoarding.instance.currentBoardingID);
                    OnBoarding.instance.onBoardingPlaying = false;
                }
                isMenuButtonClicked = true;
				// Sends a challenge attempt when the city's challenge is unlocked and enabled and
				// play was not pressed from city selection, or when a clicked seasonal event is
				// running. cityID must be a valid index into both arrays.
				if ( Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked ) {
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
				} else if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1) {
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
				} else {
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.level_attempt);
				}
				AnalyticsManager.instance.SendAnalyticsEvent( AnalyticsManager.AnalyticsEventName.swrve_Level_Abandoned);
				Time.timeScale = 1f;
				isGamePause = false;
				MenuSystem.instance.GetComponent <InGameState> ().inGameHUD.transform.parent.gameObject.SetActive (false);
				MenuSystem.instance.GetComponent <InGameState> ().inGameHUD.SetActive (false);
        		// Makes the following load return to city selection instead of gameplay.
        		Global.loadCitySelectionStateFromIngame = true;
				Global.isGamePlayState = false;
				// City 16 keeps its own progress, which must be dropped on quit.
				if (Global.cityID == 16) {
					TacoKitchenManager.instance.ResetProgress ();
				}
				MenuSystem.instance.CloudStateTransition(0);
				break;
		}
	}
	
	void OnEnable()
	{
	}

    void OnDestroy()
    {
        DailyQuestManager.showQuestUIOnRefresh -= ShowQuestUIOnRefresh;
    }
    IEnumerator ShowDailyQuestUIOnStart()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        ShowQuestUIOnRefresh();
    }
    public void ShowQuestUIOnRefresh()
    {
        // Whichever path runs first cancels the delayed call and clears the refresh flag, so the
        // quest UI opens once per refresh.
        if (dailyQuestCoroutine != null)
        {
            //stop existing coroutine
            StopCoroutine(dailyQuestCoroutine);
            dailyQuestCoroutine = null;
        }
        DailyQuestManager.isShowDailyQuestUIOnRefresh = false;
        if (DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isUIActive && Global.isDailyQuestGeneralOnBoardingDone)
        {
            DailyQuestUIHandler.Instance.OnClickShowUIButton();
        }
    }

}
