using UnityEngine;

/// <summary>
/// The older starter-pack and offer-pack pitch: whether the starter offer or the follow-up offer
/// is on, and what the player has bought (kept in PlayerPrefs). The popups are the starterPack
/// and offerPopup objects.
/// </summary>
public class PitchSystem : MonoBehaviour
{
	public static PitchSystem instance;

	/// <summary>The pitch offer (starter pack, then offer pack) is available to this player.</summary>
	public static bool IsOfferAvailable
	{
		get { return PlayerPrefs.GetInt("PitchIsOfferAvailable", 0) == 1; }
		set { PlayerPrefs.SetInt("PitchIsOfferAvailable", value ? 1 : 0); }
	}

	public static bool IsStarterPackTimerStarted
	{
		get { return PlayerPrefs.GetInt("PitchIsStarterPackTimerStarted", 0) == 1; }
		set { PlayerPrefs.SetInt("PitchIsStarterPackTimerStarted", value ? 1 : 0); }
	}

	public static bool IsStarterPackTimerEnded
	{
		get { return PlayerPrefs.GetInt("PitchIsStarterPackTimerEnded", 0) == 1; }
		set { PlayerPrefs.SetInt("PitchIsStarterPackTimerEnded", value ? 1 : 0); }
	}

	public static bool IsPurchasedStarterPack
	{
		get { return PlayerPrefs.GetInt("IsPurchasedStarterPack", 0) == 1; }
		set { PlayerPrefs.SetInt("IsPurchasedStarterPack", value ? 1 : 0); }
	}

	public static bool IsPurchasedHigherThanStarterPack
	{
		get { return PlayerPrefs.GetInt("IsPurchasedHigherThanStarterPack", 0) == 1; }
		set { PlayerPrefs.SetInt("IsPurchasedHigherThanStarterPack", value ? 1 : 0); }
	}

	/// <summary>Rank of the highest pack bought (0 = coin pack 1 ...); -1 before any purchase.</summary>
	public static int PurchasedIAP_ID
	{
		get { return PlayerPrefs.GetInt("PurchasedIAP_ID", -1); }
		set { PlayerPrefs.SetInt("PurchasedIAP_ID", value); }
	}

	/// <summary>The offer-pack timer ran out this session (the city screen then tells the player once).</summary>
	public static bool isOfferTimerEnded;
	/// <summary>The player tapped a locked city without enough currency (pitch context).</summary>
	public static bool LockedCityTappedNotEnoughCurrency;
	/// <summary>Level selection allows the starter pack popup.</summary>
	public static bool canShowStarterPack;

	public GameObject starterPack;
	public GameObject offerPopup;

	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	/// <summary>
	/// Shows the offer-pack popup when the starter timer has ended, the offer is still on and the
	/// player has bought nothing above the starter pack.
	/// </summary>
	public void CheckOfferPackTriggerCondition()
	{
		if (IsOfferAvailable && IsStarterPackTimerEnded && !IsPurchasedHigherThanStarterPack && offerPopup != null)
			offerPopup.SetActive(true);
	}
}
