using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine.SceneManagement;
using System;
using ArabicSupport;

public class StoreMenuState : MenuState
{
	//--------Game Varriable-----------------------

	public GameObject[] offer2xObject;
	public GameObject[] offer3xObject;
	public Text[] valueForComboPack;
	public string[] comboCoinValues;
	public string[] comboGemsValues;
	public GameObject FakeBG;
	public GameObject CityMapScreenCanvas;
	public GameObject NormalLevelselection;
	public GameObject ChallengeLevelSelection;

	//--------Free pack variables-------------------
	public FreePacks[] freePacks;
	public GameObject iapScreen;
	public GameObject menuHUD;


	public GameObject coinPackMenu;
	public GameObject gemPackMenu;
	public GameObject freePackMenu;
	public GameObject specialOfferMenu;

	public GameObject coinTabEnable;
	public GameObject coinTabDisable;
	public GameObject gemTabEnable;
	public GameObject gemTabDisable;
	public GameObject freeTabEnable;
	public GameObject freeTabDisable;

	public GameObject levelSelectionScreen;
	public GameObject citySelectionObj;
	public GameObject exteriorUpgradeScreen;
	public GameObject challengeLevelSelectionScreen;

	public GameObject specialOfferTabEnable;
	public GameObject specialOfferTabDisable;

	public int[] freePackCoinValues;
	public int[] freePackGemValues;

	public Sprite enabledButtonSprite;
	public Sprite disabledButtonSprite;

	public GameObject gamePlay;
	public GameObject invitePopUp;
	public Button likeButton;
	public ThanksGivingEvent thanksGivingEvent;
	public IAPMenuUIElements iAPMenuUIElements;


	//------------private variables---------------
	bool isHudTapped = false;
	public static StoreMenuState instance;
	bool isStoreOpen;
	int tick;
	float unscaleTime;
	public bool isTimerRunning;
	int preTick = -1;
	public bool loginIfNot = true;

	/// <summary>
	/// These flags persist through PlayerPrefsX under fixed keys. Changing a key resets the stored
	/// state for existing installs.
	/// </summary>
	public static bool isFBPageLiked
	{
		get
		{
			return PlayerPrefsX.GetBool("IFPL", false);
		}
		set
		{
			PlayerPrefsX.SetBool("IFPL", value);
		}
	}

    public static bool isGoogleAccountLiked
    {
        get
        {
            return PlayerPrefsX.GetBool("isGoogleAccountLiked", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isGoogleAccountLiked", value);
        }
    }

	public static bool isTwitterFollowed
	{
		get
		{
			return PlayerPrefsX.GetBool("ITF", false);
		}
		set
		{
			PlayerPrefsX.SetBool("ITF", value);
		}
	}

	public static bool twitterFollowedPopShown
	{
		get
		{
			return PlayerPrefsX.GetBool("TFPS", false);
		}
		set
		{
			PlayerPrefsX.SetBool("TFPS", value);
		}
	}
	public static bool fbLikePopShown
	{
		get
		{
			return PlayerPrefsX.GetBool("FLPS", false);
		}
		set
		{
			PlayerPrefsX.SetBool("FLPS", value);
		}
	}

	//-----------unity methods--------------------



	void Awake()
	{
		// Setting proper gameObject status
		enabled = false;
		// Starts disabled so Update (back key, Google Play polling, paused timers) runs only while
		// this state is active. OnEnter re-enables it.
		stateID = StateID.StoreMenuState;

		// The first instance to wake keeps the static reference. Later ones do not replace it.
		if (instance == null)
            instance = this;

		iAPMenuUIElements = iapScreen.GetComponent<IAPMenuUIElements>();
		SetFreePackValues();
	}

	public override void OnEnter()
	{
		if (SessionHandler.instance.IsOfferAvailable())
			StartCoroutine("StartAllOfferTimer");
		
		if (ChineseNewYearEvent.instance.GetOfferDay() != -1)
			StartCoroutine("StartSummerOfferTimer");

		StartCoroutine("StartOfferStackTimer");
		if (InGameState.isPlayerPlaying && FakeBG !=null)
			FakeBG.SetActive(false);

		CheckTwitterFollowed();
		InAppPurchaseScript.SetTypeOfPayer();

		// Sets Global.ActiveOfferID. The label code further down uses it as an index for
		// non-payers, so this must run first.
		if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
			thanksGivingEvent.SetActiveOfferID();
		// Event pop-ups are closed so they do not stay on top of the store.
		if (thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
		{
			thanksGivingEvent.thanksGivingOfferPopUp.SetActive(false);
			thanksGivingEvent.thanksGivingBG.SetActive(false);
			thanksGivingEvent.thanksGivingEventDecorations.SetActive(false);
		}
		if (thanksGivingEvent.cyberMondayOfferPopUp.activeSelf)
		{
			thanksGivingEvent.thanksGivingBG.SetActive(false);
			thanksGivingEvent.thanksGivingEventDecorations.SetActive(false);
			thanksGivingEvent.cyberMondayOfferPopUp.SetActive(false);
		}

		//Check for ad availblity in strore fre coin time
		AdManager.instance.CreateContent();
		AdManager.instance.RequestContent();
		AdManager.instance.CheckAdStatus(AdPlacement.Free_Coins);

		if(PitchSystem.IsOfferAvailable)
		{
			if(Global.isOfferEnableFromServer || Global.isStarterPackSwitchOn)
			{
				isTimerRunning = true;
				// Started with the IEnumerator overload, so the name-based StopCoroutine calls in
				// OnExit do not reach it. Its loop is governed by isTimerRunning.
				StartCoroutine(StartOfferTimer());
			}
		}
		if (!enabled)
		{
			enabled = true;
		}
		if (!iapScreen.activeSelf)
		{
			iapScreen.transform.parent.gameObject.SetActive(true);
			iapScreen.transform.parent.GetChild(0).gameObject.SetActive(true);
			iapScreen.SetActive(true);
		}

		if (!menuHUD.activeSelf)
		{
			menuHUD.transform.parent.gameObject.SetActive(true);
			menuHUD.SetActive(true);
		}

		if (backID == StateID.LevelSelectionState)
		{
			if ((Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked) || (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1))
			{
				challengeLevelSelectionScreen.transform.parent.gameObject.SetActive(true);
				challengeLevelSelectionScreen.SetActive(true);
			}
			else
			{
				levelSelectionScreen.transform.parent.gameObject.SetActive(true);
				levelSelectionScreen.SetActive(true);
			}
			
			if (gamePlay != null)
				gamePlay.SetActive(false);

			if (citySelectionObj != null)
			{
				citySelectionObj.transform.parent.gameObject.SetActive(false);
				citySelectionObj.SetActive(false);
			}

			if (exteriorUpgradeScreen != null)
			{
				exteriorUpgradeScreen.transform.parent.gameObject.SetActive(false);
				exteriorUpgradeScreen.SetActive(false);
			}
		}
		else if (backID == StateID.InGameState || backID == StateID.LevelResultState || backID == StateID.PauseMenuState)
		{
			if(PersistentStarterPackSystem.instance != null)
			{
				PersistentStarterPackSystem.instance.CheckPersistentOfferTrigger();
			}

			if (gamePlay != null)
				gamePlay.SetActive(true);

			if (levelSelectionScreen != null)
			{
				levelSelectionScreen.transform.parent.gameObject.SetActive(false);
				levelSelectionScreen.SetActive(false);
			}

			if (challengeLevelSelectionScreen != null)
			{
				challengeLevelSelectionScreen.transform.parent.gameObject.SetActive(false);
				challengeLevelSelectionScreen.SetActive(false);
			}

			if (citySelectionObj != null)
			{
				citySelectionObj.transform.parent.gameObject.SetActive(false);
				citySelectionObj.SetActive(false);
			}

			if (exteriorUpgradeScreen != null)
			{
				exteriorUpgradeScreen.transform.parent.gameObject.SetActive(false);
				exteriorUpgradeScreen.SetActive(false);
			}


			// Entering from gameplay pauses time and mutes SFX. OnExit restores both.
			if (backID == StateID.InGameState)
			{
				Time.timeScale = 0f;
				SoundManager.instance.MuteAllSFXFromList(true);
			}
		}
		else if (backID == StateID.CitySelectionState)
		{
		
			if (citySelectionObj != null)
				citySelectionObj.SetActive(true);
			if (Global.cityID<7 && gamePlay!=null)
				gamePlay.SetActive(false);
			if (levelSelectionScreen != null)
			{
				levelSelectionScreen.transform.parent.gameObject.SetActive(false);
				levelSelectionScreen.SetActive(false);
			}
			if (challengeLevelSelectionScreen != null)
			{
				challengeLevelSelectionScreen.transform.parent.gameObject.SetActive(false);
				challengeLevelSelectionScreen.SetActive(false);
			}
			if (exteriorUpgradeScreen != null)
			{
				exteriorUpgradeScreen.transform.parent.gameObject.SetActive(false);
				exteriorUpgradeScreen.SetActive(false);
			}
		}
		else if (backID == StateID.ExteriorUpgradeState)
		{
			if (gamePlay != null)
				gamePlay.SetActive(false);
			if (levelSelectionScreen != null)
			{
				levelSelectionScreen.transform.parent.gameObject.SetActive(false);
				levelSelectionScreen.SetActive(false);
			}
			if (challengeLevelSelectionScreen != null)
			{
				challengeLevelSelectionScreen.transform.parent.gameObject.SetActive(false);
				challengeLevelSelectionScreen.SetActive(false);
			}
			if (citySelectionObj != null)
			{
				citySelectionObj.transform.parent.gameObject.SetActive(false);
				citySelectionObj.SetActive(false);
			}
			if (exteriorUpgradeScreen != null)
			{
				FakeBG.SetActive(false);
				exteriorUpgradeScreen.transform.parent.gameObject.SetActive(true);
				exteriorUpgradeScreen.transform.GetChild(0).gameObject.SetActive(true);
				exteriorUpgradeScreen.SetActive(true);
			}
		}
		else
		{
			// For any other source, the state name is stored. Tab clicks prefix it to
			// Global.ctaSource for analytics.
			Global.invokedFromState = backID.ToString();
		}

		// An open level-up screen is closed. Otherwise a pending level-up is shown over the store.
		if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
		{
			if (MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
			{
				MainMenuState.instance.DisableLevelUpScreen();
			}
			else if (Global.isPlayerLevelUp)
			{
				StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
			}
		}

		CheckFreePacksAvailibility();
		MainMenuState.instance.UpdateTreasury();
		if (PauseMenuState.isGamePause)
		{
			SoundManager.instance.MuteAllSFXFromList(true);
		}

		//----pitch system start
		if (Global.isGoogleplayLoggedinOnceFreenCoin)
		{
			// Index 5 is the Google Play reward. Once it has been earned, the button is disabled
			// on every entry.
			freePacks[5].freePackButton.GetComponent<Button>().interactable = false;
			freePacks[5].inactiveButton.SetActive(true);
			freePacks[5].freePackTaskTick.SetActive(true);
		}
		if (PitchSystem.IsOfferAvailable)
		{
			if (Global.isOfferEnableFromServer || Global.isStarterPackSwitchOn)
			{
				// Only one set of extra labels shows at a time: the starter pack labels while its
				// timer runs, otherwise the two offer pack labels.
				if (PitchSystem.IsStarterPackTimerStarted && !PitchSystem.IsStarterPackTimerEnded)
				{
					iAPMenuUIElements.starterPackExtraCoinLabel.SetActive(true);
					iAPMenuUIElements.starterPackExtraGemLabel.SetActive(true);
					iAPMenuUIElements.offerPackExtraCoinLabel[0].SetActive(false);
					iAPMenuUIElements.offerPackExtraCoinLabel[1].SetActive(false);
					iAPMenuUIElements.offerPackExtraGemLabel[0].SetActive(false);
					iAPMenuUIElements.offerPackExtraGemLabel[1].SetActive(false);
				}
				else
				{
					iAPMenuUIElements.starterPackExtraCoinLabel.SetActive(false);
					iAPMenuUIElements.starterPackExtraGemLabel.SetActive(false);
					iAPMenuUIElements.offerPackExtraCoinLabel[0].SetActive(true);
					iAPMenuUIElements.offerPackExtraCoinLabel[1].SetActive(true);
					iAPMenuUIElements.offerPackExtraGemLabel[0].SetActive(true);
					iAPMenuUIElements.offerPackExtraGemLabel[1].SetActive(true);
				}
			}
			else
			{
				iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
				iAPMenuUIElements.gemTabOfferEnds.SetActive(false);
				iAPMenuUIElements.starterPackExtraCoinLabel.SetActive(false);
				iAPMenuUIElements.starterPackExtraGemLabel.SetActive(false);

				iAPMenuUIElements.offerPackExtraCoinLabel[0].SetActive(false);
				iAPMenuUIElements.offerPackExtraCoinLabel[1].SetActive(false);
				iAPMenuUIElements.offerPackExtraGemLabel[0].SetActive(false);
				iAPMenuUIElements.offerPackExtraGemLabel[1].SetActive(false);
			}
		}
		else
		{
			iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
			iAPMenuUIElements.gemTabOfferEnds.SetActive(false);
			iAPMenuUIElements.starterPackExtraCoinLabel.SetActive(false);
			iAPMenuUIElements.starterPackExtraGemLabel.SetActive(false);

			iAPMenuUIElements.offerPackExtraCoinLabel[0].SetActive(false);
			iAPMenuUIElements.offerPackExtraCoinLabel[1].SetActive(false);
			iAPMenuUIElements.offerPackExtraGemLabel[0].SetActive(false);
			iAPMenuUIElements.offerPackExtraGemLabel[1].SetActive(false);
		}
		//----pitch system end

		if (CityMapScreenCanvas != null)
		{
			CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
			CityMapScreenCanvas.SetActive(false);
		}
		if (NormalLevelselection != null && CitySelectionState.isPlayButtonClicked)
		{
			NormalLevelselection.transform.parent.gameObject.SetActive(false);
			NormalLevelselection.SetActive(false);
		}
		if (ChallengeLevelSelection != null && !CitySelectionState.isPlayButtonClicked)
		{
			ChallengeLevelSelection.transform.parent.gameObject.SetActive(false);
			ChallengeLevelSelection.SetActive(false);
		}
	

		if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
		{
			iAPMenuUIElements.thanksGivingDecoration.SetActive(true);
			// All extra labels are cleared first so that at most the chosen pack carries the event
			// label.
			for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
			{
				iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
			}
			for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
			{
				iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
			}
			if (ThanksGivingEvent.LimitFor20DollarIAPPurchase > 0)
			{
				switch (InAppPurchaseScript.typeOfPayer)
				{
					case TypeOfPayer.NonPayer:
						// Non-payers see the label of the offer picked by SetActiveOfferID. Paying
						// players always see index 3.
						iAPMenuUIElements.coinPackExtraLabel[Global.ActiveOfferID].SetActive(true);
						iAPMenuUIElements.gemPackExtraLabel[Global.ActiveOfferID].SetActive(true);
						
						break;

					case TypeOfPayer.OfferConvertedPayer:
					case TypeOfPayer.Payer:
						iAPMenuUIElements.coinPackExtraLabel[3].SetActive(true);
						iAPMenuUIElements.gemPackExtraLabel[3].SetActive(true);
						break;
				}

			}
		}
		else if (Global.IsThanksGivingOfferCooldownPeriodOn && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
		{
			iAPMenuUIElements.thanksGivingDecoration.SetActive(true);
		} else if (thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce() && Global.IsThanksGivingOfferOver)
		{
			DateTime saleStartDate = System.Convert.ToDateTime(ThanksGivingEvent.thanksGivingStartDate);
			TimeSpan timeGap;



            if (MenuSystem.CheckInternetConnection())
				timeGap = SessionHandler.instance.currentTimeFromServer - saleStartDate;
			else
				timeGap = System.DateTime.Now - saleStartDate;



            // The decoration stays for the first four days after the sale start. Server time is
            // used when online and the device clock otherwise.
            if (timeGap.TotalDays > 0 && timeGap.TotalDays < 4)
			{
				if (PlayerExperience.PL >= 4)
					iAPMenuUIElements.thanksGivingDecoration.SetActive(true);
			}
			else
			{
				iAPMenuUIElements.thanksGivingDecoration.SetActive(false);
			}
		}
		// This runs after the Thanksgiving block and clears its labels, so the Cyber Monday label
		// at index 4 takes precedence.
		if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent() && Global.IsCyberMondayOfferAutoShownOnce)
		{
			for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
			{
				iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
			}
			for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
			{
				iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
			}

			iAPMenuUIElements.coinPackExtraLabel[4].SetActive(true);
			iAPMenuUIElements.gemPackExtraLabel[4].SetActive(true);
		}
	}
	public void SetChineseOfferLabel()
	{
	}

	/// <summary>
	/// Clears every extra label, then sets them from the Christmas offer ID and day. Nothing is
	/// shown while GetOfferDay returns -1.
	/// </summary>
	public void SetChristmasOfferLabel()
	{
		
		for (int i = 0; i < iAPMenuUIElements.coinPackExtraLabel.Length; i++)
		{
			iAPMenuUIElements.coinPackExtraLabel[i].SetActive(false);
		}
		for (int i = 0; i < iAPMenuUIElements.gemPackExtraLabel.Length; i++)
		{
			iAPMenuUIElements.gemPackExtraLabel[i].SetActive(false);
		}

		int day = ChristmasOffer.instance.GetOfferDay();

		if(day != -1)
		{
			switch (ChristmasOffer.instance.GetOfferID())
			{
				case 4:
					iAPMenuUIElements.coinPackExtraLabel[4].SetActive(true);
					iAPMenuUIElements.gemPackExtraLabel[4].SetActive(true);
					break;

				case 2:

					iAPMenuUIElements.coinPackExtraLabel[2].SetActive(true);
					iAPMenuUIElements.gemPackExtraLabel[2].SetActive(true);
					break;
			}

			


			// The payer-type labels add to the one chosen by offer ID. Example: a payer on day 17
			// gets labels 2 and 3, while a non-payer on day 10 gets label 1.
			if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				if (day >= 10)
				{
					iAPMenuUIElements.coinPackExtraLabel[1].SetActive(true);
					iAPMenuUIElements.gemPackExtraLabel[1].SetActive(true);
				}
			}
			else
			{
				if (day >= 17)
				{
					iAPMenuUIElements.coinPackExtraLabel[2].SetActive(true);
					iAPMenuUIElements.gemPackExtraLabel[2].SetActive(true);
				}
				if (day >= 10)
				{
					iAPMenuUIElements.coinPackExtraLabel[3].SetActive(true);
					iAPMenuUIElements.gemPackExtraLabel[3].SetActive(true);
				}
			}
			ChristmasOffer.instance.SetChristmasOfferPopUpUI();
		}
	}
   
	public override void OnExit()
	{
		// These guards mirror the ones in OnEnter so that each stop pairs with its start.
		if (SessionHandler.instance.IsOfferAvailable())
			StopCoroutine("StartAllOfferTimer");
		if (ChineseNewYearEvent.instance.GetOfferDay() != -1)
			StopCoroutine("StartSummerOfferTimer");
		StopCoroutine("StartOfferStackTimer");

		// Restores the backdrop that OnEnter hid during gameplay.
		if (FakeBG != null)
			FakeBG.SetActive(true);
		enabled = false;
		iapScreen.transform.parent.gameObject.SetActive(false);
		iapScreen.SetActive(false);
		// Rebind returns the Animator to its default state so the next opening plays from the
		// start.
		iapScreen.GetComponent<Animator>().Rebind();
		MainMenuState.instance.isNotEnoughCurrencyPitch = false;

		if (backID == StateID.InGameState)
		{
			// The boost pop-up keeps the game paused, so time resumes only when that pop-up is not
			// showing.
			if (!BoostUIHandler.instance.BoostPopUp.activeSelf)
			{
				Time.timeScale = 1f;
			}

			// SFX are unmuted only when the player's setting has them on.
			if (Global.isSfxOn)
			{
				SoundManager.instance.MuteAllSFXFromList(false);
			}
		}
		if (CityMapScreenCanvas != null)
		{
			CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
			CityMapScreenCanvas.SetActive(true);
		}
		// Level selection is restored only when no InGameState instance exists. Unity's object
		// test is also false for a destroyed object.
		if (NormalLevelselection != null && !InGameState.instance && CitySelectionState.isPlayButtonClicked)
		{
			NormalLevelselection.transform.parent.gameObject.SetActive(true);
			NormalLevelselection.SetActive(true);
		}
		if (ChallengeLevelSelection != null && !InGameState.instance && !CitySelectionState.isPlayButtonClicked) {
			ChallengeLevelSelection.transform.parent.gameObject.SetActive(true);
			ChallengeLevelSelection.SetActive(true);
		}

		//to update Daily Reward UI elements placement when arabic is selcted inside is applicable in close only
		if (Global.oldLanguageSelected == "Arabic")
		{
			if (SceneManager.GetActiveScene().name == "MainMenu" && DailyRewardSystem.instance != null && DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
				DailyRewardSystem.instance.ResetPosForArabic();
		}
	}

	void Update()
	{
		//for android back button
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The back key is ignored while a sync, loading or in-app message screen is showing.
			if (MenuSystem.instance.dataSyncInProgressPopUp.activeSelf)
				return;
			if (MenuSystem.instance.resetSyncPopUp.activeSelf)
				return;
			if (thanksGivingEvent.loadingScreen.activeSelf)
            {
                return;
            }
            if (SwrveManager.GetInstance().IsIamEnabled)
            {
                return;
            }
			OnBack();
		}

		// Polls every frame until the Google Play reward is recorded. CheckGooglePlay sets the
		// flag once the user is authenticated.
		if (!Global.isGoogleplayLoggedinOnceFreenCoin)
			CheckGooglePlay();

		// While Time.timeScale is 0 the WaitForSeconds loops in the timer coroutines do not
		// resume, so this block refreshes the offer stack timers once per unscaled second instead.
		// unscaleTime holds the last refresh time and tick counts refreshes for the paused branch
		// of StartOfferTimer.
		if (Time.timeScale == 0 && unscaleTime + 1f <= Time.unscaledTime)
		{
			unscaleTime = Time.unscaledTime;
			tick++;
			for (int i = 0; i < iAPMenuUIElements.offerStackElements.Count; i++)
			{
				System.DateTime myDate = new System.DateTime();
				if (bool.Parse(iAPMenuUIElements.offerStackElementData[i].showTimer))
				{
					if (iAPMenuUIElements.offerStackElementData[i].endDate.Contains("-1"))
					{
						myDate = DateTime.Parse(iAPMenuUIElements.offerStackElementData[i].startDate).AddDays(int.Parse(iAPMenuUIElements.offerStackElementData[i].validDays));
					}
					else
					{
						myDate = DateTime.Parse(iAPMenuUIElements.offerStackElementData[i].endDate);
					}
				}
                TimeSpan remaingTime = myDate - SessionHandler.instance.currentTimeFromServer;
                int days = remaingTime.Days;
                int hours = remaingTime.Hours;
                int mins = remaingTime.Minutes;
                int sec = remaingTime.Seconds;
				string timeRemaining = days + "d:" + hours + "h:" + mins + "m";
			
				if (iAPMenuUIElements.offerStackElements[i] != null)
				{
					iAPMenuUIElements.offerStackElements[i].timerText.text = timeRemaining;
				}
				else
				{
					break;
				}
			}
		}
	}
	private void SetFreePackValues()
	{
		// freePackCoinValues and freePackGemValues are read in parallel with freePacks and must be
		// at least as long.
		for (int i = 0; i < freePacks.Length; i++)
		{
			if (freePacks[i] != null)
			{
				if (freePacks[i].freePackGemRewardText != null)
					freePacks[i].freePackGemRewardText.text = freePackGemValues[i] + "";
				if (freePacks[i].freePackCoinRewardText != null)
					freePacks[i].freePackCoinRewardText.text = freePackCoinValues[i] + "";

				if (freePacks[i].inactiveFreePackCoinRewardText != null)
					freePacks[i].inactiveFreePackCoinRewardText.text = freePackCoinValues[i] + "";
				if (freePacks[i].inactiveFreePackGemRewardText != null)
					freePacks[i].inactiveFreePackGemRewardText.text = freePackGemValues[i] + "";
			}
		}
	}

	/// <summary>
	/// Refreshes the tick, button and disabled overlay of each free pack. Index 0 is Facebook
	/// login, 1 invite, 3 page like and 4 follow, so freePacks needs those entries.
	/// </summary>
	public void CheckFreePacksAvailibility()
	{
		if (freePacks == null)
			return;

		freePacks[0].freePackTaskTick.SetActive(FacebookManager.launchedOnce);
		freePacks[0].freePackButton.GetComponent<Button>().interactable = !FacebookManager.launchedOnce;

		if (!FacebookManager.launchedOnce)
		{
			freePacks[0].inactiveButton.SetActive(false);

		}
		else
		{
			freePacks[0].inactiveButton.SetActive(true);
		}


		// Invite pack: logged in with at least one invite shows "invited". Logged out shows the
		// overlay. Logged in with no invites shows "invite".
		if (FB.IsLoggedIn && Global.noOfFriendsInvited > 0)
		{
			if(Global.oldLanguageSelected == "Arabic")
			{
				// Arabic text goes through ArabicFixer and is right-aligned. The alignment is only
				// changed while it is still MiddleLeft.
				iAPMenuUIElements.inviteDisabledText.text = ArabicFixer.Fix(Localization.Get("invited"), false, false);
				if(iAPMenuUIElements.inviteDisabledText.alignment == TextAnchor.MiddleLeft)
				{
					iAPMenuUIElements.inviteDisabledText.alignment = TextAnchor.MiddleRight;
				}
			}
			else
			{
				iAPMenuUIElements.inviteDisabledText.text = Localization.Get("invited");
			}
			freePacks[1].inactiveButton.SetActive(false);
			

		}
		else if (!FB.IsLoggedIn)
		{
			if (Global.oldLanguageSelected == "Arabic")
			{
				iAPMenuUIElements.inviteDisabledText.text = ArabicFixer.Fix(Localization.Get("invited"), false, false);
				if (iAPMenuUIElements.inviteDisabledText.alignment == TextAnchor.MiddleLeft)
				{
					iAPMenuUIElements.inviteDisabledText.alignment = TextAnchor.MiddleRight;
				}
			}
			else
			{
				iAPMenuUIElements.inviteDisabledText.text = Localization.Get("invited");
			}
			freePacks[1].inactiveButton.SetActive(true);
			

		}
		else
		{
			if (Global.oldLanguageSelected == "Arabic")
			{
				iAPMenuUIElements.inviteDisabledText.text = ArabicFixer.Fix(Localization.Get("invite"), false, false);
				if (iAPMenuUIElements.inviteDisabledText.alignment == TextAnchor.MiddleLeft)
				{
					iAPMenuUIElements.inviteDisabledText.alignment = TextAnchor.MiddleRight;
				}
			}
			else
			{
				iAPMenuUIElements.inviteDisabledText.text = Localization.Get("invite");
			}
			freePacks[1].inactiveButton.SetActive(false);
		}
		freePacks[3].freePackTaskTick.SetActive(isFBPageLiked);
        freePacks[3].freePackButton.GetComponent<Button>().interactable = !isFBPageLiked;

        // The like overlay is hidden only when the page is not yet liked and Facebook is logged
        // in.
        if (!isFBPageLiked && FB.IsLoggedIn)
            freePacks[3].inactiveButton.SetActive(false);
        else
        {
            if (isFBPageLiked)
            {
                if (Global.oldLanguageSelected == "Arabic")
                {
                    iAPMenuUIElements.likeDisabledText.text = ArabicFixer.Fix(Localization.Get("liked"), false, false);
                    if (iAPMenuUIElements.likeDisabledText.alignment == TextAnchor.MiddleLeft)
                    {
                        iAPMenuUIElements.likeDisabledText.alignment = TextAnchor.MiddleRight;
                    }
                }
                else
                {
                    iAPMenuUIElements.likeDisabledText.text = Localization.Get("liked");
                }
            }
            else if (Global.oldLanguageSelected == "Arabic")
            {
                iAPMenuUIElements.likeDisabledText.text = ArabicFixer.Fix(Localization.Get("like"), false, false);
                if (iAPMenuUIElements.likeDisabledText.alignment == TextAnchor.MiddleLeft)
                {
                    iAPMenuUIElements.likeDisabledText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                iAPMenuUIElements.likeDisabledText.text = Localization.Get("like");
            }
            freePacks[3].inactiveButton.SetActive(true);
        }


		
		freePacks[4].freePackTaskTick.SetActive(isTwitterFollowed);
		freePacks[4].inactiveButton.SetActive(true);
			if (!isTwitterFollowed)
				freePacks[4].inactiveButton.SetActive(false);
            else
                freePacks[4].inactiveButton.SetActive(true);

        // Refreshes the friend list only when online.
        if (MenuSystem.CheckInternetConnection())
            FacebookManager.instance.GetFriends();
    }

	//------------------onClickEvents from UI Elements-----------------

	public void OnClickStoreState()
	{

		if (OnBoarding.instance.onBoardingPlaying)
			return;
		if (MenuSystem.instance.fbLogoutPopUp.activeSelf)
			return;
		if (DailyQuestUIHandler.Instance)
        {
			if (!DailyQuestUIHandler.Instance.isInputEnabled ||
				DailyQuestUIHandler.Instance.go_PopUpEffect.activeInHierarchy ||
				DailyQuestUIHandler.Instance.go_GrandRewardPopUp.activeInHierarchy)
				return;
		}
		if (CitySelectionState.instance.isbubbleTeaOnboardingEnabled)
			return;
		if (MenuSystem.isBackDisabled)
			return;
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			Time.timeScale = 0f;
		}

		Debug.LogWarning("--> OnClickStoreState <--");

		if (!isStoreOpen)   // Only sending screen open events and ignoring tab switch
			AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.iap_store_screen_shown, null, true);
		isStoreOpen = true;
		if (!OnBoarding.instance.onBoardingPlaying || MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
		{
            if (MenuSystem.CheckInternetConnection())
            {
                if (FacebookFriendDisplaySorter.instance != null && FacebookFriendDisplaySorter.instance.isSort == true)
                {
                    if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                    {
                        FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);
                    }
                }
            }

			// Changes state only when the store is not already active, so switching tabs inside
			// the store does not re-enter it.
			if (MenuSystem.instance.CurrentStateID != StateID.StoreMenuState)
			{
				MenuSystem.instance.changeState(StateID.StoreMenuState, true);
				isHudTapped = true;
			}

			if (MenuSystem.instance.GetComponent<SettingScript>().enabled)
				MenuSystem.instance.GetComponent<SettingScript>().OnClickSettingEvents(3);

			if (MainMenuState.instance.notificationPopUp.activeSelf)
			{
				MainMenuState.instance.notificationPopUp.SetActive(false);
				MainMenuState.instance.notificationText.text = String.Empty;
				MainMenuState.instance.notificationTitleText.text = String.Empty;
			}
			if (MainMenuState.instance.textPopUp.activeInHierarchy)
			{
				MainMenuState.instance.textPopUp.SetActive(false);
				MainMenuState.instance.popupText.text = String.Empty;
			}

            if (MenuSystem.CheckInternetConnection())
                FacebookManager.instance.GetFriends();
        }
	}
    


	public void OnClickChooseInApp(int buttonIndex)
	{
		if (OnBoarding.instance.onBoardingPlaying)
			return;
		if (MenuSystem.instance.fbLogoutPopUp.activeSelf)
			return;

		if (DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isInputEnabled)
			return;
		if (MenuSystem.isBackDisabled)
			return;

		if (CitySelectionState.instance.isbubbleTeaOnboardingEnabled)
			return;

		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

		// Tab indices: 0 coins, 1 gems, 2 free rewards, 3 special offers. Each case shows one menu
		// and its enabled tab and sets every other tab to disabled.
		switch (buttonIndex)
		{
			case 0:
				coinPackMenu.SetActive(true);
				gemPackMenu.SetActive(false);
				freePackMenu.SetActive(false);
				specialOfferMenu.SetActive(false);
				
				coinTabEnable.SetActive(true);
				coinTabDisable.SetActive(false);
				gemTabEnable.SetActive(false);
				gemTabDisable.SetActive(true);
				freeTabEnable.SetActive(false);
				freeTabDisable.SetActive(true);
				specialOfferTabEnable.SetActive(false);
				specialOfferTabDisable.SetActive(true);

				Global.pitchID = "Store Coin Tab";
				if (!OnBoarding.instance.onBoardingPlaying)
					Global.newScreenTab = "GCTab";
				// Example: an invokedFromState of "MainMenuState" with a ctaSource of "HUD" gives
				// "MainMenuState_HUDExtraGC". The value only lasts until the analytics event
				// below.
				Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + "ExtraGC";
					
				// && binds tighter than ||. The event pitch IDs need the HUD coin offer visible
				// for Thanksgiving or Cyber Monday, but an active Christmas or Chinese New Year
				// offer day is enough on its own.
				if((thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() || thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent()) && thanksGivingEvent.menuHUDCoinOffer.activeSelf || ChristmasOffer.instance.GetOfferDay() != -1 || ChineseNewYearEvent.instance.GetOfferDay() != -1)
				{
					if(!MainMenuState.instance.isNotEnoughCurrencyPitch)
					{
						Global.pitchID = "Coin Plus Button With Tag";
						
					}
					else
					{
						Global.pitchID = "Direct Purchase From Store";
					}
				}
					break;

			case 1:
				coinPackMenu.SetActive(false);
				gemPackMenu.SetActive(true);
				freePackMenu.SetActive(false);
				specialOfferMenu.SetActive(false);

				coinTabEnable.SetActive(false);
				coinTabDisable.SetActive(true);
				gemTabEnable.SetActive(true);
				gemTabDisable.SetActive(false);
				freeTabEnable.SetActive(false);
				freeTabDisable.SetActive(true);
				specialOfferTabEnable.SetActive(false);
				specialOfferTabDisable.SetActive(true);
				Global.pitchID = "Store Gem Tab";

				if (!OnBoarding.instance.onBoardingPlaying)
					Global.newScreenTab = "PCTab";
				Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + "ExtraPC";

		
				if ((thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() || thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent()) && thanksGivingEvent.menuHUDCoinOffer.activeSelf || ChristmasOffer.instance.GetOfferDay() != -1 || ChineseNewYearEvent.instance.GetOfferDay() != -1)
				{
					if (!MainMenuState.instance.isNotEnoughCurrencyPitch)
					{
						Global.pitchID = "Gem Plus Button With Tag";
					}
					else
					{
						Global.pitchID = "Direct Purchase From Store";
					}
				}
				break;

			case 2:
				coinPackMenu.SetActive(false);
				gemPackMenu.SetActive(false);
				freePackMenu.SetActive(true);
				specialOfferMenu.SetActive(false);

				coinTabEnable.SetActive(false);
				coinTabDisable.SetActive(true);
				gemTabEnable.SetActive(false);
				gemTabDisable.SetActive(true);
				freeTabEnable.SetActive(true);
				freeTabDisable.SetActive(false);
				specialOfferTabEnable.SetActive(false);
				specialOfferTabDisable.SetActive(true);
				Global.newScreenTab = "FreeTab";
                Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + Global.newScreenTab;

				CheckFreePacksAvailibility();
				break;

			case 3:
				coinPackMenu.SetActive(false);
				gemPackMenu.SetActive(false);
				freePackMenu.SetActive(false);
				specialOfferMenu.SetActive(true);

				coinTabEnable.SetActive(false);
				coinTabDisable.SetActive(true);
				gemTabEnable.SetActive(false);
				gemTabDisable.SetActive(true);
				freeTabEnable.SetActive(false);
				freeTabDisable.SetActive(true);
				specialOfferTabEnable.SetActive(true);
				specialOfferTabDisable.SetActive(false);

				if (!Global.isSpecialOfferStarterPackAutoPitch)
					Global.pitchID = "Store Offer Tab";
				else
					Global.pitchID = "Auto Popup Pitch";
				// The auto-pitch flag is consumed on the first visit, so later clicks on this tab
				// report "Store Offer Tab".
				Global.isSpecialOfferStarterPackAutoPitch = false;
				Global.newScreenTab = "StoreOfferTab";
				Global.ctaSource = Global.invokedFromState + "_" + Global.ctaSource + Global.newScreenTab;
				break;
		}

		if (isHudTapped)
		{
			isHudTapped = false;
		}
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_screen_shown);


		// Cleared after the event so the next screen builds its own source.
		Global.ctaSource = "";
    }

    public void FreeRewardSelector(int buttonIndex)
	{
        // Buttons 0 and 3 leave for Facebook. When online the background music is stopped first;
        // when offline the main music is played.
        if (buttonIndex == 0 || buttonIndex == 3)
        {
            if(!MenuSystem.CheckInternetConnection())
            {
                SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
            }
            else
            {
                SoundManager.instance.StopBGSound();
            }
        }
        
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        StartCoroutine(FreeEarning(buttonIndex));
    }

    IEnumerator FreeEarning(int buttonIndex)
    {
        // Waits for the tap sound to finish before the login, invite or link is opened.
        yield return new WaitUntil(() => SoundManager.instance.sfxSource.isPlaying == false);
        // Tags the later login or reward analytics as coming from the store.
        Global.invokedFromState = "StoreScreen";
        switch (buttonIndex)
        {
            case 0:
                Global.sourceType = "Store FB Login";
                FacebookManager.instance.CallFBLogin(0);
                break;

            case 1:
				SetInvitePopUp(true);
				break;

			case 2:
				CheckFreePacksAvailibility();
                break;

			case 3:
				if (!isFBPageLiked)
				{
					if (MenuSystem.CheckInternetConnection())
					{
						if (FB.IsLoggedIn)
						{
							// The reward is granted and isFBPageLiked is stored before the page
							// opens. The guard above keeps the reward from being granted twice.
							Global.totalCoinsEarnedThroughoutTheGame += freePackCoinValues[3];
							Global.totalGemsEarnedThroughoutTheGame += freePackGemValues[3];
							GameManager.TC += freePackCoinValues[3];
							GameManager.TG += freePackGemValues[3];

							PlayerExperience.IncreaseXPForSourceAndSync();
							Global.sourceType = "Facebook Page Like Reward";
							Global.gcSourced = freePackCoinValues[3] + "";
							Global.pcSourced = freePackGemValues[3] + "";
                            Global.gcSourcedDouble = freePackCoinValues[3];
                            Global.pcSourcedDouble = freePackGemValues[3];
                            Global.monetizedGCCollection += freePackCoinValues[3];
                            Global.monetizedPCCollection += freePackGemValues[3];

                            // These are reset to the string "null" before currency_sourced, so the
                            // event does not carry offer or pitch values left over from earlier
                            // events.
                            Global.sourceName = "null";
							Global.offerID = "null";
							Global.pitchResult = "null";
							Global.pitchID = "null";

                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                            if (!Global.isEarnedFromStoreFreeSection)
                            {
                                Global.isEarnedFromStoreFreeSection = true;
                                MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore();
							}

							isFBPageLiked = true;
							loginIfNot = true;
							Application.OpenURL("https://www.facebook.com/examplegamepage/");
						}
						else
						{
							// Without a Facebook login, the like button is disabled and login is
							// started. loginIfNot is cleared here and set again only when the
							// reward is granted.
							likeButton.enabled = false;
							FacebookManager.instance.CallFBLogin(2);
							loginIfNot = false;
						}
					}
					else
						MainMenuState.instance.ShowNoInternetPopup();
				}
				break;

			case 4:
				if (MenuSystem.CheckInternetConnection())
				{
					// As with the page like, the follow reward is granted once.
					if (isTwitterFollowed)
						break;
					Global.totalCoinsEarnedThroughoutTheGame += freePackCoinValues[4];
					Global.totalGemsEarnedThroughoutTheGame += freePackGemValues[4];
					GameManager.TC += freePackCoinValues[4];
					GameManager.TG += freePackGemValues[4];

					PlayerExperience.IncreaseXPForSourceAndSync();
					Global.sourceType = "Twitter Follow Reward";
					Global.gcSourced = freePackCoinValues[4] + "";
					Global.pcSourced = freePackGemValues[4] + "";
                    Global.gcSourcedDouble = freePackCoinValues[4];
                    Global.pcSourcedDouble = freePackGemValues[4];
                    Global.monetizedGCCollection += freePackCoinValues[4];
                    Global.monetizedPCCollection += freePackGemValues[4];

                    Global.sourceName = "null";

                    // The thank-you pop-up for this reward is shown later, on the next entry, by
                    // CheckTwitterFollowed.
                    isTwitterFollowed = true;

					Application.OpenURL("https://twitter.com/examplegamepage");

					Global.offerID = "null";
					Global.pitchResult = "null";
					Global.pitchID = "null";

					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
					if (!Global.isEarnedFromStoreFreeSection)
					{
						Global.isEarnedFromStoreFreeSection = true;
						MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore();
					}
				}
				else
					MainMenuState.instance.ShowNoInternetPopup();
				break;

            case 5:
                // This only starts the login. The reward state is picked up by the CheckGooglePlay
                // polling in Update.
                if (!Social.localUser.authenticated)
                {
                    if(!MenuSystem.CheckInternetConnection())
                    {
                        MainMenuState.instance.ShowNoInternetPopup();
                    }
                    else
                    {
                        GooglePlayServices.instance.LogIn();

                    }
                }
                break;
        }
    }

   private void CheckGooglePlay()
    {
        // Both branches ask InitPlugins to check the login. Setting the flag in the authenticated
        // branch ends the polling from Update.
        if (!Social.localUser.authenticated)
        {
            freePacks[5].freePackButton.GetComponent<Button>().interactable = true;
            freePacks[5].inactiveButton.SetActive(false);
            freePacks[5].freePackTaskTick.SetActive(false);
            InitPlugins.instance.CheckGoogleplayLoggIn();
        }
        else
        {
            freePacks[5].freePackButton.GetComponent<Button>().interactable = false;
            freePacks[5].inactiveButton.SetActive(true);
            freePacks[5].freePackTaskTick.SetActive(true);
			Global.isGoogleplayLoggedinOnceFreenCoin = true;
			InitPlugins.instance.CheckGoogleplayLoggIn();
        }
    }

    public void OnStoreClose()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// Both branches change back with false. OnBack instead passes true for the upgrade menu.
		if (backID == StateID.UpgradeMenuState)
		{
			MenuSystem.instance.changeState(backID, false);
		}
		else
		{
		
			MenuSystem.instance.changeState(backID, false);
		}
		Global.offerID = "null";
		Global.pitchResult = "null";
		// Cleared so the next opening sends the screen-shown event again.
		isStoreOpen = false;
	}

	public override void OnBack()
	{
		// Each back press closes only the topmost pop-up. The state changes only when none of them
		// is open.
		if (thanksGivingEvent.loadingScreen.activeSelf)
        {
            return;
        }
		if (MainMenuState.instance.notificationPopUp.activeSelf)
		{
			MainMenuState.instance.DisableNotificationPopUp();
			return;
		}
		if (MainMenuState.instance.textPopUp.activeSelf)
		{
			MainMenuState.instance.DisableTextPopUp();
			return;
		}
		if (MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
		{
			MainMenuState.instance.DisableLevelUpScreen();
			return;
		}
		if (invitePopUp.activeSelf)
		{
			SetInvitePopUp(false);
			return;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		Global.dismissType = "device_back";
		if (backID == StateID.UpgradeMenuState)
		{
			MenuSystem.instance.changeState(backID, true);
		}
		else
		{
			MenuSystem.instance.changeState(backID, false);
		}
	}

	public void CheckTwitterFollowed()
	{
		// Shows the thank-you message outside the main menu. The shown flag is set even when the
		// daily reward pop-up or a level-up held the message back, so it appears at most once.
		if (isTwitterFollowed && !twitterFollowedPopShown && MenuSystem.instance.CurrentStateID != StateID.MainMenuState)
		{
			if (DailyRewardSystem.instance.dailyRewardPopUp != null)
			{
				if (!DailyRewardSystem.instance.dailyRewardPopUp.activeSelf && !Global.isPlayerLevelUp)
				{
					SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("tyForFollowingUs") + "\n" + Localization.Get("youEarned") + " " + freePackCoinValues[4] + " " + Localization.Get("coins") + ", " + freePackGemValues[4] + " " + Localization.Get("gems"));
					CheckFreePacksAvailibility();
				}
			}
			else
			{
				if (!Global.isPlayerLevelUp)
				{
					SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("tyForFollowingUs") + "\n" + Localization.Get("youEarned") + " " + freePackCoinValues[4] + " " + Localization.Get("coins") + ", " + freePackGemValues[4] + " " + Localization.Get("gems"));
					CheckFreePacksAvailibility();
				}
			}
			twitterFollowedPopShown = true;
		}
	}

	public void SetInvitePopUp(bool isShow)
	{
		// Hides the career screen's invite pop-up so it is not left open under this one.
		if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
		{
			GetComponent<CareerState>().invitePopUp.SetActive(false);
		}
		invitePopUp.SetActive(isShow);
        if (!isShow)
        {
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		}
    }

    public void OnClickInvite()
    {
		if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
		{
			GetComponent<CareerState>().invitePopUp.SetActive(false);
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// Same music rule as FreeRewardSelector: music stops before leaving for Facebook when
		// online.
		if (!MenuSystem.CheckInternetConnection())
		{
			SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
		}
		else
		{
			SoundManager.instance.StopBGSound();
		}
		FacebookManager.instance.SendAppInvite(true);
	}
	public IEnumerator StartOfferTimer()
	{
		// The branch is chosen once, when the coroutine starts. A later change of Time.timeScale
		// does not move it into the other loop.
		if(Time.timeScale !=0)
		{
			while (isTimerRunning)
			{
				if (!string.IsNullOrEmpty(Global.OfferTriggerTime))
				{
					isTimerRunning = true;

					System.DateTime timerStartDate = System.Convert.ToDateTime(Global.OfferTriggerTime);

					TimeSpan timeGap;

					// Until the starter pack timer ends, the device clock is used. After that,
					// server time is used when online and the device clock is the offline
					// fallback.
					if (!PitchSystem.IsStarterPackTimerEnded)
					{
						timeGap = System.DateTime.Now - timerStartDate;
					}
					else
					{
						if (MenuSystem.CheckInternetConnection())
						{
							timeGap = SessionHandler.instance.currentTimeFromServer - timerStartDate;
						}
						else
						{
							timeGap = System.DateTime.Now - timerStartDate;
						}
					}

					// Offers last 96 hours from Global.OfferTriggerTime. Example: triggered 30
					// hours ago leaves 66 hours, shown as "2d:18h:0m".
					TimeSpan offerValidityTime = new TimeSpan(96, 0, 0);
					TimeSpan remaingTime = offerValidityTime - timeGap;

					int days = remaingTime.Days;
					int hours = remaingTime.Hours;
					int mins = remaingTime.Minutes;
					int sec = remaingTime.Seconds;

					string timeRemaining = days + "d:" + hours + "h:" + mins + "m";


					iAPMenuUIElements.iapCoinTabTimerText.text = timeRemaining;
					iAPMenuUIElements.iapGemTabTimerText.text = timeRemaining;

					// Past the end every TimeSpan component is zero or negative, so the "offer
					// ends" labels are hidden. Seconds are checked here but never displayed.
					if (days <= 0 && hours <= 0 && mins <= 0 && sec <= 0)
					{
						iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
						iAPMenuUIElements.gemTabOfferEnds.SetActive(false);
					}


				}
				yield return new WaitForSeconds(1f);
			}
		}
		else
		{
			unscaleTime = Time.unscaledTime;
			// run is evaluated once on entry. preTick starts at -1, so the first pass with tick at
			// 0 runs. WaitForEndOfFrame is used here because it still returns while the game is
			// paused.
			bool run = isTimerRunning && tick > preTick;
			while (run)
			{
				preTick = tick;
				if (!string.IsNullOrEmpty(Global.OfferTriggerTime))
				{
					isTimerRunning = true;

					System.DateTime timerStartDate = System.Convert.ToDateTime(Global.OfferTriggerTime);

					TimeSpan timeGap;

					// Unlike the running branch, this branch uses the device clock before the
					// starter pack ends only for non-payers.
					if (!PitchSystem.IsStarterPackTimerEnded && InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
					{
						timeGap = System.DateTime.Now - timerStartDate;
					}
					else
					{
						if (MenuSystem.CheckInternetConnection())
						{
							timeGap = SessionHandler.instance.currentTimeFromServer - timerStartDate;
						}
						else
						{
							timeGap = System.DateTime.Now - timerStartDate;
						}
					}

					TimeSpan offerValidityTime = new TimeSpan(96, 0, 0);
					TimeSpan remaingTime = offerValidityTime - timeGap;

					int days = remaingTime.Days;
					int hours = remaingTime.Hours;
					int mins = remaingTime.Minutes;
					int sec = remaingTime.Seconds;

					string timeRemaining = days + "d:" + hours + "h:" + mins + "m";


					iAPMenuUIElements.iapCoinTabTimerText.text = timeRemaining;
					iAPMenuUIElements.iapGemTabTimerText.text = timeRemaining;

					if (days <= 0 && hours <= 0 && mins <= 0 && sec <= 0)
					{
						iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
						iAPMenuUIElements.gemTabOfferEnds.SetActive(false);
					}
				}
				yield return new WaitForEndOfFrame();
			}
		}
	}

	public IEnumerator StartAllOfferTimer()
	{
		Debug.LogWarning("Global.currentOfferTriggerDate  : " + Global.currentOfferTriggerDate);
		while (true)
		{
			System.DateTime timerStartDate = System.Convert.ToDateTime(Global.currentOfferTriggerDate);

			System.DateTime timerEndDate = default(DateTime);
			switch (InAppPurchaseScript.typeOfPayer)
			{
				case TypeOfPayer.NonPayer:
					// The offer length in days comes from the first entry of the server payer or
					// non-payer data.
					timerEndDate = timerStartDate.AddDays(SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].numberOfDaysOfferValid);
					break;
				case TypeOfPayer.Payer:
					timerEndDate = timerStartDate.AddDays(SessionHandler.instance.serverDataConfigHandler.payerData[0].numberOfDaysOfferValid);
					break;
			}

			TimeSpan remaingTime;

			if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
			{
				System.DateTime starterPackTimerStartDate = System.Convert.ToDateTime(ServerDataConfigHandler.StarterPackStartTime1);
				// The starter pack window is three days from
				// ServerDataConfigHandler.StarterPackStartTime1. It replaces the offer countdown
				// only while more than 0 and at most 3 days remain. Example: started 1 day ago by
				// server time leaves 2 days, so the starter pack countdown is shown.
				System.DateTime starterPackTimerEndDate = starterPackTimerStartDate.AddDays(3);
				TimeSpan starterPackTimeRemaining = starterPackTimerEndDate - SessionHandler.instance.currentTimeFromServer;
				if (starterPackTimeRemaining.TotalDays>0 && starterPackTimeRemaining.TotalDays <= 3)
				{
					remaingTime = starterPackTimeRemaining;
				}
				else
				{
					remaingTime = timerEndDate - SessionHandler.instance.currentTimeFromServer;
				}
			}
			else
			{
				remaingTime = timerEndDate - SessionHandler.instance.currentTimeFromServer;
			}

			int days = remaingTime.Days;
			int hours = remaingTime.Hours;
			int mins = remaingTime.Minutes;
			int sec = remaingTime.Seconds;

			string timeRemaining = days + "d:" + hours + "h:" + mins + "m";


			for (int i = 0; i < iAPMenuUIElements.offerStackList.Count; i++)
			{
				if (iAPMenuUIElements.offerStackList[i] != null)
				{
					iAPMenuUIElements.offerStackList[i].timerText.text = timeRemaining;
				}
				else
				{
					// A null entry ends the countdown for good. StopCoroutine by name from inside
					// the coroutine means it does not resume after the yield below.
					StopCoroutine("StartAllOfferTimer");
					break;
				}
			}

			yield return new WaitForSeconds(1f);
		}
	}

	public IEnumerator StartSummerOfferTimer()
	{
		// Stops the general offer countdown first so the two coroutines do not both write the
		// offerStackList timer texts. OnEnter starts this one after StartAllOfferTimer, so this
		// one wins.
		StopCoroutine("StartAllOfferTimer");
		while (true)
		{
			System.DateTime timerEndDate = System.Convert.ToDateTime(ChineseNewYearEvent.endDateChineseEvent);
			TimeSpan remaingTime = timerEndDate - SessionHandler.instance.currentTimeFromServer;


			int days = remaingTime.Days;
			int hours = remaingTime.Hours;
			int mins = remaingTime.Minutes;
			int sec = remaingTime.Seconds;

			string timeRemaining = days + "d:" + hours + "h:" + mins + "m";

			for (int i = 0; i < iAPMenuUIElements.offerStackList.Count; i++)
			{
				if (iAPMenuUIElements.offerStackList[i] != null)
				{
					iAPMenuUIElements.offerStackList[i].timerText.text = timeRemaining;
				}
				else
				{
					StopCoroutine("StartSummerOfferTimer");
					break;
				}
			}
			yield return new WaitForSeconds(1f);

		}
	}

	public IEnumerator StartOfferStackTimer()
	{
		while (true)
		{

			// offerStackElementData must have at least as many entries as offerStackElements,
			// because both are read by the same index.
			for (int i = 0; i < iAPMenuUIElements.offerStackElements.Count; i++)
			{
				// When showTimer is false, myDate stays at default(DateTime) and the remaining
				// time comes out negative. bool.Parse accepts only "True" or "False" in any case
				// and throws FormatException for anything else.
				System.DateTime myDate = new System.DateTime();
				if (bool.Parse(iAPMenuUIElements.offerStackElementData[i].showTimer))
				{
					// An endDate containing "-1" means there is no fixed end, and the end is
					// startDate plus validDays. Example: a start on day 1 at 10:00 with validDays
					// "7" ends on day 8 at 10:00.
					if (iAPMenuUIElements.offerStackElementData[i].endDate.Contains("-1"))
					{
						myDate = DateTime.Parse(iAPMenuUIElements.offerStackElementData[i].startDate).AddDays(int.Parse(iAPMenuUIElements.offerStackElementData[i].validDays));
					}
					else
					{
						myDate = DateTime.Parse(iAPMenuUIElements.offerStackElementData[i].endDate);
					}
				}
                TimeSpan remaingTime = myDate - SessionHandler.instance.currentTimeFromServer;

				int days = remaingTime.Days;
                int hours = remaingTime.Hours;
                int mins = remaingTime.Minutes;
                int sec = remaingTime.Seconds;

				string timeRemaining = days + "d:" + hours + "h:" + mins + "m";

				if (iAPMenuUIElements.offerStackElements[i] != null)
				{
					iAPMenuUIElements.offerStackElements[i].timerText.text = timeRemaining;
				}
				else
				{
					// A null element ends this coroutine after the current pass.
					StopCoroutine("StartOfferStackTimer");
					break;
				}
			}
			yield return new WaitForSeconds(1f);
		}
	}
}
