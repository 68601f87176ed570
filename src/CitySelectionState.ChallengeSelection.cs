using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using ArabicSupport;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;

public partial class CitySelectionState : MenuState
{
    /// <summary>
    /// Only the -1 check uses index; the challenge labels are written to the city at
    /// Global.cityIDForEnableChallenge, whatever index is passed.
    /// </summary>
    public void LocalizeChallangeText(int index)
    {
        // Only the first label is null-checked; the second is assumed present whenever the first
        // is.
        if (cruiseRoyaltext[0] != null)
        { 
            if (Global.oldLanguageSelected == "Arabic")
            {
                cruiseRoyaltext[0].text = ArabicFixer.Fix(Localization.Get("cruiseRoyale"), false, false);
                cruiseRoyaltext[1].text = ArabicFixer.Fix(Localization.Get("cruiseRoyale"), false, false);
                // Only MiddleLeft is flipped to MiddleRight; other anchors are kept. The
                // non-Arabic branch never changes alignment.
                if (cruiseRoyaltext[0].alignment == TextAnchor.MiddleLeft)
                {
                    cruiseRoyaltext[0].alignment = TextAnchor.MiddleRight;
                }
                if (cruiseRoyaltext[1].alignment == TextAnchor.MiddleLeft)
                {
                    cruiseRoyaltext[1].alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                cruiseRoyaltext[0].text = Localization.Get("cruiseRoyale");
                cruiseRoyaltext[1].text = Localization.Get("cruiseRoyale");
            }
        }

        if (index != -1)
        {
            //LocalizeText for arabic lang challange Indicator
            if (Global.oldLanguageSelected == "Arabic")
            {
                cities[Global.cityIDForEnableChallenge].carnivalChallengeButtonText.text = ArabicFixer.Fix(Localization.Get("challenge"), false, false);
                cities[Global.cityIDForEnableChallenge].challengeText.text = ArabicFixer.Fix(Localization.Get("challenge1"), false, false);
                cities[Global.cityIDForEnableChallenge].carnivalText.text = ArabicFixer.Fix(Localization.Get("carnival1"), false, false);
                // Both lines are joined with "\n" before Fix, so they are shaped as one string.
                cities[Global.cityIDForEnableChallenge].carnivalChallangeText1.text = ArabicFixer.Fix(Localization.Get("carnival1") + "\n" + Localization.Get("challenge1"), false, false);
                cities[Global.cityIDForEnableChallenge].carnivalChallangeText2.text = ArabicFixer.Fix(Localization.Get("carnival1") + "\n" + Localization.Get("challenge1"), false, false);
                if (cities[Global.cityIDForEnableChallenge].carnivalChallengeButtonText.alignment == TextAnchor.MiddleLeft)
                {
                    cities[Global.cityIDForEnableChallenge].carnivalChallengeButtonText.alignment = TextAnchor.MiddleRight;
                }
                if (cities[Global.cityIDForEnableChallenge].challengeText.alignment == TextAnchor.MiddleLeft)
                {
                    cities[Global.cityIDForEnableChallenge].challengeText.alignment = TextAnchor.MiddleRight;
                }
                if (cities[Global.cityIDForEnableChallenge].carnivalText.alignment == TextAnchor.MiddleLeft)
                {
                    cities[Global.cityIDForEnableChallenge].carnivalText.alignment = TextAnchor.MiddleRight;
                }
                if (cities[Global.cityIDForEnableChallenge].carnivalChallangeText1.alignment == TextAnchor.MiddleLeft)
                {
                    cities[Global.cityIDForEnableChallenge].carnivalChallangeText1.alignment = TextAnchor.MiddleRight;
                }
                if (cities[Global.cityIDForEnableChallenge].carnivalChallangeText2.alignment == TextAnchor.MiddleLeft)
                {
                    cities[Global.cityIDForEnableChallenge].carnivalChallangeText2.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                //LocalizeText For Other Language
                cities[Global.cityIDForEnableChallenge].carnivalChallengeButtonText.text = Localization.Get("challenge");
                cities[Global.cityIDForEnableChallenge].challengeText.text = Localization.Get("challenge1");
                cities[Global.cityIDForEnableChallenge].carnivalText.text = Localization.Get("carnival1");
                cities[Global.cityIDForEnableChallenge].carnivalChallangeText1.text = Localization.Get("carnival1") + "\n" + Localization.Get("challenge1");
                cities[Global.cityIDForEnableChallenge].carnivalChallangeText2.text = Localization.Get("carnival1") + "\n" + Localization.Get("challenge1");
            }
        }

        // During a seasonal event, city slot 6 gets its labels regardless of which city hosts the
        // carnival.
        if (SeasonalEventManager.isSeasonalEventRunning)
        {
            if (Global.oldLanguageSelected == "Arabic")
            {
                cities[6].challengeText.text = ArabicFixer.Fix(Localization.Get("challenge1"), false, false);
                cities[6].carnivalText.text = ArabicFixer.Fix(Localization.Get("valentine"), false, false);
                if (cities[6].challengeText.alignment == TextAnchor.MiddleLeft)
                {
                    cities[6].challengeText.alignment = TextAnchor.MiddleRight;
                }
                if (cities[6].carnivalText.alignment == TextAnchor.MiddleLeft)
                {
                    cities[6].carnivalText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                //LocalizeText For Other Language
                cities[6].challengeText.text = Localization.Get("challenge1");
                cities[6].carnivalText.text = Localization.Get("valentine");
            }
        }
    }

	//GetCityIDForEnableChallenge
	public void GetCityIDForEnableChallenge ()
	{
		//CarnivalStart		
		if (SeasonalEventManager.isConflictsWithChallenge || IsChallengeForCurrentWeekCompleted || SessionHandler.IsChallengeExpiredWithoutInternet)
			return;
		
		int count = 0;
		for (int i = 0; i < Global.citiesUnlocked.Length; i++) {			
			// The bound is inclusive: index totalCitiesImplemented is still processed.
			if (i <= Global.totalCitiesImplemented) {
				if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
					cities [i].cityHighlight.SetActive (false);
				}
				if (i != 0 && Global.citiesUnlocked [i] == true) {
					count++;
				}
			}
		}

		if (MenuSystem.instance.CurrentStateID.Equals (StateID.CitySelectionState)) {
			// All highlights are cleared first so that only the latest unlocked city stays
			// highlighted.
			cities [Global.LatestUnlockedCityID].cityHighlight.SetActive (true);
		}

		// Players below level 3 still get the highlight update but no challenge selection.
		if (PlayerExperience.PL < 3)
			return;

		//Lfired_Enable_Send Logic
		string citiesAvailability = string.Empty;
		string citiesAvailabilityChallenge = string.Empty;
		// Both lists need a city that is unlocked, not completed and not enabled. They differ only
		// in the upper bound, and both bounds are inclusive.
		for (int i = 0; i < Global.citiesUnlocked.Length; i++) {

			//New Logic for setup Challenges
			if (Global.citiesUnlocked [i] == true && Global.isChallangeCompleted [i] == false && Global.isChallengeEnabled [i] == false && i <= Global.totalCitiesImplementedForChallengeMode) {
				citiesAvailability = citiesAvailability + i + ",";
			}

			if (Global.citiesUnlocked [i] == true && Global.isChallangeCompleted [i] == false && Global.isChallengeEnabled [i] == false && i <= Global.totalCitiesImplemented) {
				citiesAvailabilityChallenge = citiesAvailabilityChallenge + i + ",";
			}

			//Lfired_Enable_Send()
			if (Global.isChallengeEnabled [i] == true) {
				if (Global.Lfirebase_Enabled [i] == false) {
					Global.Lfirebase_Enabled [i] = true;
					Global.SaveLFiredEnable ();
				}
			}
		}

		// A stored trigger older than 5 days is dropped only while the challenge button is hidden.
		// Triggered at day 0 and checked at day 5.5, it is cleared; at exactly 5 days it is kept.
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState && Global.cityIDForEnableChallenge != -1 && !String.IsNullOrEmpty (Global.ChallengeTriggerTime) && cities [Global.cityIDForEnableChallenge].challangeButton != null && !cities [Global.cityIDForEnableChallenge].challangeButton.activeSelf) {
			
			DateTime triggerTime = Convert.ToDateTime (Global.ChallengeTriggerTime);
			if ((SessionHandler.instance.currentTimeFromServer - triggerTime).TotalDays > 5d) {
				Global.ChallengeTriggerTime = string.Empty;
			}	
		}

		// Runs after the expiry check above, so a cleared trigger time gets a new enable date in
		// the same pass.
		if (string.IsNullOrEmpty (Global.ChallengeTriggerTime) == true && Global.cityIDForEnableChallenge != -1) {
			//Challenage Enable Date assignment
			CalculateChallengeEnableDate ();
		}


		if (Global.cityIDForEnableChallenge == -1) {

			int cityIDForWeekend = -1;
			// Newly added cities take priority. This path returns before the reset and the
			// analytics below.
			if (IsNewChallengeCityImplemented () && cityIndexForChallenge != -1) {
				Global.cityIDForEnableChallenge = cityIndexForChallenge;
				if (Global.cityIDForEnableChallenge != -1) {
					//Challenage Enable Date assignment
					CalculateChallengeEnableDate ();
				}
				return;
			}		

			//Checking each individual instead of checking all together
			AreAllCityChallengesComplete ();
			// While the flag is set, completion, unlocked level (back to 1) and stars for every
			// challenge city are reset and saved before a new pick.
			if (Global.IsAllChallengeCompleteOnce) {
				for (int i = 0; i < Global.isChallangeCompleted.Length; i++) {
					Global.isChallangeCompleted [i] = false;
				}
				for (int i = 0; i < Global.latestChallangeLevelUnlocked.Length; i++) {
					Global.latestChallangeLevelUnlocked [i] = 1;
				}
				for (int i = 0; i < Global.starsAchievedPerChallangeLevel.Length; i++) {
					Global.starsAchievedPerChallangeLevel [i] = 0;
				}
				Global.SaveChallangeStarsAchievedPerLevel ();
				Global.SaveChallengeCityDetails ();
			}

			// The shuffled list is built once per instance. Later picks reuse it without
			// re-filtering newly completed cities.
			if (!isListFilled) {

				Global.UniqueIndexForRandomChallenge = 0;
				FillRandomIndexListForChallengeNew ();
			}				
			Global.UniqueIndexForRandomChallenge = UnityEngine.Random.Range (0, randomCarnivalCities.Count);
			// Rerolls until the pick differs from the previous challenge city. With one candidate
			// left, that city may repeat.
			while (randomCarnivalCities [Global.UniqueIndexForRandomChallenge] == Global.preCityIDForEnableChallenge && randomCarnivalCities.Count > 1) {
				Global.UniqueIndexForRandomChallenge = UnityEngine.Random.Range (0, randomCarnivalCities.Count);
			}
			Global.cityIDForEnableChallenge = randomCarnivalCities [Global.UniqueIndexForRandomChallenge];			
			cityIDForWeekend = Global.cityIDForEnableChallenge;

			if (Global.cityIDForEnableChallenge != -1) {
				//Challenage Enable Date assignment
				CalculateChallengeEnableDate ();
			}

			// cityIDForWeekend equals the pick just made, so this only re-runs
			// CalculateChallengeEnableDate when the pick lies in
			// 0..totalCitiesImplementedForChallengeMode.
			if ((cityIDForWeekend <= Global.totalCitiesImplementedForChallengeMode && cityIDForWeekend >= 0)) {
				Global.cityIDForEnableChallenge = cityIDForWeekend;
				if (Global.cityIDForEnableChallenge != -1) {
					//Challenage Enable Date assignment
					CalculateChallengeEnableDate ();
				}
			}

			//Lfired_UnlockList
			int segCityIndex = 0;
			// The gate tests citiesAvailability (challenge-mode bound), but the loop walks
			// citiesAvailabilityChallenge (totalCitiesImplemented bound).
			if (!string.IsNullOrEmpty (citiesAvailability)) {
				string[] citiesAvailabilityArray = citiesAvailability.Split (new char[] { ',' });
				string[] citiesAvailabilityChallengeArray = citiesAvailabilityChallenge.Split (new char[] { ',' });
				for (int i = 0; i < citiesAvailabilityChallengeArray.Length; i++) {
					// Both lists are built comma-terminated, e.g. "1,3,4,", so Split yields a
					// trailing empty entry that must be skipped before int.Parse.
					if (string.IsNullOrEmpty (citiesAvailabilityChallengeArray [i]) == false) {
						int cityIndex = int.Parse (citiesAvailabilityChallengeArray [i]);
						if (cityIndex >= 0 && Global.cityIDForEnableChallenge != -1) {
							// City 6 is tracked in seg slot 23; every other city uses its own
							// index.
							if (cityIndex == 6) {
								segCityIndex = 23;
							} else {
								segCityIndex = cityIndex;
							}
							// seg_container makes each eligibility event fire once.
							// Lfirebase_Unlocked is set and saved whether or not an event was
							// sent.
							if (Global.Lfirebase_Unlocked [cityIndex] == false) {
								if (Global.seg_container [segCityIndex] == false) {
									Global.seg_container [segCityIndex] = true;
									Global.seg_temp_container [segCityIndex] = true;
									switch (cityIndex) {
                                        case 0:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city1.ToString(), null, true);
                                        break;
                                        case 1:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city2.ToString(), null, true);
                                        break;
                                        case 2:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city3.ToString(), null, true);
                                        break;
                                        case 3:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city4.ToString(), null, true);
                                        break;
                                        case 4:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city5.ToString(), null, true);
                                        break;
                                        case 5:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city6.ToString(), null, true);
                                        break;
                                        case 6:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city7.ToString(), null, true);
                                        break;
                                        case 7:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city8.ToString(), null, true);
                                        break;
                                        case 8:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city9.ToString(), null, true);
                                        break;
                                        case 9:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city10.ToString(), null, true);
                                        break;
                                        case 10:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city11.ToString(), null, true);
                                        break;
                                        case 11:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city12.ToString(), null, true);
                                        break;
                                        case 12:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city13.ToString(), null, true);
                                        break;
                                        case 13:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city14.ToString(), null, true);
                                        break;
                                        case 14:
									    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_challenge_eligible_city15.ToString(), null, true);
                                        break;
                                        // Cities 15 and 16, and any index above, mark their flags
                                        // but send no event.
                                        case 15:
                                        break;
                                        case 16:
                                        break;
									}
								}
							}
							Global.Lfirebase_Unlocked [cityIndex] = true;
							Global.SaveLFiredUnlock (cityIndex);
						}
					}
				}
			}
		}
	}

    //CitySelectionState
    private IEnumerator SurfacingCarnivalParticipationPopup() {
        // These waits run in order: party-bus popup closed, a popup flag raised, carnival popup
        // not yet shown, and daily-quest animation and UI finished.
        yield return new WaitUntil(() => !DailyQuestUIHandler.Instance.go_partyBusRewardpopUp.activeInHierarchy);
		yield return new WaitUntil(() => isAnyPopup == true);
		yield return new WaitUntil(() => IscarnivalParticipationPopupSurfaced == false);
		yield return new WaitUntil(() => DailyQuestUIHandler.isDailyQuestAnimationPlaying == false);
		yield return new WaitUntil(() => DailyQuestUIHandler.Instance.isUIActive == false);

		if (Global.cityIDForEnableChallenge != -1){
			// The popup is surfaced only for an unlocked challenge that is not yet enabled, with
			// the announcement timer hidden. Setting the flag stops a second run from repeating
			// it.
			if (Global.isChallengeEnabled [Global.cityIDForEnableChallenge] == false && Global.isChallangeUnlocked [Global.cityIDForEnableChallenge] == true && !carnivalAnouncementTimerButton.activeSelf) {//InGame Announcement
				Global.LatestPlayedCityID = Global.cityIDForEnableChallenge;
				IscarnivalParticipationPopupSurfaced = true;
				SetIsPlayButtonClicked (false);
				OnClickCookOffButton (Global.cityIDForEnableChallenge);
			}
		}
        //Carnival -End

    }

    private void FillRandomIndexListForChallenge() {
	
		List<int> temp = new List<int> ();
		// Rejection shuffle: a duplicate draw undoes the step with i--. The values in
		// citiesEligibleForChallengeArray must be distinct or the loop cannot finish.
		for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++) {
			int index = UnityEngine.Random.Range (0, citiesEligibleForChallengeArray.Length);
			if (!temp.Contains (citiesEligibleForChallengeArray [index])) {
				temp.Add (citiesEligibleForChallengeArray [index]);
			} else {
				i--;
			}
		}

		if (temp.Count != citiesEligibleForChallengeArray.Length) {
			FillRandomIndexListForChallenge ();
			return;
		}

		// temp must hold at least randomCitiesChallengeArray.Length entries, so the eligible list
		// may not be shorter than that array.
		for (int i = 0; i < Global.randomCitiesChallengeArray.Length; i++) {			
			Global.randomCitiesChallengeArray [i] = temp [i];		
		}
	}

	private void FillRandomIndexListForChallengeNew() {

		List<int> tempForThisCities = new List<int> ();
		for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++) {
			int index = UnityEngine.Random.Range (0, citiesEligibleForChallengeArray.Length);
			if (!tempForThisCities.Contains (citiesEligibleForChallengeArray [index])) {
				tempForThisCities.Add (citiesEligibleForChallengeArray [index]);
			} else {
				i--;
			}
		}

		if (tempForThisCities.Count != citiesEligibleForChallengeArray.Length) {
			FillRandomIndexListForChallengeNew ();
			return;
		}

		isListFilled = true;


		//Completed or locked cities are removed.

		for (int i = 0; i < Global.randomCitiesChallengeArray.Length; i++) {
			// List.Remove works by value, so this drops city ID i (completed or still locked)
			// wherever the shuffle placed it. Absent values are ignored.
			if (Global.isChallangeCompleted [i] == true || Global.citiesUnlocked [i] == false) {
				tempForThisCities.Remove (i);							
			}
		}
		for (int i = 0; i < tempForThisCities.Count; i++) {	
			// randomCarnivalCities is appended to, never cleared here. Slots of
			// randomCitiesChallengeArray past the filtered count keep their old values.
			randomCarnivalCities.Add (tempForThisCities [i]);
			Global.randomCitiesChallengeArray [i] = tempForThisCities [i];
		}
	}

	private bool IsNewChallengeCityImplemented()
	{
		if (newChallengeCities.newChallengeCityList.Count > 0) {

			for (int i = 0; i < newChallengeCities.newChallengeCityList.Count; i++) {

				// Takes the first list entry whose shown flag at the same position is false. It
				// marks that flag, removes the entry and stores its city in cityIndexForChallenge.
				if (Global.isChallengeShownForNewCity [i] == false) {
					cityIndexForChallenge = newChallengeCities.newChallengeCityList [i];
					Global.isChallengeShownForNewCity [i] = true;
					newChallengeCities.newChallengeCityList.RemoveAt (i);
					return true;
				}

			}	

		}
		return false;
	}

	/// <summary>
	/// Only the saved PlayerPrefs keys are zeroed; the in-memory arrays keep their values. Each
	/// array's length decides how many keys are written.
	/// </summary>
	public void resettingChallengeDate ()
	{
		for (int i = 0; i < Global.starsAchievedPerChallangeLevel.Length; i++) {
			PlayerPrefs.SetInt ("starsChallangeAchievedPerLevel" + i, Global.Shuffle (0));
		}
		for (int i = 0; i < Global.totalCoinsEarnedPerChallengeLocation.Length; i++) {
			PlayerPrefs.SetInt ("totalCoinsEarnedPerChallengeLocation" + i, Global.Shuffle (0));
		}
		for (int i = 0; i < Global.totalGemsEarnedPerChallengeLocation.Length; i++) {
			PlayerPrefs.SetInt ("totalGemsEarnedPerChallengeLocation" + i, Global.Shuffle (0));
		}
	}

	private bool AreAllCityChallengesComplete()
	{
		// Once set, the flag short-circuits every later call.
		if (Global.IsAllChallengeCompleteOnce) {
			return true;	
		}

		int currentCompleted = 0;

		// The count covers only unlocked cities from the eligible array.
		numberOfCitiesUnlocked = 0;
		for (int i = 0; i < citiesEligibleForChallengeArray.Length; i++) {
			if (Global.citiesUnlocked [citiesEligibleForChallengeArray [i]]) {
				numberOfCitiesUnlocked++;
			}
		}

		// Completions are counted for indices 0..totalCitiesImplementedForChallengeMode inclusive.
		// The result is true only on an exact match, e.g. 4 unlocked and 4 completed.
		for (int i = 0; i < Global.isChallangeCompleted.Length; i++) {
			if (i > Global.totalCitiesImplementedForChallengeMode) {
				break;
			}
			if (Global.isChallangeCompleted [i] == true) {
				currentCompleted++;
			} 
		}

		if (currentCompleted == numberOfCitiesUnlocked) {
			Global.IsAllChallengeCompleteOnce = true;
			return true;
		}
		return false;
	}

	public void OnClickSettingButton()
	{
		if (isbubbleTeaOnboardingEnabled == true) {
			return;
		}

		if (isSpaceStreetOnBoardingEnabled == true) {
			return;
		}

		if (MenuSystem.isBackDisabled == true) {
			return;
		}

		// The friend sorter is reset before settings open, and only from this state.
		if (FacebookFriendDisplaySorter.instance != null && FacebookFriendDisplaySorter.instance.isSort == true && MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
			FacebookFriendDisplaySorter.instance.ReSet (FacebookFriendDisplaySorter.instance.currentIndex);
		}

		// During onboarding, settings open only on the listed steps. The achievement step also
		// needs its onboarding to be unfinished.
		if (OnBoarding.instance.onBoardingPlaying == false || (OnBoarding.instance.onBoardingPlaying == true && ((OnBoarding.instance.currentBoardingID == InGameBoardingIDs.achievementTapOnMissionBtn && Global.isAchievementOnBoardingDone == false) || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg1 || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForUpgrade || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapHereForExteriorUpgrade))) {
			
			//Vault Changes
			if (Global.isPlayerLevelUp == false) {				

				// Open notification or text popups are closed and their texts emptied so they do
				// not show behind settings.
				if (MainMenuState.instance.notificationPopUp.activeInHierarchy) {
                    MainMenuState.instance.notificationPopUp.SetActive(false);
                    MainMenuState.instance.notificationText.text = string.Empty;
                    MainMenuState.instance.notificationTitleText.text = string.Empty;
                }
                if (MainMenuState.instance.textPopUp.activeInHierarchy) {
                    MainMenuState.instance.textPopUp.SetActive(false);
                    MainMenuState.instance.popupText.text = string.Empty;
                }
				//Vault Changes
				SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
				// Enabling the SettingScript component is what opens settings.
				MenuSystem.instance.GetComponent<SettingScript> ().enabled = true;
			}

		}
	}

	//Upgrade Screen Load
	public void LoadInteriorUpgradeScreen()
	{	
		// The source scene and load start time are recorded before the transition, and only one of
		// the four load flags is left true.
		Global.previousSceneName = SceneNames.MainMenu.ToString ();
		Global.loadTime = Time.realtimeSinceStartup;		
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		Global.loadInteriorUpgradeScreen = true;
		Global.loadLevelSelectionScreen = false;
		Global.loadCitySelectionState = false;
		Global.loadExteriorUpgradeScreen = false;
		MenuSystem.instance.CloudStateTransition (0);	
	}

	public void LoadExteriorUpgradeScreen()
	{
		Global.previousSceneName = SceneNames.MainMenu.ToString ();
		Global.loadTime = Time.realtimeSinceStartup;
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
		Global.loadExteriorUpgradeScreen = true;
		Global.loadLevelSelectionScreen = false;
		Global.loadCitySelectionState = false;
		Global.loadInteriorUpgradeScreen = false;
		MenuSystem.instance.CloudStateTransition (0);	
	}

	/// <summary>
	/// Sets the flags only; no transition is started here.
	/// </summary>
	public void LoadLevelSelectionScreen()
	{
		Global.loadLevelSelectionScreen = true;
		Global.loadCitySelectionState = false;
		Global.loadExteriorUpgradeScreen = false;
		Global.loadInteriorUpgradeScreen = false;
	}

	public void LoadNextScene(int cityIndex)
	{
		// Scene names are 1-based: cityIndex 0 loads "City1".
		SceneManager.LoadScene ("City"+(cityIndex+1));
	}

	public void SetExteriorUpgradeButtonIndicatorOnStatScreen()
	{
		int upgradableCount = 0;
		bool maxLevel = true;

		for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade.Length; i++) 
		{
			InteriorUpgrade upgrade = UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [i];
			int currentLevel = upgrade.upgradeLevel;
			int totalLevel = upgrade.maxUpgradeLevel;

			if (currentLevel < totalLevel) 
			{
				maxLevel = false;
				// Costs are read at currentLevel + 1, so each cost array needs more than
				// maxUpgradeLevel entries. At level 2 of 5, cost[3] is read.
				if ((upgrade.upgradeCostCoins [currentLevel + 1] <= GameManager.TC) 
					&& (upgrade.upgradeCostGolds [currentLevel + 1] <= GameManager.TG)) 
				{
					upgradableCount++;
					// One affordable item is enough to show the indicator, so the search stops at
					// the first.
					break;
				}
			}
		}

		// When something is affordable but the gate fails, the indicator keeps its previous state.
		if (upgradableCount == 0) 
		{
			stats.exteriorUpgradeIndicator.SetActive (false);
			stats.exteriorUpgradeButtonAnimator.enabled = false;
		} 
		else if (Global.isUpgradeScreenOnBoardingDone == true && Global.latestLevelUnlocked [Global.cityID] > 2) 
		{
			stats.exteriorUpgradeIndicator.SetActive (true);
			stats.exteriorUpgradeButtonAnimator.enabled = true;
		}

		// maxLevel stays true only when every item is at its max level.
		if (maxLevel == true) 
		{
			stats.exteriorUpgradeIndicator.SetActive (false);
			stats.exteriorUpgradeButtonAnimator.enabled = false;
		}
	}

	public void SetFoodUpgradeButtonIndicatorOnStatScreen()
	{
		int upgradableCount = 0;
		bool maxLevel = true;

		//Ingredients
		for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade.Length; i++) 
		{
			IngredientUpgrade upgrade = UpgradeManager.ingredientUpgardePerCity [Global.cityID].ingredientUpgrade [i];
			int currentLevel = upgrade.upgradeLevel;
			int totalLevel = upgrade.maxUpgradeLevel;

			if (currentLevel < totalLevel) 
			{
				maxLevel = false;
				if ((upgrade.upgradeCostCoins [currentLevel + 1] <= GameManager.TC) 
					&& (upgrade.upgradeCostGolds [currentLevel + 1] <= GameManager.TG)) 
				{
					upgradableCount++;
					break;
				}
			}
		}

		//Products
		for (int i = 0; i < UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade.Length; i++) 
		{
			int index = i;
			//For Antartica
			if (Global.cityID == 0) {
				if (i == 2 || i == 3 || i == 4) {
					index = -1;
				}
			}
			if (index != -1) {
				ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity [Global.cityID].productUpgrade [index];
				int currentLevel = upgrade.upgradeLevel;
				int totalLevel = upgrade.maxUpgradeLevel;

				if (currentLevel < totalLevel) {
					maxLevel = false;
					if ((upgrade.upgradeCostCoins [currentLevel + 1] <= GameManager.TC) 
					   && (upgrade.upgradeCostGolds [currentLevel + 1] <= GameManager.TG)) {
						upgradableCount++;
						// This break leaves only the product loop; the appliance loop still runs.
						break;
					}
				}
			}
		}

		//Appliances
		for (int i = 0; i < UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade.Length; i++) 
		{
			ApplianceUpgrade upgrade = UpgradeManager.applianceUpgradePerCity [Global.cityID].applianceUpgrade [i];
			int currentLevel = upgrade.upgradeLevel;
			int totalLevel = upgrade.maxUpgradeLevel;

			if (currentLevel < totalLevel) 
			{
				maxLevel = false;
				if ((upgrade.upgradeCostCoins [currentLevel + 1] <= GameManager.TC) 
					&& (upgrade.upgradeCostGolds [currentLevel + 1] <= GameManager.TG)) 
				{
					upgradableCount++;
					break;
				}
			}
		}

		if (upgradableCount == 0) 
		{			
			stats.foodUpgradeIndicator.SetActive (false);
			stats.foodUpgradeButtonAnimator.enabled = false;
		} 
		else if (Global.isUpgradeScreenOnBoardingDone == true || Global.latestLevelUnlocked [Global.cityID] > 2) {
			stats.foodUpgradeIndicator.SetActive (true);
			stats.foodUpgradeButtonAnimator.enabled = true;
		}

		if (maxLevel == true) 
		{
			stats.foodUpgradeIndicator.SetActive (false);
			stats.foodUpgradeButtonAnimator.enabled = false;		
		}
	}
}
