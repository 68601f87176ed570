using System;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The Christmas offer event: for each day of the event, the packs that carry a bonus (by payer
/// type) and the pack label the store shows. Dates and days come from the config entry
/// "christmasOffer" (startDate, offerDay[]); outside them GetOfferDay() is -1.
/// </summary>
public class ChristmasOffer : MonoBehaviour
{
	public static ChristmasOffer instance;

	/// <summary>Bonus purchases made during the event.</summary>
	public static int OfferBuyCounterDuringChristmas
	{
		get { return PlayerPrefs.GetInt("OfferBuyCounterDuringChristmas", 0); }
		set { PlayerPrefs.SetInt("OfferBuyCounterDuringChristmas", value); }
	}

	public EventOfferDay[] offerDay = new EventOfferDay[0];
	public GameObject christmasOfferPopUp;
	public GameObject christmasOfferEventEndPopup;

	private DateTime startDate;

	void Awake()
	{
		if (instance == null)
			instance = this;
		JSONNode node = StoreConfig.Get("christmasOffer");
		startDate = StoreConfig.GetDate(node, "startDate");
		offerDay = EventOfferDay.Read(node);
	}

	/// <summary>Day of the event (0 = first day), or -1 when no event runs.</summary>
	public int GetOfferDay()
	{
		if (startDate == DateTime.MinValue)
			return -1;
		int day = (int)Math.Floor((StoreConfig.Now() - startDate).TotalDays);
		return day >= 0 && day < offerDay.Length ? day : -1;
	}

	/// <summary>Index of the store pack label of today's offer (2 or 4), as the day table says.</summary>
	public int GetOfferID()
	{
		int day = GetOfferDay();
		return day == -1 ? -1 : offerDay[day].offerID;
	}

	public void DisplayChristmasOfferPopUp()
	{
		if (GetOfferDay() == -1)
			return;
		SetChristmasOfferPopUpUI();
		christmasOfferPopUp.SetActive(true);
	}

	public void DisableChristmasOfferPopUp()
	{
		christmasOfferPopUp.SetActive(false);
	}

	/// <summary>Shows the popup with today's offer only while the event runs.</summary>
	public void SetChristmasOfferPopUpUI()
	{
		if (GetOfferDay() == -1)
			christmasOfferPopUp.SetActive(false);
	}

	public void DisableEventOverPopUp()
	{
		christmasOfferEventEndPopup.SetActive(false);
	}
}

/// <summary>
/// The Chinese New Year (and spring) offer event: day tables like ChristmasOffer, the server
/// offer popup (a ServerAutoPopup on chineseOfferPopUp), the event button and the HUD offer tags.
/// Config entry "chineseNewYearEvent" (startDate, endDate, offerDay[]).
/// </summary>
public class ChineseNewYearEvent : MonoBehaviour
{
	public static ChineseNewYearEvent instance;

	public static bool IsChineseEventOfferShownOnce
	{
		get { return PlayerPrefs.GetInt("IsChineseEventOfferShownOnce", 0) == 1; }
		set { PlayerPrefs.SetInt("IsChineseEventOfferShownOnce", value ? 1 : 0); }
	}

	public static bool ChineseOfferEventOverPopupShown
	{
		get { return PlayerPrefs.GetInt("ChineseOfferEventOverPopupShown", 0) == 1; }
		set { PlayerPrefs.SetInt("ChineseOfferEventOverPopupShown", value ? 1 : 0); }
	}

	public static int OfferBuyCounterDuringChineseEvent
	{
		get { return PlayerPrefs.GetInt("OfferBuyCounterDuringChineseEvent", 0); }
		set { PlayerPrefs.SetInt("OfferBuyCounterDuringChineseEvent", value); }
	}

	/// <summary>End of the event as text (the store's countdown reads it).</summary>
	public static string endDateChineseEvent = string.Empty;

	public EventOfferDay[] offerDay = new EventOfferDay[0];
	public GameObject chineseOfferPopUp;
	public GameObject chineseOfferEventEndPopup;
	public GameObject chineseOfferButton;
	public GameObject menuHUDCoinOffer;
	public GameObject menuHUDGemOffer;

	private DateTime startDate;

	void Awake()
	{
		if (instance == null)
			instance = this;
		JSONNode node = StoreConfig.Get("chineseNewYearEvent");
		startDate = StoreConfig.GetDate(node, "startDate");
		offerDay = EventOfferDay.Read(node);
		DateTime end = StoreConfig.GetDate(node, "endDate");
		if (end == DateTime.MinValue && startDate != DateTime.MinValue)
			end = startDate.AddDays(offerDay.Length);
		if (end != DateTime.MinValue)
			endDateChineseEvent = end.ToString();
	}

	/// <summary>Day of the event (0 = first day), or -1 when no event runs.</summary>
	public int GetOfferDay()
	{
		if (startDate == DateTime.MinValue)
			return -1;
		int day = (int)Math.Floor((StoreConfig.Now() - startDate).TotalDays);
		return day >= 0 && day < offerDay.Length ? day : -1;
	}

	public void DisplayChineseOfferPopUp()
	{
		if (GetOfferDay() == -1)
			return;
		IsChineseEventOfferShownOnce = true;
		chineseOfferPopUp.SetActive(true);
	}

	/// <summary>Closes the offer popup; playSound is true for the popup's own close button.</summary>
	public void DisableChineseOfferPopUp(bool playSound)
	{
		if (playSound)
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		chineseOfferPopUp.SetActive(false);
	}

	/// <summary>Shows the "offer has ended" popup once.</summary>
	public void EnableEventOverPopUp()
	{
		ChineseOfferEventOverPopupShown = true;
		chineseOfferEventEndPopup.SetActive(true);
	}

	public void DisableEventOverPopUp()
	{
		chineseOfferEventEndPopup.SetActive(false);
	}
}
