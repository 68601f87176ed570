/*
 * Runs the shop screen where the player buys exterior decorations for the current city. On entry
 * it refreshes every item slot from the matching record in
 * UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade, using the same index for
 * the record and the slot. The private itemSelected index (-1 means nothing is selected) is the
 * state that the click handlers, ShowSelectedItem, UpdateItemInfo and the shadow helper all read.
 * Cost, sprite and XP arrays are indexed by level, so the next purchase always reads entry
 * upgradeLevel + 1. A first-visit tutorial in city 0 locks input, pans the grid, then walks
 * through OnBoarding steps that the buy and speed-up handlers check before they act. Successful
 * spends update currency, XP, achievements, quests, missions and analytics globals before events
 * are sent.
 */
using System;
using System.Collections;
using ArabicSupport;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A MenuState that is kept disabled except between OnEnter and OnExit, so Update's back-key
/// handling and tutorial mirroring only run while this screen is up.
/// </summary>
public class ExteriorUpgradeState : MenuState
{
	/// <summary>
	/// Cached singleton, filled in by Awake or, if Awake has not run yet, looked up lazily by the
	/// instance getter.
	/// </summary>
	private static ExteriorUpgradeState _instance;

	public GameObject exteriorUpgradeScreen;

	public GameObject infoPopUp;

	public GameObject infoContent;

	public GameObject exteriorUpgradePerCity;

	public GameObject gridPos;

	public GameObject storeOkButton;

	/// <summary>
	/// Only element 0 is ever read. Loops run over its exteriorUpgradeItems length and use the same
	/// index into the current city's interiorUpgrade array, so that array must have at least as
	/// many entries as there are slots.
	/// </summary>
	public ExteriorUpgradeDetails[] exteriorUpgradeDetails;

	public ExteriorShadowUI exteriorShadowUI;

	/// <summary>
	/// A separate slot view used during the tutorial; Update copies item 0's progress bar and timer
	/// text into it while the delivery steps are showing.
	/// </summary>
	public ExteriorUpgradeItemsUI tutorialItem;

	public ExteriorUpgradeItemInfo itemInfo;

	/// <summary>
	/// Index 0 is the dim alpha for unbought items and index 1 the highlight/shadow alpha; city 6
	/// shadows also use index 2 when dimmed, so at least three entries are required.
	/// </summary>
	public float[] alphaValue;

	public ScrollRect screenScroll;

	/// <summary>
	/// Total length of the tutorial pan in seconds; ScreenTour spends half moving out and half
	/// moving back.
	/// </summary>
	public float tourTime;

	public Transform xpBarPosition;

	public ParticleSystem upgradeParticleEffect;

	public Button nextButton;

	/// <summary>
	/// Rebuilt on every OnEnter from the slot names, with duplicate names numbered so each purchase
	/// gets its own analytics label.
	/// </summary>
	public string[] itemNameForAnalytics;

	/// <summary>
	/// Makes the screen-shown analytics event fire only on the first OnEnter for the lifetime of
	/// this component.
	/// </summary>
	private bool isExteriorScreenShownFired;

	/// <summary>
	/// Written by UpdateExteriorItem and read by SetShadowForExterior to choose which upgrade
	/// record drives the shadow change.
	/// </summary>
	private int currentIndex;

	/// <summary>
	/// Not cleared by OnExit, so the same slot is selected again on the next OnEnter; back, next
	/// and background taps reset it to -1.
	/// </summary>
	private int itemSelected = -1;

	/// <summary>
	/// Returns the instance stored by Awake, or finds one in the scene if Awake has not run yet.
	/// </summary>
	public static ExteriorUpgradeState instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType<ExteriorUpgradeState>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Runs before OnEnter, so the component starts disabled, gets its state ID, and counts
	/// speaker-type items across cities once when it loads.
	/// </summary>
	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		// Keeps Update from running until the menu system calls OnEnter.
		base.enabled = false;
		stateID = StateID.ExteriorUpgradeState;
		CheckForSpeakersUnlocked();
	}

	/// <summary>
	/// Entry sequence. AssignSprites must run before SetExteriorItemUpgradeValues so the slot
	/// images are taken from the city's replaced sprites, and the previous selection is restored
	/// only after every slot has been refreshed.
	/// </summary>
	public override void OnEnter()
	{
		SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
		Handheld.StopActivityIndicator();
		Global.LatestPlayedCityID = Global.cityID;
		base.enabled = true;
		// The parent container is activated as well, because activating only the children would
		// not make them visible under an inactive parent.
		exteriorUpgradeScreen.transform.parent.gameObject.SetActive(true);
		exteriorUpgradeScreen.SetActive(true);
		exteriorUpgradePerCity.SetActive(true);
		DeselectAllItems();
		AssignSprites();
		CustSupport.SavePlayerLostData();
		SetExteriorItemUpgradeValues();
		// Reselects the slot that was chosen when the screen was last left, which shows its
		// buttons and info control again.
		if (itemSelected != -1)
		{
			OnClickItemSelect(itemSelected);
		}
		// Records which screen opened this one for analytics; only the branch for the city
		// selection screen also sets nextAction and sends the location stat event.
		if (backID == StateID.CitySelectionState)
		{
			Global.invokedFromState = "CitySelectionScreen";
			Global.nextAction = "GoToExteriorUpgrades";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.location_stat_screen_shown);
		}
		else if (backID == StateID.LevelSelectionState)
		{
			Global.invokedFromState = "LevelSelectionScreen";
		}
		else if (backID == StateID.UpgradeMenuState)
		{
			Global.invokedFromState = "KitchenUpgradeScreen";
		}
		else if (backID == StateID.CitySelectionState)
		{
			Global.invokedFromState = "LocationStatScreen";
		}
		// The flag lives on this component, so leaving and re-entering the screen does not send
		// the event a second time.
		if (!isExteriorScreenShownFired)
		{
			isExteriorScreenShownFired = true;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.exterior_upgrade_screen_shown);
		}
		// The tutorial only starts in city 0. In any other city, while the onboarding flag is
		// still false, neither branch runs, so no grid reset, level-up display or offer check
		// happens there.
		if (!Global.isExteriorUpgradeOnBoardingDone)
		{
			if (Global.cityID == 0)
			{
				// Scrolling, back and the next button stay locked until ScreenTour finishes and
				// unlocks them.
				screenScroll.enabled = false;
				if (!OnBoarding.instance.onBoardingPlaying)
				{
					OnBoarding.instance.onBoardingPlaying = true;
				}
				// The intro prompt appears after one second; ScreenTour waits until that prompt is
				// closed before it pans the grid.
				StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay(InGameBoardingIDs.buyExteriorUpgrades, 1f));
				MenuSystem.isBackDisabled = true;
				nextButton.enabled = false;
				StartCoroutine(ScreenTour());
			}
		}
		else
		{
			if (Global.cityID == 0)
			{
				// Once the tutorial is done, city 0 always opens with the grid snapped to x = 0,
				// which undoes the offset that ScreenTour leaves behind.
				gridPos.transform.localPosition = new Vector3(0f, gridPos.transform.localPosition.y, gridPos.transform.localPosition.z);
			}
			// A pending level-up is shown only when no onboarding is playing, so it cannot overlap
			// a tutorial prompt.
			if (Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying)
			{
				StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
			}
			if ((bool)PersistentStarterPackSystem.instance)
			{
				PersistentStarterPackSystem.instance.CheckPersistentOfferTrigger();
			}
		}
		// A second refresh pass that goes through the cityID-parameter variant. That variant skips
		// the shadow helper and applies the lantern shadow only in city 15.
		for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++)
		{
			UpdateExteriorItemForAllCities(Global.cityID, i);
		}
		bool hasRepeats = false;
		// The names come from the slots, which the refresh loops above have just set from the
		// upgrade records, so this step has to come after them.
		itemNameForAnalytics = new string[exteriorUpgradeDetails[0].exteriorUpgradeItems.Length];
		for (int j = 0; j < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; j++)
		{
			itemNameForAnalytics[j] = exteriorUpgradeDetails[0].exteriorUpgradeItems[j].name;
		}
		// Numbers repeated names. For example, ["bench","lamp","bench","bench"] becomes
		// ["bench1","lamp","bench2","bench3"]: at k=0 the later copies get 2 and 3 and the first
		// gets "1", and at k=2 "bench2" no longer equals "bench3".
		for (int k = 0; k < itemNameForAnalytics.Length; k++)
		{
			hasRepeats = false;
			int copyNumber = 1;
			for (int l = k + 1; l < itemNameForAnalytics.Length; l++)
			{
				if (itemNameForAnalytics[k].Equals(itemNameForAnalytics[l]))
				{
					copyNumber++;
					itemNameForAnalytics[l] += copyNumber;
					hasRepeats = true;
				}
			}
			if (hasRepeats)
			{
				itemNameForAnalytics[k] += "1";
			}
		}
	}

	/// <summary>
	/// Hides the screen and its particle effects, but leaves itemSelected as it is so that OnEnter
	/// can restore the selection.
	/// </summary>
	public override void OnExit()
	{
		base.enabled = false;
		exteriorUpgradeScreen.transform.parent.gameObject.SetActive(false);
		exteriorUpgradeScreen.SetActive(false);
		exteriorUpgradePerCity.SetActive(false);
		upgradeParticleEffect.gameObject.SetActive(false);
		// Casting a Unity object to bool is Unity's null/destroyed check, so a missing particle
		// object is skipped.
		if ((bool)AdManager.instance.timerParticleForExterior)
		{
			AdManager.instance.timerParticleForExterior.SetActive(false);
		}
	}

	/// <summary>
	/// Back handling in priority order. While onboarding is playing a back press counts as a tap;
	/// otherwise the topmost popup is closed first, then a visible selection is cleared, and only
	/// when nothing remains does the screen change to level selection.
	/// </summary>
	public override void OnBack()
	{
		if (OnBoarding.instance.onBoardingPlaying)
		{
			Global.isTapped = true;
			return;
		}
		// Set during the tutorial pan, so back does nothing until ScreenTour unlocks it.
		if (MenuSystem.isBackDisabled)
		{
			return;
		}
		if ((bool)MiniStoreScript.instance)
		{
			if (MainMenuState.instance.notificationPopUp.activeSelf)
			{
				MainMenuState.instance.DisableNotificationPopUp();
				return;
			}
			if (MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				MiniStoreScript.instance.DisableMiniStore(false);
				return;
			}
		}
		// Offer popups are checked before the general popups, and only one is closed per press.
		if ((bool)AdManager.instance && (bool)AdManager.instance.cappedTVObjects.NextAdAvailablePopup && AdManager.instance.cappedTVObjects.NextAdAvailablePopup.activeSelf)
		{
			AdManager.instance.DisableCapTVAdPopup();
		}
		else if ((bool)PersistentStarterPackSystem.instance && PersistentStarterPackSystem.instance.starterPack.activeSelf)
		{
			PersistentStarterPackSystem.instance.CloseOfferPopup();
		}
		else if (ChineseNewYearEvent.instance.chineseOfferPopUp.activeSelf)
		{
			if (MainMenuState.instance.notificationPopUp.activeSelf)
			{
				MainMenuState.instance.DisableNotificationPopUp();
				return;
			}
			ChineseNewYearEvent.instance.DisableChineseOfferPopUp(false);
		}
		else
		{
			// A level-up screen takes priority over the ordinary popups, whether it is flagged as
			// pending or already visible.
			if ((Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying) || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
			{
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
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
			if (infoPopUp.activeSelf)
			{
				OnClickItemInfoClose();
				return;
			}
			if (InAppPurchaseScript.instance.thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
			{
				InAppPurchaseScript.instance.thanksGivingEvent.DisableThanksGivingPopUp();
				return;
			}
			if (InAppPurchaseScript.instance.thanksGivingEvent.cyberMondayOfferPopUp.activeSelf)
			{
				InAppPurchaseScript.instance.thanksGivingEvent.DisableCyberMondayPopUp();
				return;
			}
			// itemSelected is cleared before this check. If any slot is showing its info button
			// (that is, a selection is on screen), the press only deselects and the screen stays
			// open.
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			itemSelected = -1;
			for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++)
			{
				if (exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemInfoButtonObj.activeSelf)
				{
					DeselectAllItems();
					return;
				}
			}
			MenuSystem.instance.changeState(StateID.LevelSelectionState, false);
		}
	}

	/// <summary>
	/// Because the component is disabled outside OnEnter/OnExit, this per-frame work only runs
	/// while the screen is shown.
	/// </summary>
	private void Update()
	{
		// Escape is the Android back key; it is ignored while SwrveManager's IsIamEnabled flag is
		// set.
		if (Input.GetKeyDown(KeyCode.Escape) && !SwrveManager.GetInstance().IsIamEnabled)
		{
			OnBack();
		}
		// During the two tutorial delivery steps, item 0's live progress is copied into
		// tutorialItem every frame, because the tutorial shows that view instead of slot 0.
		if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[0].isUpgradeStarted && (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.waitForExteriorItemDelivery || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.instantExteriorItemDelivery) && OnBoarding.instance.onBoardingPlaying)
		{
			tutorialItem.timeProgressBar.fillAmount = exteriorUpgradeDetails[0].exteriorUpgradeItems[0].timeProgressBar.fillAmount;
			tutorialItem.installTimer.text = exteriorUpgradeDetails[0].exteriorUpgradeItems[0].installTimer.text;
		}
	}

	/// <summary>
	/// Tutorial pan. It waits for the intro prompt to close, then turns off the slot buttons so
	/// nothing can be selected mid-pan. For example, with tourTime 4 the grid moves to x = -400
	/// over 2 s and back to -165.2 over 2 s. Afterwards it restores input and asks the player to
	/// select an item.
	/// </summary>
	private IEnumerator ScreenTour()
	{
		yield return new WaitUntil(() => !OnBoarding.instance.onBoardingPlaying);
		for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.GetComponent<Button>().enabled = false;
		}
		MenuSystem.isBackDisabled = true;
		// The snapping argument is true, so the tween moves to whole-unit positions.
		gridPos.transform.DOLocalMoveX(-400f, tourTime / 2f, true);
		yield return new WaitForSeconds(tourTime / 2f);
		gridPos.transform.DOLocalMoveX(-165.2f, tourTime / 2f, true);
		yield return new WaitForSeconds(tourTime / 2f);
		for (int j = 0; j < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; j++)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[j].itemImage.GetComponent<Button>().enabled = true;
		}
		screenScroll.enabled = true;
		MenuSystem.isBackDisabled = false;
		nextButton.enabled = true;
		// Item 0's affordability icon is hidden so that only the tutorial prompt draws attention
		// to it.
		exteriorUpgradeDetails[0].exteriorUpgradeItems[0].notifyIcon.SetActive(false);
		OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.selectAnExteriorItem);
	}

	/// <summary>
	/// Fills tutorialItem from city record 0 and sets the matching tutorial step. Because the
	/// tutorial covers the first purchase from level 0, the prices read entry 1. Before the
	/// purchase it shows the price and the purchase step; after it, it shows the timer, the
	/// speed-up cost and the delivery step, and marks the onboarding as done.
	/// </summary>
	public void SetAndShowTutorialItem()
	{
		InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[0];
		// Selecting item 0 makes OnClickBuyItem and OnClickInstantInstall act on the tutorial
		// item.
		itemSelected = 0;
		tutorialItem.name = interiorUpgrade.name;
		if (Global.oldLanguageSelected == "Arabic")
		{
			tutorialItem.nameText.text = ArabicFixer.Fix(Localization.Get(interiorUpgrade.name), false, false);
			if (tutorialItem.nameText.alignment == TextAnchor.MiddleLeft)
			{
				tutorialItem.nameText.alignment = TextAnchor.MiddleRight;
			}
		}
		else
		{
			tutorialItem.nameText.text = Localization.Get(interiorUpgrade.name);
		}
		if (!interiorUpgrade.isUpgradeStarted)
		{
			Vector2 localPosition;
			Vector2 localPosition2;
			// The offset chosen in the coin check is applied to the gold label and the one chosen
			// in the gold check to the coin label, so each label's position depends on whether the
			// other currency is shown.
			if (interiorUpgrade.upgradeCostCoins[1] != 0)
			{
				tutorialItem.coinForUpgrade.gameObject.SetActive(true);
				tutorialItem.coinForUpgrade.text = interiorUpgrade.upgradeCostCoins[1].ToString();
				tutorialItem.freeTextObj.SetActive(false);
				localPosition2 = new Vector2(42f, 0f);
			}
			else
			{
				tutorialItem.coinForUpgrade.gameObject.SetActive(false);
				localPosition2 = new Vector2(-17f, 0f);
			}
			if (interiorUpgrade.upgradeCostGolds[1] != 0)
			{
				tutorialItem.goldForUpgrade.gameObject.SetActive(true);
				tutorialItem.goldForUpgrade.text = interiorUpgrade.upgradeCostGolds[1].ToString();
				tutorialItem.freeTextObj.SetActive(false);
				localPosition = new Vector2(-12.7f, 0f);
			}
			else
			{
				tutorialItem.goldForUpgrade.gameObject.SetActive(false);
				localPosition = new Vector2(-17f, 0f);
			}
			// When both prices are zero, the free label replaces both price labels.
			if (interiorUpgrade.upgradeCostCoins[1] == 0 && interiorUpgrade.upgradeCostGolds[1] == 0)
			{
				tutorialItem.freeTextObj.SetActive(true);
				tutorialItem.coinForUpgrade.gameObject.SetActive(false);
				tutorialItem.goldForUpgrade.gameObject.SetActive(false);
			}
			tutorialItem.coinForUpgrade.transform.localPosition = localPosition;
			tutorialItem.goldForUpgrade.transform.localPosition = localPosition2;
			tutorialItem.upgradeButtonObj.SetActive(true);
			tutorialItem.timerObject.SetActive(false);
			tutorialItem.instantInstallButtonObj.SetActive(false);
			// No install is running yet, so both ad speed-up buttons are hidden.
			if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior)
			{
				AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
			}
			if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior)
			{
				AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
			}
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.selectAnExteriorItem);
			OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.purchaseExteriorItem);
			return;
		}
		// This point is reached after the purchase has set isUpgradeStarted, so the onboarding
		// flag is set here and the tutorial will not start again.
		OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.waitForExteriorItemDelivery);
		Global.isExteriorUpgradeOnBoardingDone = true;
		tutorialItem.upgradeButtonObj.SetActive(false);
		tutorialItem.timerObject.SetActive(true);
		// Shows the gem price for finishing level 1 at once, to match the level-1 prices shown
		// before the purchase.
		tutorialItem.instantInstallCost.text = interiorUpgrade.speedUpCostGems[1].ToString();
		tutorialItem.instantInstallButtonObj.SetActive(true);
		if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior)
		{
			AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
		}
		if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior)
		{
			AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
		}
		// Tells AdManager that item 0 is the slot the speed-up ad check applies to.
		AdManager.itemSelectedForExterior = 0;
		AdManager.instance.CheckAdStatus(AdPlacement.Exterior_Upgrade_Speedup);
	}

	/// <summary>
	/// Refreshes every slot of the current city through UpdateExteriorItem, which also runs the
	/// shadow helper for the cities that need it.
	/// </summary>
	private void SetExteriorItemUpgradeValues()
	{
		for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++)
		{
			UpdateExteriorItem(i);
		}
	}

	/// <summary>
	/// Refreshes slot i from the current city's record: name, level indicators, sprite, next-level
	/// prices and timer state. It sets currentIndex before calling the shadow helper because that
	/// helper reads the record at currentIndex.
	/// </summary>
	public void UpdateExteriorItem(int i)
	{
		currentIndex = i;
		InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];
		int upgradeLevel = interiorUpgrade.upgradeLevel;
		exteriorUpgradeDetails[0].exteriorUpgradeItems[i].name = interiorUpgrade.name;
		// The shadow helper reads this record but changes the views of the slot in itemSelected;
		// with no selection, cities 7 and 15 rebuild their fixed shadow sprites instead.
		if (Global.cityID == 6 || Global.cityID == 7 || Global.cityID == 15)
		{
			SetShadowForExterior();
		}
		if (Global.oldLanguageSelected == "Arabic")
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.text = ArabicFixer.Fix(Localization.Get(interiorUpgrade.name), false, false);
			if (exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.alignment == TextAnchor.MiddleLeft)
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.alignment = TextAnchor.MiddleRight;
			}
		}
		else
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.text = Localization.Get(interiorUpgrade.name);
		}
		// Only turns indicators on. For example, level 2 activates indicators 0 and 1; indicators
		// above the level are left as they were.
		for (int j = 0; j < upgradeLevel; j++)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].upgradeLevelIndicator[j].SetActive(true);
		}
		// Bought items are drawn at full opacity; unbought ones keep the alpha set by
		// ToggleHighlightItem.
		if (upgradeLevel > 0)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.color = new Color(1f, 1f, 1f, 1f);
			if (exteriorUpgradeDetails[0].exteriorUpgradeItems[i].name == "Lantern")
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[i].shadowImage.color = new Color(1f, 1f, 1f, 1f);
			}
		}
		// Below max, the image shows the current level's sprite and the labels show the next
		// level's prices. For example, at level 1 of 3 it uses itemSprite[1] and price index 2. At
		// max it shows itemSprite[max], so itemSprite needs max + 1 entries.
		if (upgradeLevel < interiorUpgrade.maxUpgradeLevel)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemSprite[upgradeLevel];
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].coinForUpgrade.text = interiorUpgrade.upgradeCostCoins[upgradeLevel + 1].ToString();
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].goldForUpgrade.text = interiorUpgrade.upgradeCostGolds[upgradeLevel + 1].ToString();
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].instantInstallCost.text = interiorUpgrade.speedUpCostGems[upgradeLevel + 1].ToString();
		}
		else
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemSprite[interiorUpgrade.maxUpgradeLevel];
		}
		// While an install is running, the timer replaces the buy button.
		if (interiorUpgrade.isUpgradeStarted)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].upgradeButtonObj.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].timerObject.SetActive(true);
		}
		else
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].timerObject.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].instantInstallButtonObj.SetActive(false);
		}
		if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior)
		{
			AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
		}
		if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior)
		{
			AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
		}
		// Any refresh that happens during the instant-delivery tutorial step closes that step and
		// ends onboarding.
		if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.instantExteriorItemDelivery)
		{
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.instantExteriorItemDelivery);
			OnBoarding.instance.onBoardingPlaying = false;
		}
	}

	/// <summary>
	/// Adjusts shadow images after an upgrade. The level comes from the record at currentIndex, and
	/// the slot or shared shadow that changes is chosen by itemSelected. City 6 changes per-slot
	/// shadow alpha or swaps shared shadow sprites; cities 7 and 15 swap per-slot shadow sprites by
	/// level.
	/// </summary>
	public void SetShadowForExterior()
	{
		InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[currentIndex];
		switch (Global.cityID)
		{
		case 6:
			switch (itemSelected)
			{
			case 0:
				if (interiorUpgrade.id != 13 && interiorUpgrade.id != 9 && interiorUpgrade.id != 7)
				{
					// Level 1 uses the highlight alpha and levels 2 and 3 use a fixed 0.6 alpha;
					// any other level leaves the shadow unchanged.
					if (interiorUpgrade.upgradeLevel == 1)
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
					}
					else if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 3)
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 0.6f);
					}
				}
				break;
			case 1:
				if (interiorUpgrade.upgradeLevel == 1)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				else if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 3)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 0.6f);
				}
				break;
			case 2:
				if (interiorUpgrade.upgradeLevel == 1)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				else if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 3)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 0.6f);
				}
				break;
			case 3:
				if (interiorUpgrade.upgradeLevel == 1)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				else if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 3)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 0.6f);
				}
				break;
			case 4:
				// Items 4, 5, 6, 10 and 11 use the shared images in exteriorShadowUI (shadow 0, 1,
				// 2, 3 and 4), the same mapping that ToggleHighlightItem applies by record id.
				if (interiorUpgrade.upgradeLevel == 2)
				{
					exteriorShadowUI.shadowImage[0].sprite = exteriorShadowUI.updatedShadowSprite[0];
					exteriorShadowUI.shadowImage[0].color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				break;
			case 5:
				if (interiorUpgrade.upgradeLevel == 2)
				{
					exteriorShadowUI.shadowImage[1].sprite = exteriorShadowUI.updatedShadowSprite[0];
					exteriorShadowUI.shadowImage[1].color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				else if (interiorUpgrade.upgradeLevel == 3)
				{
					exteriorShadowUI.shadowImage[1].sprite = exteriorShadowUI.updatedShadowSprite[1];
					exteriorShadowUI.shadowImage[1].color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				break;
			case 6:
				if (interiorUpgrade.upgradeLevel == 2)
				{
					exteriorShadowUI.shadowImage[2].sprite = exteriorShadowUI.updatedShadowSprite[0];
					exteriorShadowUI.shadowImage[2].color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				break;
			case 7:
				if (interiorUpgrade.id != 13 && interiorUpgrade.id != 9 && interiorUpgrade.id != 0)
				{
					if (interiorUpgrade.upgradeLevel == 1)
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
					}
					else if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 3)
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 0.6f);
					}
				}
				break;
			case 8:
				if (interiorUpgrade.upgradeLevel == 1)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				else if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 3)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 0.6f);
				}
				break;
			case 9:
				if (interiorUpgrade.id != 13 && interiorUpgrade.id != 0 && interiorUpgrade.id != 7)
				{
					if (interiorUpgrade.upgradeLevel == 1)
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
					}
					else if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 3)
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 0.6f);
					}
				}
				break;
			case 10:
				// Levels 1 and 2 share updatedShadowSprite[2] and level 3 uses [3]; other levels
				// leave shadow 3 unchanged.
				if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 1)
				{
					exteriorShadowUI.shadowImage[3].sprite = exteriorShadowUI.updatedShadowSprite[2];
					exteriorShadowUI.shadowImage[3].color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				else if (interiorUpgrade.upgradeLevel == 3)
				{
					exteriorShadowUI.shadowImage[3].sprite = exteriorShadowUI.updatedShadowSprite[3];
					exteriorShadowUI.shadowImage[3].color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				break;
			case 11:
				if (interiorUpgrade.upgradeLevel == 2)
				{
					exteriorShadowUI.shadowImage[4].sprite = exteriorShadowUI.updatedShadowSprite[4];
					exteriorShadowUI.shadowImage[4].color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				break;
			case 12:
				if (interiorUpgrade.upgradeLevel == 1)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				else if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 3)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 0.6f);
				}
				break;
			case 13:
				if (interiorUpgrade.id != 0 && interiorUpgrade.id != 9 && interiorUpgrade.id != 7)
				{
					if (interiorUpgrade.upgradeLevel == 1)
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
					}
					else if (interiorUpgrade.upgradeLevel == 2 || interiorUpgrade.upgradeLevel == 3)
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 0.6f);
					}
				}
				break;
			}
			break;
		case 7:
			switch (itemSelected)
			{
			// With no selection (as happens during OnEnter), item 9's shadow sprite is rebuilt
			// from its level, so updatedShadowImage needs one entry for each level starting at 0.
			case -1:
			{
				InteriorUpgrade interiorUpgrade4 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[9];
				exteriorUpgradeDetails[0].exteriorUpgradeItems[9].shadowImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[9].updatedShadowImage[interiorUpgrade4.upgradeLevel];
				break;
			}
			case 9:
				// Only changes the shadow when the record at currentIndex is id 9. The sprite is
				// chosen by level and the alpha is set to the highlight value.
				if (interiorUpgrade.id == 9 && interiorUpgrade.upgradeLevel > -1)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].updatedShadowImage[interiorUpgrade.upgradeLevel];
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
				}
				break;
			}
			break;
		case 15:
			switch (itemSelected)
			{
			// With no selection, items 6, 8 and 5 each get the shadow sprite for their level, and
			// bought ones are set to full opacity.
			case -1:
			{
				InteriorUpgrade interiorUpgrade3 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[6];
				exteriorUpgradeDetails[0].exteriorUpgradeItems[6].shadowImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[6].updatedShadowImage[interiorUpgrade3.upgradeLevel];
				if (interiorUpgrade3.upgradeLevel > 0)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[6].shadowImage.color = new Color(1f, 1f, 1f, 1f);
				}
				InteriorUpgrade interiorUpgrade2 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[8];
				exteriorUpgradeDetails[0].exteriorUpgradeItems[8].shadowImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[8].updatedShadowImage[interiorUpgrade2.upgradeLevel];
				if (interiorUpgrade2.upgradeLevel > 0)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[8].shadowImage.color = new Color(1f, 1f, 1f, 1f);
				}
				InteriorUpgrade interiorUpgrade5 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[5];
				exteriorUpgradeDetails[0].exteriorUpgradeItems[5].shadowImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[5].updatedShadowImage[interiorUpgrade5.upgradeLevel];
				if (interiorUpgrade5.upgradeLevel > 0)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[5].shadowImage.color = new Color(1f, 1f, 1f, 1f);
				}
				break;
			}
			case 5:
			case 6:
			case 8:
				// At level 0 the slot's shadow is left as it was, because only bought levels swap
				// the sprite.
				InteriorUpgrade selectedUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected];
				if (selectedUpgrade.upgradeLevel > 0)
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].updatedShadowImage[selectedUpgrade.upgradeLevel];
					exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1f, 1f, 1f, 1f);
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Does nothing but play the disabled-tap sound while a level-up is pending, and does nothing
	/// at all while onboarding is playing; ScreenTour uses SetAndShowTutorialItem rather than this
	/// path.
	/// </summary>
	public void OnClickItemSelect(int itemIndex)
	{
		if (Global.isPlayerLevelUp)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else if (!OnBoarding.instance.onBoardingPlaying)
		{
			itemSelected = itemIndex;
			// Clears every slot before showing the new one, so only one slot's controls are
			// visible at a time.
			DeselectAllItems();
			ShowSelectedItem();
		}
	}

	/// <summary>
	/// Shows the controls for the selected slot: name, highlight for unbought items, prices, buy or
	/// timer buttons, a maxed-out marker, and an info button placed according to state. Returns at
	/// once when nothing is selected.
	/// </summary>
	public void ShowSelectedItem()
	{
		if (itemSelected == -1)
		{
			return;
		}
		// AdManager reads this index to decide which slot the speed-up ad check applies to.
		AdManager.itemSelectedForExterior = itemSelected;
		if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior)
		{
			AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
		}
		if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior)
		{
			AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
		}
		InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected];
		int upgradeLevel = interiorUpgrade.upgradeLevel;
		exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].nameText.gameObject.SetActive(true);
		exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].notifyIcon.SetActive(false);
		// Only unbought items are highlighted; bought ones are already at full opacity from
		// DeselectAllItems.
		if (upgradeLevel < 1)
		{
			ToggleHighlightItem(itemSelected, isHighlight: true);
		}
		Vector2 vector = new Vector2(0f, 0f);
		if (upgradeLevel < interiorUpgrade.maxUpgradeLevel)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].upgradeMaxedOut.SetActive(false);
			Vector2 localPosition;
			Vector2 localPosition2;
			// The offsets cross between the labels. With a coin price only, the coin label goes to
			// x = 17. With both prices, the coin label goes to -12.7 and the gold label to 42.
			if (interiorUpgrade.upgradeCostCoins[upgradeLevel + 1] != 0)
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].freeTextObj.gameObject.SetActive(false);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].coinForUpgrade.gameObject.SetActive(true);
				localPosition = new Vector2(42f, 0f);
			}
			else
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].coinForUpgrade.gameObject.SetActive(false);
				localPosition = new Vector2(17f, 0f);
			}
			if (interiorUpgrade.upgradeCostGolds[upgradeLevel + 1] != 0)
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].freeTextObj.gameObject.SetActive(false);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].goldForUpgrade.gameObject.SetActive(true);
				localPosition2 = new Vector2(-12.7f, 0f);
			}
			else
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].goldForUpgrade.gameObject.SetActive(false);
				localPosition2 = new Vector2(17f, 0f);
			}
			// Both prices zero means the free label is shown in place of both price labels.
			if (interiorUpgrade.upgradeCostCoins[upgradeLevel + 1] == 0 && interiorUpgrade.upgradeCostGolds[upgradeLevel + 1] == 0)
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].coinForUpgrade.gameObject.SetActive(false);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].goldForUpgrade.gameObject.SetActive(false);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].freeTextObj.gameObject.SetActive(true);
			}
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].coinForUpgrade.transform.localPosition = localPosition2;
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].goldForUpgrade.transform.localPosition = localPosition;
			if (interiorUpgrade.isUpgradeStarted)
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].upgradeButtonObj.SetActive(false);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].timerObject.SetActive(true);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].instantInstallButtonObj.SetActive(true);
				// The ad speed-up check only runs while an install timer is running.
				AdManager.instance.CheckAdStatus(AdPlacement.Exterior_Upgrade_Speedup);
			}
			else
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].upgradeButtonObj.SetActive(true);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].timerObject.SetActive(false);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].instantInstallButtonObj.SetActive(false);
				if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior)
				{
					AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
				}
				if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior)
				{
					AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
				}
			}
			// Below max, the info button sits to the side, with a different x in city 9. Maxed
			// items centre it at x = 0, with the same y of -27 in every case.
			if (Global.cityID == 9)
			{
				vector = new Vector2(70.1f, -27f);
			}
			else
			{
				vector = new Vector2(88.7f, -27f);
			}
		}
		else
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].upgradeMaxedOut.SetActive(true);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].upgradeButtonObj.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].timerObject.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].instantInstallButtonObj.SetActive(false);
			if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior)
			{
				AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
			}
			if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior)
			{
				AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
			}
			vector = new Vector2(0f, -27f);
		}
		exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].itemInfoButtonObj.SetActive(true);
		exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].itemInfoButtonObj.transform.localPosition = vector;
	}

	/// <summary>
	/// Resets every slot to the unselected look. Unbought items are dimmed, bought ones are drawn
	/// at full opacity, and all per-slot controls are hidden. A running install keeps its timer,
	/// and an idle, non-maxed item shows its notify icon when both balances cover the next level.
	/// It also closes the info popup and clears its level indicators.
	/// </summary>
	public void DeselectAllItems()
	{
		for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++)
		{
			// Dimming goes through ToggleHighlightItem so that lantern and city 6 shadows dim
			// along with the item.
			if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel < 1)
			{
				ToggleHighlightItem(i, isHighlight: false);
			}
			else
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.color = new Color(1f, 1f, 1f, 1f);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[i].notifyIcon.SetActive(false);
			}
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.gameObject.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemInfoButtonObj.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].upgradeMaxedOut.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].upgradeButtonObj.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].instantInstallButtonObj.SetActive(false);
			if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior)
			{
				AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
			}
			if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior)
			{
				AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
			}
			int upgradeLevel = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel;
			int maxUpgradeLevel = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].maxUpgradeLevel;
			if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].isUpgradeStarted)
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[i].notifyIcon.SetActive(false);
				exteriorUpgradeDetails[0].exteriorUpgradeItems[i].timerObject.SetActive(true);
			}
			else
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[i].timerObject.SetActive(false);
				if (upgradeLevel < maxUpgradeLevel)
				{
					// TC is compared with the coin price and TG with the gem price. For example,
					// TC 500 and TG 3 against prices 400 and 5 leaves the icon off.
					if (GameManager.TC >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeCostCoins[upgradeLevel + 1] && GameManager.TG >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeCostGolds[upgradeLevel + 1])
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[i].notifyIcon.SetActive(true);
					}
					else
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[i].notifyIcon.SetActive(false);
					}
				}
			}
			// These popup resets sit inside the loop, so they repeat for each slot; the result is
			// the same as doing them once.
			if (infoPopUp.activeSelf)
			{
				infoPopUp.SetActive(false);
			}
			for (int j = 0; j < itemInfo.upgradeLevelIndicator.Length; j++)
			{
				itemInfo.upgradeLevelIndicator[j].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Sets an item's image alpha: alphaValue[1] when highlighted and alphaValue[0] when dimmed. A
	/// lantern's shadow follows the item. In city 6 the shared shadows also change, keyed by record
	/// id, going to alphaValue[0] on highlight and alphaValue[2] on dim.
	/// </summary>
	private void ToggleHighlightItem(int itemIndex, bool isHighlight)
	{
		if (isHighlight)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemIndex].itemImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
			if (exteriorUpgradeDetails[0].exteriorUpgradeItems[itemIndex].name == "Lantern")
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[itemIndex].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[1]);
			}
			// Outside city 6 nothing beyond the item and lantern shadow changes.
			if (Global.cityID != 6)
			{
				return;
			}
			InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemIndex];
			switch (interiorUpgrade.id)
			{
			case 6:
				exteriorShadowUI.shadowImage[2].color = new Color(1f, 1f, 1f, alphaValue[0]);
				break;
			case 4:
				exteriorShadowUI.shadowImage[0].color = new Color(1f, 1f, 1f, alphaValue[0]);
				break;
			case 5:
				exteriorShadowUI.shadowImage[1].color = new Color(1f, 1f, 1f, alphaValue[0]);
				break;
			case 10:
				exteriorShadowUI.shadowImage[3].color = new Color(1f, 1f, 1f, alphaValue[0]);
				break;
			case 11:
				exteriorShadowUI.shadowImage[4].color = new Color(1f, 1f, 1f, alphaValue[0]);
				break;
			}
			return;
		}
		exteriorUpgradeDetails[0].exteriorUpgradeItems[itemIndex].itemImage.color = new Color(1f, 1f, 1f, alphaValue[0]);
		if (exteriorUpgradeDetails[0].exteriorUpgradeItems[itemIndex].name == "Lantern")
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemIndex].shadowImage.color = new Color(1f, 1f, 1f, alphaValue[0]);
		}
		if (Global.cityID == 6)
		{
			InteriorUpgrade interiorUpgrade2 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemIndex];
			switch (interiorUpgrade2.id)
			{
			case 6:
				exteriorShadowUI.shadowImage[2].color = new Color(1f, 1f, 1f, alphaValue[2]);
				break;
			case 4:
				exteriorShadowUI.shadowImage[0].color = new Color(1f, 1f, 1f, alphaValue[2]);
				break;
			case 5:
				exteriorShadowUI.shadowImage[1].color = new Color(1f, 1f, 1f, alphaValue[2]);
				break;
			case 10:
				exteriorShadowUI.shadowImage[3].color = new Color(1f, 1f, 1f, alphaValue[2]);
				break;
			case 11:
				exteriorShadowUI.shadowImage[4].color = new Color(1f, 1f, 1f, alphaValue[2]);
				break;
			}
		}
	}

	/// <summary>
	/// Copies the selected slot's progress fill and timer text into the info popup while an install
	/// is running; with no selection or no running install it does nothing.
	/// </summary>
	public void UpdateInfoPopUpTimerBar()
	{
		if (itemSelected != -1 && UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].isUpgradeStarted)
		{
			itemInfo.timeProgress.fillAmount = exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].timeProgressBar.fillAmount;
			itemInfo.installTimer.text = exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].installTimer.text;
		}
	}

	/// <summary>
	/// Blocked while a level-up is pending or onboarding is playing. Otherwise it opens the popup
	/// with a spring scale-in from zero over 0.25 s, then fills it for the selected item.
	/// </summary>
	public void OnClickInfoButton()
	{
		if (Global.isPlayerLevelUp)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else if (!OnBoarding.instance.onBoardingPlaying)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			infoPopUp.SetActive(true);
			iTween.ScaleFrom(infoContent, iTween.Hash(new object[6]
			{
				"scale",
				Vector3.zero,
				"time",
				0.25,
				"easeType",
				"spring"
			}));
			UpdateItemInfo();
		}
	}

	/// <summary>
	/// Fills the info popup for the selected item. CalculateNextUpgradeValue must run first because
	/// the progress values read below are UpgradeManager statics that it sets. Bar index 0 shows
	/// the current effect and index 1 the next level.
	/// </summary>
	public void UpdateItemInfo()
	{
		if (itemSelected == -1)
		{
			return;
		}
		UpgradeManager.CalculateNextUpgradeValue(itemSelected);
		InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected];
		int upgradeLevel = interiorUpgrade.upgradeLevel;
		if (Global.oldLanguageSelected == "Arabic")
		{
			itemInfo.itemName.text = ArabicFixer.Fix(Localization.Get(interiorUpgrade.name), false, false);
			if (itemInfo.itemName.alignment == TextAnchor.MiddleLeft)
			{
				itemInfo.itemName.alignment = TextAnchor.MiddleRight;
			}
		}
		else
		{
			itemInfo.itemName.text = Localization.Get(interiorUpgrade.name);
		}
		itemInfo.extraCustomerBar[0].fillAmount = UpgradeManager.currentExtraCustomerProgress;
		itemInfo.extraWaitTimeBar[0].fillAmount = UpgradeManager.currentWaitTimeProgress;
		itemInfo.extraTipAmountBar[0].fillAmount = UpgradeManager.currentTipAmountProgress;
		itemInfo.extraTipTimeBar[0].fillAmount = UpgradeManager.currentTipTimeProgress;
		if (upgradeLevel < interiorUpgrade.maxUpgradeLevel)
		{
			// The popup previews the next level's sprite, while the slot shows the current
			// level's.
			itemInfo.itemImageInPopUp.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].itemSprite[upgradeLevel + 1];
			itemInfo.upgradeMaxedOut.SetActive(false);
			if (interiorUpgrade.isUpgradeStarted)
			{
				itemInfo.instantInstallCostInPopUp.text = interiorUpgrade.speedUpCostGems[upgradeLevel + 1].ToString();
				itemInfo.upgradeButtonObj.SetActive(false);
				itemInfo.timeBarObj.SetActive(true);
			}
			else
			{
				itemInfo.upgradeButtonObj.SetActive(true);
				itemInfo.timeBarObj.SetActive(false);
			}
			// XP shown is the amount the next purchase grants, the same entry that OnClickBuyItem
			// adds.
			itemInfo.xpTextInPopUp.text = interiorUpgrade.xpRewarded[upgradeLevel + 1].ToString();
			Vector2 localPosition;
			Vector2 localPosition2;
			if (interiorUpgrade.upgradeCostCoins[upgradeLevel + 1] != 0)
			{
				itemInfo.coinCostInPopUp.text = interiorUpgrade.upgradeCostCoins[upgradeLevel + 1].ToString();
				itemInfo.coinCostInPopUp.gameObject.SetActive(true);
				localPosition2 = new Vector2(48.7f, 0f);
			}
			else
			{
				itemInfo.coinCostInPopUp.gameObject.SetActive(false);
				localPosition2 = new Vector2(20f, 0f);
			}
			if (interiorUpgrade.upgradeCostGolds[upgradeLevel + 1] != 0)
			{
				itemInfo.goldCostInPopUp.text = interiorUpgrade.upgradeCostGolds[upgradeLevel + 1].ToString();
				itemInfo.goldCostInPopUp.gameObject.SetActive(true);
				localPosition = new Vector2(-14f, 0f);
			}
			else
			{
				itemInfo.goldCostInPopUp.gameObject.SetActive(false);
				localPosition = new Vector2(20f, 0f);
			}
			// The offsets cross between the labels again. With a coin price only, the coin label
			// goes to x = 20. With both prices, the coin label goes to -14 and the gold label to
			// 48.7.
			itemInfo.coinCostInPopUp.transform.localPosition = localPosition;
			itemInfo.goldCostInPopUp.transform.localPosition = localPosition2;
			if (interiorUpgrade.upgradeCostGolds[upgradeLevel + 1] == 0)
			{
				itemInfo.goldCostInPopUp.gameObject.SetActive(false);
			}
			else
			{
				itemInfo.goldCostInPopUp.gameObject.SetActive(true);
			}
			// The maxed-out view hides the next-level bars, so both bar sets are turned back on
			// before they are filled.
			for (int i = 0; i < 2; i++)
			{
				if (!itemInfo.extraCustomerBar[i].gameObject.activeSelf)
				{
					itemInfo.extraCustomerBar[i].gameObject.SetActive(true);
				}
				if (!itemInfo.extraWaitTimeBar[i].gameObject.activeSelf)
				{
					itemInfo.extraWaitTimeBar[i].gameObject.SetActive(true);
				}
				if (!itemInfo.extraTipAmountBar[i].gameObject.activeSelf)
				{
					itemInfo.extraTipAmountBar[i].gameObject.SetActive(true);
				}
				if (!itemInfo.extraTipTimeBar[i].gameObject.activeSelf)
				{
					itemInfo.extraTipTimeBar[i].gameObject.SetActive(true);
				}
			}
			itemInfo.extraCustomerBar[1].fillAmount = UpgradeManager.nextExtraCustomerProgress;
			itemInfo.extraWaitTimeBar[1].fillAmount = UpgradeManager.nextWaitTimeProgress;
			itemInfo.extraTipAmountBar[1].fillAmount = UpgradeManager.nextTipAmountProgress;
			itemInfo.extraTipTimeBar[1].fillAmount = UpgradeManager.nextTipTimeProgress;
		}
		else
		{
			itemInfo.itemImageInPopUp.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].itemSprite[interiorUpgrade.maxUpgradeLevel];
			itemInfo.upgradeMaxedOut.SetActive(true);
			itemInfo.upgradeButtonObj.SetActive(false);
			itemInfo.timeBarObj.SetActive(false);
			// At max there is no next level, so the XP of the current level is shown and the
			// next-level bars are hidden.
			itemInfo.xpTextInPopUp.text = interiorUpgrade.xpRewarded[upgradeLevel].ToString();
			itemInfo.extraCustomerBar[1].gameObject.SetActive(false);
			itemInfo.extraWaitTimeBar[1].gameObject.SetActive(false);
			itemInfo.extraTipAmountBar[1].gameObject.SetActive(false);
			itemInfo.extraTipTimeBar[1].gameObject.SetActive(false);
		}
		// Shows exactly upgradeLevel indicators, turning the rest off. For example, level 2 of 3
		// shows indicators 0 and 1.
		for (int j = 0; j < itemInfo.upgradeLevelIndicator.Length; j++)
		{
			if (j < upgradeLevel)
			{
				itemInfo.upgradeLevelIndicator[j].SetActive(true);
			}
			else
			{
				itemInfo.upgradeLevelIndicator[j].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Blocked while a level-up is pending. Otherwise it stops the upgrade particle effect and
	/// closes the popup.
	/// </summary>
	public void OnClickItemInfoClose()
	{
		if (Global.isPlayerLevelUp)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		upgradeParticleEffect.gameObject.SetActive(false);
		upgradeParticleEffect.Stop();
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		infoPopUp.SetActive(false);
	}

	/// <summary>
	/// Buys the next level of the selected item. Coins are checked before gems, and the shortfall
	/// popup records which store tab OnStoreClick should open (0 for coins, 1 for gems). On success
	/// it charges both currencies, starts the install timer, refreshes views, and sends analytics,
	/// achievement, quest and mission updates.
	/// </summary>
	public void OnClickBuyItem()
	{
		if (itemSelected == -1)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		// This reduces to: while onboarding is playing, buying is only allowed at the purchase
		// step.
		if ((OnBoarding.instance.currentBoardingID != InGameBoardingIDs.purchaseExteriorItem || !OnBoarding.instance.onBoardingPlaying) && OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}
		InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected];
		int upgradeLevel = interiorUpgrade.upgradeLevel;
		// The prices are for level upgradeLevel + 1, the same entries the slot and popup display.
		int num = interiorUpgrade.upgradeCostCoins[upgradeLevel + 1];
		int num2 = interiorUpgrade.upgradeCostGolds[upgradeLevel + 1];
		if (GameManager.TC < num)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughCoins"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 0;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			Global.upgradeName = interiorUpgrade.name;
			Global.itemCurrentUpgradeLevel = interiorUpgrade.upgradeLevel;
			Global.nextAction = "UpgradeAttemptedFailed_NoFunds";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.exterior_upgrade_item_selected);
		}
		else if (GameManager.TG < num2)
		{
			MainMenuState.instance.xForLooping = 0;
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
			storeOkButton.SetActive(true);
			CitySelectionState.instance.storeID = 1;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			Global.upgradeName = interiorUpgrade.name;
			Global.itemCurrentUpgradeLevel = interiorUpgrade.upgradeLevel;
			Global.nextAction = "UpgradeAttemptedFailed_NoFunds";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.exterior_upgrade_item_selected);
		}
		else
		{
			GameManager.TC -= num;
			GameManager.TG -= num2;
			PlayerExperience.IncreaseXPForSourceAndSync();
			Global.totalGemsSpent += num2;
			Global.totalCoinsSpent += num;
			// Recomputes every item's affordability icon with the reduced balances; maxed items
			// keep whatever state their icon already had.
			for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++)
			{
				int upgradeLevel2 = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel;
				int maxUpgradeLevel = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].maxUpgradeLevel;
				if (upgradeLevel2 < maxUpgradeLevel)
				{
					if (GameManager.TC >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeCostCoins[upgradeLevel2 + 1] && GameManager.TG >= UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeCostGolds[upgradeLevel2 + 1])
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[i].notifyIcon.SetActive(true);
					}
					else
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[i].notifyIcon.SetActive(false);
					}
				}
			}
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.FullyUpgradeFiveFoodTrucks);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend20Gems);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend50Gems);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend10000CoinsOnUpgrades);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spent50000CoinsOnUpgrades);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend10000CoinsOnUpgrades);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend25000CoinsOnUpgrades);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spent50000CoinsOnUpgrades);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.Spend2000diamonds);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.FullyUpgradeFiveFoodTrucks);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.fullyUpgradeSevenFoodTrucks);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.fullyUpgradeThreeFoodTrucks);
			// The XP effect starts from whichever buy button was tapped, the popup's or the
			// slot's, and flies to xpBarPosition.
			if (infoPopUp.activeSelf)
			{
				GenerateCollectableCoins.instance.GenerateXP(10, itemInfo.upgradeButtonObj.transform.position, xpBarPosition.position);
			}
			else
			{
				GenerateCollectableCoins.instance.GenerateXP(10, exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].upgradeButtonObj.transform.position, xpBarPosition.position);
			}
			MainMenuState.instance.UpdateTreasury();
			// upgradeLevel is not changed in this method, so the XP and the analytics names below
			// use upgradeLevel + 1 for the level being installed.
			PlayerExperience.PX += interiorUpgrade.xpRewarded[upgradeLevel + 1];
			PlayerExperience.CalculatePlayerExperience();
			SoundManager.instance.PlaySFX(SoundState.SFX_EU_PUR_SUC);
			// Marks the install as started and stores the start time as a local DateTime string,
			// then saves this record before the timer is started.
			interiorUpgrade.isUpgradeStarted = true;
			interiorUpgrade.startDate = DateTime.Now.ToString();
			UpgradeManager.SaveSingleObject(Global.cityID, itemSelected);
			// Both progress fills are reset to 0 so the new timer starts from an empty bar.
			exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].timeProgressBar.fillAmount = 0f;
			itemInfo.timeProgress.fillAmount = 0f;
			UpgradeManager.instance.StartTimer(Global.cityID, itemSelected);
			UpdateExteriorItem(itemSelected);
			// In the tutorial, isUpgradeStarted is now true, so SetAndShowTutorialItem moves to
			// the delivery step. Otherwise the slot and popup are refreshed to show the running
			// timer.
			if (OnBoarding.instance.onBoardingPlaying)
			{
				SetAndShowTutorialItem();
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.purchaseExteriorItem);
			}
			else
			{
				ShowSelectedItem();
				UpdateItemInfo();
				if (Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying)
				{
					StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
				}
			}
			// Builds "Loc" + (cityID + 1) + "_" + name + "_Lev" + (level + 1). For example, city
			// 2, name "bench2" and level 0 give "Loc3_bench2_Lev1". Cities above 23 leave
			// Global.upgradeName as it was.
			switch (Global.cityID)
			{
			case 0:
				Global.upgradeName = "Loc1_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 1:
				Global.upgradeName = "Loc2_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 2:
				Global.upgradeName = "Loc3_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 3:
				Global.upgradeName = "Loc4_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 4:
				Global.upgradeName = "Loc5_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 5:
				Global.upgradeName = "Loc6_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 6:
				Global.upgradeName = "Loc7_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 7:
				Global.upgradeName = "Loc8_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 8:
				Global.upgradeName = "Loc9_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 9:
				Global.upgradeName = "Loc10_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 10:
				Global.upgradeName = "Loc11_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 11:
				Global.upgradeName = "Loc12_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 12:
				Global.upgradeName = "Loc13_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 13:
				Global.upgradeName = "Loc14_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 14:
				Global.upgradeName = "Loc15_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 15:
				Global.upgradeName = "Loc16_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 16:
				Global.upgradeName = "Loc17_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 17:
				Global.upgradeName = "Loc18_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 18:
				Global.upgradeName = "Loc19_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 19:
				Global.upgradeName = "Loc20_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 20:
				Global.upgradeName = "Loc21_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 21:
				Global.upgradeName = "Loc22_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 22:
				Global.upgradeName = "Loc23_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			case 23:
				Global.upgradeName = "Loc24_" + itemNameForAnalytics[itemSelected] + "_Lev" + (interiorUpgrade.upgradeLevel + 1);
				break;
			}
			CitySelectionState.LastPlayedCityID = Global.cityID;
			// Level numbers are padded to two digits; level 0 becomes "level_01" for the level
			// being installed.
			Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".external." + itemNameForAnalytics[itemSelected] + ".level_" + (interiorUpgrade.upgradeLevel + 1).ToString("00");
			Global.sinkType = "External Upgrade";
			Global.gcSunk = num.ToString();
			Global.pcSunk = num2.ToString();
			Global.gcSunkDouble = num;
			Global.pcSunkDouble = num2;
			Global.itemCurrentUpgradeLevel = interiorUpgrade.upgradeLevel;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
			// Counts one exterior item toward daily upgrade quests.
			DailyQuestManager.OnEventForQuest<e_QUEST_TYPE, e_QUEST_SUB_TYPE>(e_QUEST_TYPE.Upgrades, e_QUEST_SUB_TYPE.Exterior_Items, 1, -1);
			Global.nextAction = "UpgradePerformedSuccessfully";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.exterior_upgrade_item_selected);
			// Only cities 1, 3, 4 and 5 trigger mission checks. City 1 only does so for item 9
			// once its level is 2 or more, recording a 4000-coin upgrade cost for the mission.
			switch (Global.cityID)
			{
			case 1:
				if (itemSelected == 9 && interiorUpgrade.upgradeLevel >= 2)
				{
					Global.upgradeCostForMission = 4000;
					NewMissionManager.CheckMissionForPurchaseUpgradeWortthAtleat4000CoinsPizza(Mission.Mission9);
				}
				break;
			case 3:
				MissionSystemManager.instance.CheckMissions();
				break;
			case 4:
				MissionSystemManager.instance.CheckMissions();
				break;
			case 5:
				MissionSystemManager.instance.CheckMissions();
				break;
			case 6:
				break;
			case 7:
				break;
			case 8:
				break;
			case 9:
				break;
			case 10:
				break;
			case 11:
				break;
			}
		}
	}

	/// <summary>
	/// Pays gems to finish the selected item's install at once. During onboarding only the two
	/// delivery steps get through. At the waiting step the tap advances the tutorial instead of
	/// charging. At the instant step onboarding ends first, then the normal gem check and charge
	/// follow.
	/// </summary>
	public void OnClickInstantInstall()
	{
		if (itemSelected == -1)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else
		{
			if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.instantExteriorItemDelivery && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.waitForExteriorItemDelivery)
			{
				return;
			}
			if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.waitForExteriorItemDelivery)
			{
				MainMenuState.instance.OnTapOnBoarding();
				return;
			}
			if (OnBoarding.instance.onBoardingPlaying)
			{
				OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.instantExteriorItemDelivery);
				OnBoarding.instance.onBoardingPlaying = false;
				ShowSelectedItem();
			}
			// The gem price is read at upgradeLevel + 1, matching the speed-up cost shown on the
			// slot.
			int num = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].speedUpCostGems[UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel + 1];
			// Not enough gems opens the gem store choice; unlike the buy path, the store OK button
			// is not activated here.
			if (GameManager.TG < num)
			{
				MainMenuState.instance.xForLooping = 0;
				MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
				CitySelectionState.instance.storeID = 1;
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
				return;
			}
			CitySelectionState.LastPlayedCityID = Global.cityID;
			GameManager.TG -= num;
			PlayerExperience.IncreaseXPForSourceAndSync();
			Global.totalGemsSpent += num;
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend20Gems);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.spend50Gems);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.spend50Gems);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.Spend2000diamonds);
			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Spend2000diamonds);
			MainMenuState.instance.UpdateTreasury();
			// UpgradeDone finishes the install for this city and item before the slot is redrawn.
			UpgradeManager.instance.UpgradeDone(Global.cityID, itemSelected);
			ShowSelectedItem();
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			Global.sinkType = "Speed Up for External Upgrade";
			// No coins are spent on a speed-up, so the coin sink fields are empty and 0.
			Global.gcSunk = string.Empty;
			Global.pcSunk = num.ToString();
			Global.pcSunkDouble = num;
			Global.gcSunkDouble = 0.0;
			// Unlike the purchase path, these names read upgradeLevel after UpgradeDone has run,
			// without adding 1.
			switch (Global.cityID)
			{
			case 0:
				Global.upgradeName = "Loc1_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 1:
				Global.upgradeName = "Loc2_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 2:
				Global.upgradeName = "Loc3_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 3:
				Global.upgradeName = "Loc4_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 4:
				Global.upgradeName = "Loc5_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 5:
				Global.upgradeName = "Loc6_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 6:
				Global.upgradeName = "Loc7_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 7:
				Global.upgradeName = "Loc8_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 8:
				Global.upgradeName = "Loc9_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 9:
				Global.upgradeName = "Loc10_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 10:
				Global.upgradeName = "Loc11_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 11:
				Global.upgradeName = "Loc12_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 12:
				Global.upgradeName = "Loc13_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 13:
				Global.upgradeName = "Loc14_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 14:
				Global.upgradeName = "Loc15_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 15:
				Global.upgradeName = "Loc16_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 16:
				Global.upgradeName = "Loc17_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 17:
				Global.upgradeName = "Loc18_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 18:
				Global.upgradeName = "Loc19_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 19:
				Global.upgradeName = "Loc20_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 20:
				Global.upgradeName = "Loc21_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 21:
				Global.upgradeName = "Loc22_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 22:
				Global.upgradeName = "Loc23_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			case 23:
				Global.upgradeName = "Loc24_" + itemNameForAnalytics[itemSelected] + "_Lev" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
				break;
			}
			Global.currencySunkNameForSwrve = "upgrade." + AnalyticsManager.instance.GetCityNameBasedOnID(Global.cityID) + ".external.speed_up." + itemNameForAnalytics[itemSelected] + ".level_" + UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel.ToString("00");
			Global.itemCurrentUpgradeLevel = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].upgradeLevel;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
		}
	}

	/// <summary>
	/// Opens the store on the tab that the last shortfall chose through storeID, flags the visit as
	/// a not-enough-currency prompt, and hides the OK button. It is blocked while a level-up is
	/// pending.
	/// </summary>
	public void OnStoreClick()
	{
		if (Global.isPlayerLevelUp)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		MenuSystem.instance.GetComponent<StoreMenuState>().OnClickStoreState();
		MainMenuState.instance.isNotEnoughCurrencyPitch = true;
		MenuSystem.instance.GetComponent<StoreMenuState>().OnClickChooseInApp(CitySelectionState.instance.storeID);
		storeOkButton.SetActive(false);
	}

	/// <summary>
	/// Ignored during onboarding and pending level-ups. Otherwise it closes any notification or
	/// text popup, clearing its text so none is left for the next screen, drops the selection and
	/// goes to level selection.
	/// </summary>
	public void OnClickNextButton()
	{
		if (OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}
		if (Global.isPlayerLevelUp)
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
		itemSelected = -1;
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		MenuSystem.instance.changeState(StateID.LevelSelectionState, false);
	}

	/// <summary>
	/// Tapping empty space clears every slot and the selection, so ShowSelectedItem and the buy
	/// handlers see nothing selected.
	/// </summary>
	public void OnClickBackground()
	{
		DeselectAllItems();
		itemSelected = -1;
	}

	/// <summary>
	/// Refreshes slot i from the record of the given city rather than Global.cityID. It does not
	/// set currentIndex or call the shadow helper, applies the lantern shadow only in city 15, and
	/// hides the ad speed-up buttons only when no install is running.
	/// </summary>
	public void UpdateExteriorItemForAllCities(int cityID, int i)
	{
		InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[cityID].interiorUpgrade[i];
		int upgradeLevel = interiorUpgrade.upgradeLevel;
		exteriorUpgradeDetails[0].exteriorUpgradeItems[i].name = interiorUpgrade.name;
		if (Global.oldLanguageSelected == "Arabic")
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.text = ArabicFixer.Fix(Localization.Get(interiorUpgrade.name), false, false);
			if (exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.alignment == TextAnchor.MiddleLeft)
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.alignment = TextAnchor.MiddleRight;
			}
		}
		else
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.text = Localization.Get(interiorUpgrade.name);
		}
		for (int j = 0; j < upgradeLevel; j++)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].upgradeLevelIndicator[j].SetActive(true);
		}
		if (upgradeLevel > 0)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.color = new Color(1f, 1f, 1f, 1f);
			if (cityID == 15 && exteriorUpgradeDetails[0].exteriorUpgradeItems[i].name == "Lantern")
			{
				exteriorUpgradeDetails[0].exteriorUpgradeItems[i].shadowImage.color = new Color(1f, 1f, 1f, 1f);
			}
		}
		if (upgradeLevel < interiorUpgrade.maxUpgradeLevel)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemSprite[upgradeLevel];
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].coinForUpgrade.text = interiorUpgrade.upgradeCostCoins[upgradeLevel + 1].ToString();
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].goldForUpgrade.text = interiorUpgrade.upgradeCostGolds[upgradeLevel + 1].ToString();
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].instantInstallCost.text = interiorUpgrade.speedUpCostGems[upgradeLevel + 1].ToString();
		}
		else
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.sprite = exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemSprite[interiorUpgrade.maxUpgradeLevel];
		}
		if (interiorUpgrade.isUpgradeStarted)
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].upgradeButtonObj.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].timerObject.SetActive(true);
		}
		else
		{
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].timerObject.SetActive(false);
			exteriorUpgradeDetails[0].exteriorUpgradeItems[i].instantInstallButtonObj.SetActive(false);
			if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior)
			{
				AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
			}
			if ((bool)AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior)
			{
				AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
			}
		}
		if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.instantExteriorItemDelivery)
		{
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.instantExteriorItemDelivery);
			OnBoarding.instance.onBoardingPlaying = false;
		}
	}

	/// <summary>
	/// Recounts Global.totalNooFSpeakersOwned from zero across at most 24 cities. The break fires
	/// only when i exceeds totalCitiesImplemented, so that city is included; for example, a value
	/// of 5 counts cities 0 to 5. Items count only when their name matches exactly and they have at
	/// least one level.
	/// </summary>
	public void CheckForSpeakersUnlocked()
	{
		Global.totalNooFSpeakersOwned = 0;
		for (int i = 0; i < 24; i++)
		{
			if (i > Global.totalCitiesImplemented)
			{
				break;
			}
			for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
			{
				InteriorUpgrade interiorUpgrade = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j];
				if ((interiorUpgrade.name.Equals("speakers") || interiorUpgrade.name.Equals("beatBox") || interiorUpgrade.name.Equals("boomBox")) && interiorUpgrade.upgradeLevel > 0)
				{
					Global.totalNooFSpeakersOwned++;
				}
			}
		}
	}

	/// <summary>
	/// For the listed cities, and only when Game.spriteDict has entries for the city, this starts
	/// Game's ChangeSprite coroutine and replaces each slot sprite whose name is a key in that
	/// dictionary. Names not found keep their current sprite. Cities 7 and 15 also replace shadow
	/// sprites the same way.
	/// </summary>
	private void AssignSprites()
	{
		if ((Global.cityID != 2 && Global.cityID != 3 && Global.cityID != 4 && Global.cityID != 5 && Global.cityID != 7 && Global.cityID != 8 && Global.cityID != 9 && Global.cityID != 10 && Global.cityID != 11 && Global.cityID != 12 && Global.cityID != 13 && Global.cityID != 14 && Global.cityID != 15 && Global.cityID != 16) || Game.spriteDict[Global.cityID].Count <= 0)
		{
			return;
		}
		Game.instance.changeSprite = true;
		StartCoroutine(Game.instance.ChangeSprite(Global.cityID));
		for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++)
		{
			for (int j = 0; j < exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemSpriteName.Length; j++)
			{
				string key = exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemSpriteName[j];
				if (Game.spriteDict[Global.cityID].ContainsKey(key))
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemSprite[j] = Game.spriteDict[Global.cityID][key];
				}
			}
			// Cities 7 and 15 need their shadow sprites replaced too, because SetShadowForExterior
			// takes shadow sprites from updatedShadowImage by level.
			if (Global.cityID == 7)
			{
				for (int k = 0; k < exteriorUpgradeDetails[0].exteriorUpgradeItems[i].updatedShadowImageName.Length; k++)
				{
					string key2 = exteriorUpgradeDetails[0].exteriorUpgradeItems[i].updatedShadowImageName[k];
					if (Game.spriteDict[Global.cityID].ContainsKey(key2))
					{
						exteriorUpgradeDetails[0].exteriorUpgradeItems[i].updatedShadowImage[k] = Game.spriteDict[Global.cityID][key2];
					}
				}
			}
			if (Global.cityID != 15)
			{
				continue;
			}
			for (int l = 0; l < exteriorUpgradeDetails[0].exteriorUpgradeItems[i].updatedShadowImageName.Length; l++)
			{
				string key3 = exteriorUpgradeDetails[0].exteriorUpgradeItems[i].updatedShadowImageName[l];
				if (Game.spriteDict[Global.cityID].ContainsKey(key3))
				{
					exteriorUpgradeDetails[0].exteriorUpgradeItems[i].updatedShadowImage[l] = Game.spriteDict[Global.cityID][key3];
				}
			}
		}
	}
}
