using System;
using System.Collections;
using System.Collections.Generic;
using ArabicSupport;
using Facebook.Unity;
using Planet_Unity.Scripts;
using Playblazer;
using PurchaseOfferList;
using PurchasePackHandler;
using TiltingPoint;
using UnityEngine;
using UnityEngine.UI;

public partial class CitySelectionState : MenuState
{
  public void ShowAllLevelsCompletePopUp()
  {
    // Runs when the all-complete flag is set and no daily reward, level-up or onboarding is
    // showing. It also runs during the cityMapScreenMovement onboarding step, whatever the flag
    // says.
    if ((Global.allLevelComplete && !Global.isShowingDailyReward && (!Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying)) || OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.cityMapScreenMovement)
    {
      // Star counts sit in one flat array, one block per city, starting at cityID times that
      // city's level count. City 2 with 20 levels reads indices 40 to 59.
      int firstLevelIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
      int threeStarCount = 0;
      int completedCount = 0;
      for (int index = firstLevelIndex; index < firstLevelIndex + Global.totalLevelsPerCity[Global.cityID]; ++index)
      {
        // Only star values 1 to 3 count. Any other value, such as 0, leaves the level uncounted.
        switch (Global.starsAchievedPerLevel[index])
        {
          case 1:
          case 2:
            ++completedCount;
            break;
          case 3:
            ++threeStarCount;
            ++completedCount;
            break;
        }
      }
      // For city 14 the completion and three-star counts are raised to the full level count once
      // they reach the total minus ten. With 30 levels, 20 completed levels count as all complete.
      if (Global.cityID == 14)
      {
        if (completedCount == Global.totalLevelsPerCity[Global.cityID] - 10)
          completedCount = Global.totalLevelsPerCity[Global.cityID];
        if (threeStarCount == Global.totalLevelsPerCity[Global.cityID] - 10)
          threeStarCount = Global.totalLevelsPerCity[Global.cityID];
      }
      if (completedCount == Global.totalLevelsPerCity[Global.cityID])
      {
        // Cities 0 to 5 use seg_container slots 6 to 11, and cities 6 to 16 use slots 24 to 34.
        // Any other city ID sends nothing. The slot is set before the events go out, so each
        // milestone is sent once per saved flag.
        switch (Global.cityID)
        {
          case 0:
            if (!Global.seg_container[6])
            {
              Global.seg_container[6] = true;
              Global.seg_temp_container[6] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_1);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_1.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 1:
            if (!Global.seg_container[7])
            {
              Global.seg_container[7] = true;
              Global.seg_temp_container[7] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_2);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_2.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 2:
            if (!Global.seg_container[8])
            {
              Global.seg_container[8] = true;
              Global.seg_temp_container[8] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_3);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_3.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 3:
            if (!Global.seg_container[9])
            {
              Global.seg_container[9] = true;
              Global.seg_temp_container[9] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_4);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_4.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 4:
            if (!Global.seg_container[10])
            {
              Global.seg_container[10] = true;
              Global.seg_temp_container[10] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_5);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_5.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 5:
            if (!Global.seg_container[11])
            {
              Global.seg_container[11] = true;
              Global.seg_temp_container[11] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_6);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_6.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 6:
            if (!Global.seg_container[24])
            {
              Global.seg_container[24] = true;
              Global.seg_temp_container[24] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_7);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_7.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 7:
            if (!Global.seg_container[25])
            {
              Global.seg_container[25] = true;
              Global.seg_temp_container[25] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_8);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_8.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 8:
            if (!Global.seg_container[26])
            {
              Global.seg_container[26] = true;
              Global.seg_temp_container[26] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_9);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_9.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 9:
            if (!Global.seg_container[27])
            {
              Global.seg_container[27] = true;
              Global.seg_temp_container[27] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_10);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_10.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 10:
            if (!Global.seg_container[28])
            {
              Global.seg_container[28] = true;
              Global.seg_temp_container[28] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_11);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_11.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 11:
            if (!Global.seg_container[29])
            {
              Global.seg_container[29] = true;
              Global.seg_temp_container[29] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_12);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_12.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 12:
            if (!Global.seg_container[30])
            {
              Global.seg_container[30] = true;
              Global.seg_temp_container[30] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_13);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_13.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 13:
            if (!Global.seg_container[31])
            {
              Global.seg_container[31] = true;
              Global.seg_temp_container[31] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_14);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_14.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 14:
            if (!Global.seg_container[32])
            {
              Global.seg_container[32] = true;
              Global.seg_temp_container[32] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_15);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_15.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 15:
            if (!Global.seg_container[33])
            {
              Global.seg_container[33] = true;
              Global.seg_temp_container[33] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_16);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_16.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
          case 16:
            if (!Global.seg_container[34])
            {
              Global.seg_container[34] = true;
              Global.seg_temp_container[34] = true;
              AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_17);
              TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_city_completed_17.ToString(), (Dictionary<string, string>) null, true);
              break;
            }
            break;
        }
        // The first popup is for completing every level without three stars on all of them. It is
        // shown once per city, and only while the three-star popup has not been marked as seen.
        if (!Global.lastLevelPopUpShowedPerCity[Global.cityID] && threeStarCount != Global.totalLevelsPerCity[Global.cityID] && !Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[Global.cityID])
        {
          this.allLevelsCompletePopUpStars[0].SetActive(false);
          // Invoke runs after this method returns, so the animators are triggered only once the
          // popup has been activated below.
          this.Invoke("SetAllLevelCompletePopUpGirlAnimation", 0.2f);
          if (Global.cityID == 14)
          {
            if (Global.oldLanguageSelected == "Arabic")
            {
              this.allLevelsCompletePopUpText.text = ArabicFixer.Fix(Localization.ReplaceLocalize("onboarding106New", "[City Name]", Localization.Get(this.cityKeys[Global.cityID])));
              // Only MiddleLeft is flipped to MiddleRight for right-to-left text. Any other
              // alignment is kept.
              if (this.allLevelsCompletePopUpText.alignment == TextAnchor.MiddleLeft)
                this.allLevelsCompletePopUpText.alignment = TextAnchor.MiddleRight;
            }
            else
              this.allLevelsCompletePopUpText.text = Localization.ReplaceLocalize("onboarding106New", "[City Name]", Localization.Get(this.cityKeys[Global.cityID]));
          }
          else if (Global.oldLanguageSelected == "Arabic")
          {
            this.allLevelsCompletePopUpText.text = ArabicFixer.Fix(Localization.ReplaceLocalize("onboarding106", "[City Name]", Localization.Get(this.cityKeys[Global.cityID])));
            if (this.allLevelsCompletePopUpText.alignment == TextAnchor.MiddleLeft)
              this.allLevelsCompletePopUpText.alignment = TextAnchor.MiddleRight;
          }
          else
            this.allLevelsCompletePopUpText.text = Localization.ReplaceLocalize("onboarding106", "[City Name]", Localization.Get(this.cityKeys[Global.cityID]));
          // The city map canvas and its parent are hidden while the popup is up.
          // DisableAllLevelComplete restores them.
          this.allLevelsCompletedPopUp.transform.parent.gameObject.SetActive(true);
          this.allLevelsCompletedPopUp.SetActive(true);
          this.CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
          this.CityMapScreenCanvas.SetActive(false);
          SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
          // Persisted right away, so the completion popup does not show again after a restart.
          Global.lastLevelPopUpShowedPerCity[Global.cityID] = true;
          Global.SaveCityDetails();
          Global.SaveChallengeCityDetails();
          SoundManager.instance.PlaySFX(SoundState.SFX_GREAT_WIN);
          SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
        }
        else if (!Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[Global.cityID] && threeStarCount == Global.totalLevelsPerCity[Global.cityID])
        {
          if (Global.cityID == 14)
          {
            if (Global.oldLanguageSelected == "Arabic")
            {
              this.allLevelsCompletePopUpText.text = ArabicFixer.Fix(Localization.ReplaceLocalize("spaceStreetAllLevelCompleteText", "[City Name]", Localization.Get(this.cityKeys[Global.cityID])));
              if (this.allLevelsCompletePopUpText.alignment == TextAnchor.MiddleLeft)
                this.allLevelsCompletePopUpText.alignment = TextAnchor.MiddleRight;
            }
            else
              this.allLevelsCompletePopUpText.text = Localization.ReplaceLocalize("spaceStreetAllLevelCompleteText", "[City Name]", Localization.Get(this.cityKeys[Global.cityID]));
          }
          else if (Global.oldLanguageSelected == "Arabic")
          {
            this.allLevelsCompletePopUpText.text = ArabicFixer.Fix(Localization.ReplaceLocalize("onboarding110", "[City Name]", Localization.Get(this.cityKeys[Global.cityID])));
            if (this.allLevelsCompletePopUpText.alignment == TextAnchor.MiddleLeft)
              this.allLevelsCompletePopUpText.alignment = TextAnchor.MiddleRight;
          }
          else
            this.allLevelsCompletePopUpText.text = Localization.ReplaceLocalize("onboarding110", "[City Name]", Localization.Get(this.cityKeys[Global.cityID]));
          SoundManager.instance.PlaySFX(SoundState.SFX_GREAT_WIN);
          this.Invoke("SetAllLevelCompletePopUpGirlAnimation", 0.2f);
          this.allLevelsCompletedPopUp.transform.parent.gameObject.SetActive(true);
          this.allLevelsCompletedPopUp.SetActive(true);
          this.CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
          this.CityMapScreenCanvas.SetActive(false);
          Global.SaveCityDetails();
          Global.SaveChallengeCityDetails();
          SoundManager.instance.PlaySFX(SoundState.SFX_FIREWORK);
          SoundManager.instance.PlaySFX(SoundState.SFX_GREAT_WIN);
        }
      }
    }
    // Set on every call, whether or not a popup was shown.
    this.ischeckforSpaceStreetOnBoarding = true;
  }

  /// <summary>
  /// The trigger names must match parameters defined on the two animator controllers.
  /// </summary>
  private void SetAllLevelCompletePopUpGirlAnimation()
  {
    this.allLevelCompletePopUpPizzaGirlAnimator.SetTrigger("IsLevelComplete");
    this.allLevelCompletePopUpPizzaBoyAnimator.SetTrigger("AllLevelComplete");
  }

  public void DisableAllLevelComplete()
  {
    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    if (this.allLevelsCompletedPopUp.activeSelf)
    {
      // Closing either popup text marks the three-star popup as seen for this city.
      Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[Global.cityID] = true;
      this.allLevelsCompletedPopUp.transform.parent.gameObject.SetActive(false);
      this.allLevelsCompletedPopUp.SetActive(false);
      this.CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
      this.CityMapScreenCanvas.SetActive(true);
      Global.SaveCityDetails();
      PBManager.instance.SaveRegenPopUpData(true);
    }
    // Cleared even when no popup was open, so ShowAllLevelsCompletePopUp stays idle until the flag
    // is set again.
    Global.allLevelComplete = false;
    this.ShowCruiseRoyaleOnBoarding();
  }

  public void OnClickCustomAchievementButton()
  {
    // Set before the onboarding and back-disabled checks, so it is cleared even when the tap is
    // ignored.
    this.CanHideCityselection = false;
    if (this.isbubbleTeaOnboardingEnabled || this.isSpaceStreetOnBoardingEnabled || MenuSystem.isBackDisabled)
      return;
    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    // Set before the state change, so it is already in place when AchievementState is entered.
    AchievementsState.fromCitySelectionState = true;
    MenuSystem.instance.changeState(StateID.AchievementState, true);
  }

  public void OnClickAchievementButton()
  {
    if (this.isbubbleTeaOnboardingEnabled || this.isSpaceStreetOnBoardingEnabled)
      return;
    if ((UnityEngine.Object) FacebookFriendDisplaySorter.instance != (UnityEngine.Object) null && FacebookFriendDisplaySorter.instance.isSort && MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
      FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);
    // Online, achievements are submitted again before the list opens. The list opens offline too.
    if (MenuSystem.CheckInternetConnection())
      GPAchievementManager.instance.AddAchivementAgain();
    GooglePlayServices.instance.DisplayAchievement();
  }

  public void OnClickGooglePlayLogin()
  {
    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    // Offline, the no-internet popup is shown instead of attempting sign-in.
    if (MenuSystem.CheckInternetConnection())
      GooglePlayServices.instance.LogIn();
    else
      MainMenuState.instance.ShowNoInternetPopup();
  }

  public void EnableOfferButton()
  {
    if (!SessionHandler.instance.IsOfferAvailable() || !MenuSystem.CheckInternetConnection() || ServerDataConfigHandler.IsStarterPackExpired)
      ;
  }

  public void DisableCustomerSupportPopup()
  {
    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    // When closed from the level selection screen, that screen is entered again instead of relying
    // on the city map.
    if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && MenuSystem.instance.GetComponent<LevelSelection>())
      MenuSystem.instance.GetComponent<LevelSelection>().OnEnter();
    this.customerSupportPopup.transform.parent.gameObject.SetActive(false);
    this.customerSupportPopup.SetActive(false);
    // The null checks allow this popup to be used from states where the city map canvas is not
    // assigned.
    if ((UnityEngine.Object) this.CityMapScreenCanvas != (UnityEngine.Object) null)
    {
      this.CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
      this.CityMapScreenCanvas.SetActive(true);
    }
    // Cruise Royale onboarding is offered only from player level 7 and only on the city map.
    if (PlayerExperience.PL >= 7 && MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
      this.ShowCruiseRoyaleOnBoarding();
    // The offer pack check and the location discount run only on the city map screen.
    if (MenuSystem.instance.CurrentStateID != StateID.CitySelectionState)
      return;
    PitchSystem.instance.CheckOfferPackTriggerCondition();
    this.ShowLocationDiscount(6);
  }

  public void EnableCustomerSupportPopup()
  {
    this.customerSupportPopup.transform.parent.gameObject.SetActive(true);
    this.customerSupportPopup.SetActive(true);
    if ((UnityEngine.Object) this.CityMapScreenCanvas != (UnityEngine.Object) null)
    {
      this.CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
      this.CityMapScreenCanvas.SetActive(false);
    }
    // The for-sale text is localized only on the city map.
    if (MenuSystem.instance.CurrentStateID != StateID.CitySelectionState)
      return;
    this.LocalLizeForSaletext();
  }

  public void OnClickFBButton()
  {
    if (this.isbubbleTeaOnboardingEnabled || this.isSpaceStreetOnBoardingEnabled || MenuSystem.isBackDisabled)
      return;
    if ((UnityEngine.Object) FacebookFriendDisplaySorter.instance != (UnityEngine.Object) null && FacebookFriendDisplaySorter.instance.isSort && MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
      FacebookFriendDisplaySorter.instance.ReSet(FacebookFriendDisplaySorter.instance.currentIndex);
    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    MenuSystem.instance.changeState(StateID.CareerState, true);
  }

  private void SetFriendsUI()
  {
    // Skipped when offline or when the leaderboard list is empty.
    if (!MenuSystem.CheckInternetConnection() || FacebookManager.playerLeaderBoardList.Count <= 0)
      return;
    FacebookManager.instance.SetCityFriendsUI();
  }

  /// <summary>
  /// Returns when there is no previous session time, when fewer than 17 days have passed, or when
  /// this has already been checked on this instance.
  /// </summary>
  private void CheckWelcomeBackReward()
  {
    if (string.IsNullOrEmpty(SessionHandler.instance.previousWeekDaySessionData.sessionStartTime) || (DateTime.Now - Convert.ToDateTime(SessionHandler.instance.previousWeekDaySessionData.sessionStartTime)).TotalDays < 17.0 || this.isFifteenDayRewardChecked)
      return;
    this.isFifteenDayRewardChecked = true;
    this.welcomeBackRewardPopUp.transform.parent.gameObject.SetActive(true);
    this.welcomeBackRewardPopUp.SetActive(true);
    this.CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
    this.CityMapScreenCanvas.SetActive(false);
  }

  public void OnClickClaimWelcomeBackReward()
  {
    MainMenuState.dontUpdateHUD = false;
    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    this.welcomeBackRewardPopUp.transform.parent.gameObject.SetActive(false);
    this.welcomeBackRewardPopUp.SetActive(false);
    this.CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
    this.CityMapScreenCanvas.SetActive(true);
    // The reward is paid in the currency logged as PC. The GC fields below are zeroed to match.
    GameManager.TG += Global.welcomeBackRewardAmount;
    PlayerExperience.IncreaseXPForSourceAndSync();
    // These fields describe this grant and are filled before currency_sourced is sent. Keep them
    // ahead of SendAnalyticsEvent.
    Global.sourceType = "Welcome Back Reward";
    Global.gcSourced = "0";
    Global.pcSourced = Global.welcomeBackRewardAmount.ToString();
    Global.gcSourcedDouble = 0.0;
    Global.pcSourcedDouble = Global.welcomeBackRewardAmount;
    Global.monetizedGCCollection = Global.monetizedGCCollection;
    Global.monetizedPCCollection += Global.welcomeBackRewardAmount;
    Global.sourceName = "null";
    Global.offerID = "null";
    Global.pitchResult = "null";
    Global.pitchID = "null";
    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
    MainMenuState.instance.UpdateTreasury();
  }

  public void ReLocalizeCityNames()
  {
    // cities and Global.citiesUnlocked share indices, so citiesUnlocked needs at least
    // cities.Length entries. Only the label set that matches the lock state is re-localized.
    for (int index = 0; index < this.cities.Length; ++index)
    {
      if (Global.citiesUnlocked[index])
      {
        this.cities[index].unlockedCityName.CheckLocalization();
        this.cities[index].unlockedStreetName.CheckLocalization();
      }
      else
      {
        this.cities[index].lockedCityName.CheckLocalization();
        this.cities[index].lockedStreetName.CheckLocalization();
      }
    }
    this.discountTagOffText.CheckLocalization();
    this.underConstructiontext.CheckLocalization();
    this.newQuestAvailableText.CheckLocalization();
    this.menuHUDCoinOfferLabel.CheckLocalization();
    this.menuHUDGemOfferLabel.CheckLocalization();
    this.thanksgivingBestValue.CheckLocalization();
    this.chineseOfferBestValue.CheckLocalization();
    this.cyberMondayBestValue.CheckLocalization();
    this.christmasOfferBestValue.CheckLocalization();
  }

  public void DisplayCarnivalAnnouncementPopup()
  {
    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    // An active seasonal event announcement takes precedence over the challenge popup.
    if (SeasonalEventManager.instance.canShowAnnouncementTimerForSeasonalEvent)
      this.SeasonalEventAnnouncementPopUp.SetActive(true);
    else
      this.DisplayChallengePopUp();
  }

  /// <summary>
  /// A multiplier above 1 switches to the extra-reward layout.
  /// </summary>
  private void DisplayChallengePopUp()
  {
    bool hasExtraReward = false;
    if (Global.carnivalChallengeRewardMultipierInPercent > 1f)
      hasExtraReward = true;
    if (hasExtraReward)
      this.txt_carnivalAnouncementPercentage.text = "+" + (Global.carnivalChallengeRewardMultipierInPercent * 100f - 100f) + "%";
    this.obj_ExtraRewardOnChallengeAnnouncement.SetActive(hasExtraReward);
    this.obj_NormalRewardOnChallengeAnnouncement.SetActive(!hasExtraReward);
    this.challengeCoinRewardText.text = Global.challengeCoinRewarded[Global.cityID].ToString();
    this.challengeGemRewardText.text = Global.challengeGemRewarded[Global.cityID].ToString();
    this.ChallengeCoinReward_MultiplierText.text = (Global.challengeCoinRewarded[Global.cityID] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
    this.ChallengeGemReward_MultiplierText.text = (Global.challengeGemRewarded[Global.cityID] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
    this.carnivalAnouncementTimerPopup.SetActive(true);
  }

  public void CloseCarnivalAnnouncementPopup()
  {
    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    this.carnivalAnouncementTimerPopup.SetActive(false);
  }

  public static bool isAnnouncingFirstTimeForTheMonth
  {
    get
    {
      // Defaults to true when the key has never been saved, so the first announcement opens its
      // popup.
      return PlayerPrefsX.GetBool("isAnnouncingFirstTimeForTheMonth", true);
    }
    set
    {
      PlayerPrefsX.SetBool("isAnnouncingFirstTimeForTheMonth", value);
    }
  }

  public void LoadAnnouncementStartTime()
  {
    Global.LoadDate();
    Global.LoadMonth();
    Global.LoadYear();
    Global.LoadTime();
    // A cityIDForEnableChallenge of -1 means no challenge is scheduled.
    if (Global.cityIDForEnableChallenge == -1 || string.IsNullOrEmpty(Global.ChallengeTriggerTime))
      return;
    // The announcement window runs from three days before ChallengeTriggerTime up to the trigger
    // time. A trigger at noon on day D opens the window at noon on day D minus 3.
    // Convert.ToDateTime throws on a string it cannot parse.
    this.startDateCarnivalAnnouncement = Convert.ToDateTime(Global.ChallengeTriggerTime).AddDays(-3.0);
    this.endDateCarnivalAnnouncement = Convert.ToDateTime(Global.ChallengeTriggerTime);
    if (MenuSystem.CheckInternetConnection())
    {
      // Online, the window is checked against server time; offline, against the device clock. The
      // start is inclusive and the end exclusive.
      if (this.startDateCarnivalAnnouncement > SessionHandler.instance.currentTimeFromServer || !(SessionHandler.instance.currentTimeFromServer < this.endDateCarnivalAnnouncement))
        return;
      this.canShowAnnouncementTimer = true;
      this.StartCoroutine(this.CheckForAnnouncementPopupAndTimer());
    }
    else
    {
      if (!(this.startDateCarnivalAnnouncement <= DateTime.Now) || !(DateTime.Now < this.endDateCarnivalAnnouncement))
        return;
      this.canShowAnnouncementTimer = true;
      this.StartCoroutine(this.CheckForAnnouncementPopupAndTimer());
    }
  }

  /// <summary>
  /// Waits until onboarding, the daily quest animation and the daily quest UI are all finished
  /// before the countdown button or popup appears.
  /// </summary>
  private IEnumerator CheckForAnnouncementPopupAndTimer()
  {
    yield return new WaitUntil(() =>
    {
      if (!OnBoarding.instance.onBoardingPlaying && !DailyQuestUIHandler.isDailyQuestAnimationPlaying)
        return !DailyQuestUIHandler.Instance.isUIActive;
      return false;
    });
    this.carnivalAnouncementTimerButton.SetActive(true);
    // The popup opens automatically once per announcement window. The flag is set back to true
    // when the countdown ends, so the next window opens it again.
    if (CitySelectionState.isAnnouncingFirstTimeForTheMonth)
    {
      this.DisplayChallengePopUp();
      CitySelectionState.isAnnouncingFirstTimeForTheMonth = false;
    }
    while (this.canShowAnnouncementTimer)
    {
      yield return new WaitForSeconds(0.2f);
      TimeSpan timeSpan;
      if (MenuSystem.CheckInternetConnection())
        timeSpan = this.endDateCarnivalAnnouncement - SessionHandler.instance.currentTimeFromServer;
      else
        timeSpan = this.endDateCarnivalAnnouncement - DateTime.Now;
      int days = timeSpan.Days;
      int hours = timeSpan.Hours;
      int minutes = timeSpan.Minutes;
      int seconds = timeSpan.Seconds;
      // Seconds are left out of the shown text. A remaining time of 1 day 3 h 20 m 45 s shows as
      // "1d:3h:20m".
      string timeRemaining = days.ToString() + "d:" + hours + "h:" + minutes + "m";
      this.carnivalAnouncementTimerText.text = timeRemaining;
      this.carnivalAnouncementTimerTextForPopup.text = timeRemaining;
      // The countdown ends when the day, hour, minute and second parts are all zero or below.
      if (days <= 0 && hours <= 0 && minutes <= 0 && seconds <= 0)
      {
        this.canShowAnnouncementTimer = false;
        CitySelectionState.isAnnouncingFirstTimeForTheMonth = true;
        this.carnivalAnouncementTimerButton.SetActive(false);
        // The challenge is unlocked only when online at the moment the countdown ends. Offline,
        // the button is hidden and the loop stops without unlocking.
        if (Global.cityIDForEnableChallenge != -1 && MenuSystem.CheckInternetConnection())
        {
          Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = true;
          Global.SaveChallengeCityDetails();
          this.settingChallengeUI();
        }
      }
    }
  }

  /// <summary>
  /// Loops while a start time is stored. Clearing it at expiry ends the coroutine.
  /// </summary>
  private IEnumerator LocationDiscountTimer()
  {
    while (!string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew))
    {
      yield return new WaitForSeconds(1f);
      // The discount lasts 8 hours from its start time. A start at 09:00 expires at 17:00.
      DateTime expiryTime = Convert.ToDateTime(Global.LocationDiscountStartTimeNew).AddHours(8.0);
      TimeSpan timeSpan = expiryTime - DateTime.Now;
      int days = timeSpan.Days;
      int hours = timeSpan.Hours;
      int minutes = timeSpan.Minutes;
      int seconds = timeSpan.Seconds;
      this.cityUnlockPopUpDiscountTimer.text = days.ToString() + "d:" + hours + "h:" + minutes + "m";
      if (hours <= 0 && minutes <= 0 && seconds <= 0)
      {
        this.forSaleDiscountTag.SetActive(false);
        Global.LocationDiscountStartTimeNew = string.Empty;
        this.cityUnlockPopUpDiscountTimerObject.SetActive(false);
        Global.IsLocationDiscountTimerExpiredNew = true;
      }
    }
  }

  public void OnClickHotAirBalloon()
  {
    // The disabled-tap sound marks the balloon as not selectable. It reuses the city-not-unlocked
    // popup with the name left blank.
    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
    this.cityNotImplementedName.text = string.Empty;
    if (Global.oldLanguageSelected == "Arabic")
    {
      this.cityNotImplementedDesc.text = ArabicFixer.Fix(Localization.Get("hotAirBaloonDesc"));
      if (this.cityNotImplementedDesc.alignment == TextAnchor.MiddleLeft)
        this.cityNotImplementedDesc.alignment = TextAnchor.MiddleRight;
    }
    else
      this.cityNotImplementedDesc.text = Localization.Get("hotAirBaloonDesc");
    this.cityNotUnlockedPopUp.transform.parent.gameObject.SetActive(true);
    this.cityNotUnlockedPopUp.SetActive(true);
    this.CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
    this.CityMapScreenCanvas.SetActive(false);
  }
}
