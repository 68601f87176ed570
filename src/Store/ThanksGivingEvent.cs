/*
 * Decides from the config entry and the shared Global flags whether the Thanksgiving or Cyber
 * Monday sale is on, which pack carries it, and when its popups and buttons show. Awake reads both
 * windows once; every later check compares StoreConfig.Now with them, so a window whose start date
 * is missing or unparsable never opens. Each display method picks the active pack before turning
 * its popup on. The auto-show methods set their Global flag before displaying, and the timed 24,
 * 48 and 72-hour shows wait for the first auto-show.
 */
using System;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The Thanksgiving double-payout sale and the Cyber Monday sale that follows it, plus the
/// purchase loading overlay the store shows while a purchase runs. The sale windows come from the
/// config entry "thanksGivingEvent" (startDate, days, cyberMondayStartDate, cyberMondayDays);
/// without it no sale runs.
/// </summary>
public class ThanksGivingEvent : MonoBehaviour
{
	/// <summary>Double-payout buys of the "$20" pack left in this run (set by InAppPurchaseScript.SetLimitOf20DollarPurchase).</summary>
	public static int LimitFor20DollarIAPPurchase;
	/// <summary>
	/// Stays empty unless Awake parsed a start date; then it holds that date as text in the
	/// device's current culture.
	/// </summary>
	public static string thanksGivingStartDate = string.Empty;

	public GameObject loadingScreen;
	public GameObject thanksGivingOfferPopUp;
	public GameObject thanksGivingBG;
	public GameObject thanksGivingEventDecorations;
	public GameObject thanksGivingOfferButton;
	public GameObject cyberMondayOfferPopUp;
	public GameObject menuHUDCoinOffer;
	public GameObject menuHUDGemOffer;

	private DateTime saleStart;
	private int saleDays;
	private DateTime cyberMondayStart;
	private int cyberMondayDays;

	void Awake()
	{
		JSONNode node = StoreConfig.Get("thanksGivingEvent");
		saleStart = StoreConfig.GetDate(node, "startDate");
		// A missing or non-integer key gives a 4-day sale and a 1-day Cyber Monday.
		saleDays = StoreConfig.GetInt(node, "days", 4);
		cyberMondayStart = StoreConfig.GetDate(node, "cyberMondayStartDate");
		cyberMondayDays = StoreConfig.GetInt(node, "cyberMondayDays", 1);
		if (saleStart != DateTime.MinValue)
			thanksGivingStartDate = saleStart.ToString();
	}

	/// <summary>
	/// The window is half-open: a start at midnight with 4 days stays open until just before
	/// midnight four days later.
	/// </summary>
	private static bool Within(DateTime start, int days)
	{
		if (start == DateTime.MinValue)
			return false;
		DateTime now = StoreConfig.Now();
		return now >= start && now < start.AddDays(days);
	}

	private double HoursSinceSaleStart()
	{
		// Negative before the sale starts; callers only use it once the sale window is open.
		return (StoreConfig.Now() - saleStart).TotalHours;
	}

	public bool IsTriggerConditionReachedForThanksGivingEvent()
	{
		return !Global.IsThanksGivingOfferOver && Within(saleStart, saleDays);
	}

	public bool IsTriggerConditionReachedForCyberMondayEvent()
	{
		return !Global.IsCyberMondayOfferOver && Within(cyberMondayStart, cyberMondayDays);
	}

	public bool IsThanksgivingPopUpAutoShownOnce()
	{
		return Global.IsThanksGivingOfferAutoShownOnce;
	}

	/// <summary>
	/// Picks the pack that carries the sale: Cyber Monday = 4 (pack 6); payers = 3; non-payers
	/// step up one pack each day of the sale (0, 1, 2, 3).
	/// </summary>
	public void SetActiveOfferID()
	{
		// Cyber Monday is tested first, so it wins if the two windows overlap; outside both
		// windows ActiveOfferID keeps its last value.
		if (IsTriggerConditionReachedForCyberMondayEvent())
			Global.ActiveOfferID = 4;
		else if (IsTriggerConditionReachedForThanksGivingEvent())
		{
			if (InAppPurchaseScript.typeOfPayer == TypeOfPayer.NonPayer)
				Global.ActiveOfferID = Mathf.Clamp((int)(HoursSinceSaleStart() / 24), 0, 3);
			else
				Global.ActiveOfferID = 3;
		}
	}

	public void DisplayThanksGivingPopUp()
	{
		SetActiveOfferID();
		thanksGivingBG.SetActive(true);
		thanksGivingOfferPopUp.SetActive(true);
		SetThanksGivingOfferButton();
	}

	public void DisableThanksGivingPopUp()
	{
		thanksGivingOfferPopUp.SetActive(false);
		thanksGivingBG.SetActive(false);
	}

	public void DisplayCyberMondayPopUp()
	{
		SetActiveOfferID();
		thanksGivingBG.SetActive(true);
		cyberMondayOfferPopUp.SetActive(true);
		SetCyberMondayOfferButton();
	}

	public void DisableCyberMondayPopUp()
	{
		cyberMondayOfferPopUp.SetActive(false);
		thanksGivingBG.SetActive(false);
	}

	/// <summary>The sale button and HUD tags show while the sale is on for this player.</summary>
	public void SetThanksGivingOfferButton()
	{
		// Everything hides during the cooldown or once the double-payout buys left reach 0.
		bool on = IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn
			&& LimitFor20DollarIAPPurchase > 0;
		thanksGivingOfferButton.SetActive(on);
		thanksGivingEventDecorations.SetActive(on);
		menuHUDCoinOffer.SetActive(on);
		menuHUDGemOffer.SetActive(on);
	}

	public void SetCyberMondayOfferButton()
	{
		bool on = IsTriggerConditionReachedForCyberMondayEvent();
		thanksGivingOfferButton.SetActive(on);
		menuHUDCoinOffer.SetActive(on);
		menuHUDGemOffer.SetActive(on);
	}

	/// <summary>First auto-show of the sale popup, once.</summary>
	public void AutoEnableThanksgivingOfferPopUp()
	{
		if (IsTriggerConditionReachedForThanksGivingEvent() && !Global.IsThanksGivingOfferCooldownPeriodOn && !Global.IsThanksGivingOfferAutoShownOnce)
		{
			// Set before showing so a repeated call does not show the popup again; the timed shows
			// check this flag.
			Global.IsThanksGivingOfferAutoShownOnce = true;
			DisplayThanksGivingPopUp();
		}
	}

	public void AutoEnableThanksgivingOfferPopUpAfter24Hours()
	{
		if (AutoShowDue(24, Global.IsThanksGivingOfferAutoShownOnceAfter24Hours))
		{
			Global.IsThanksGivingOfferAutoShownOnceAfter24Hours = true;
			DisplayThanksGivingPopUp();
		}
	}

	public void AutoEnableThanksgivingOfferPopUpAfter48Hours()
	{
		if (AutoShowDue(48, Global.IsThanksGivingOfferAutoShownOnceAfter48Hours))
		{
			Global.IsThanksGivingOfferAutoShownOnceAfter48Hours = true;
			DisplayThanksGivingPopUp();
		}
	}

	public void AutoEnableThanksgivingOfferPopUpAfter72Hours()
	{
		if (AutoShowDue(72, Global.IsThanksGivingOfferAutoShownOnceAfter72Hours))
		{
			Global.IsThanksGivingOfferAutoShownOnceAfter72Hours = true;
			DisplayThanksGivingPopUp();
		}
	}

	/// <summary>
	/// Each threshold has its own flag, so a player first arriving 50 hours in can get both the 24
	/// and the 48-hour shows if both methods are called.
	/// </summary>
	private bool AutoShowDue(int hours, bool shown)
	{
		return !shown && Global.IsThanksGivingOfferAutoShownOnce && IsTriggerConditionReachedForThanksGivingEvent()
			&& !Global.IsThanksGivingOfferCooldownPeriodOn && HoursSinceSaleStart() >= hours;
	}

	public void AutoEnableCyberMondayOfferPopUp()
	{
		// Unlike the sale popup, this auto-show checks no cooldown and shows only once.
		if (IsTriggerConditionReachedForCyberMondayEvent() && !Global.IsCyberMondayOfferAutoShownOnce)
		{
			Global.IsCyberMondayOfferAutoShownOnce = true;
			DisplayCyberMondayPopUp();
		}
	}
}
