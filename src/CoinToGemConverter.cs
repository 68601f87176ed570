using System;
using UnityEngine;

/// <summary>
/// The party bus: the player funds it with coins and gems and, once its timer has run out,
/// claims its reward. Holds the amounts of the current bus, its timer (kept in PlayerPrefs) and
/// the cap of the A/B test.
/// </summary>
public class CoinToGemConverter : MonoBehaviour
{
	public static CoinToGemConverter instance;

	// The cap A/B test (SwrveManager): whether the bus reward is capped, and the cap.
	public static bool partyBusCapEnabled = false;
	public static int capLimit = 40;

	// Minutes the current bus ran, for the reward-claimed analytics.
	public static int timeInMinForAnalytic = 0;

	public int coinsRequired;
	public int gemsRequired;
	public int coinsOffered;
	public int gemsOffered;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// When the current bus was funded; default when no bus runs.
	/// </summary>
	public static DateTime ConverterTimerStaredTime
	{
		get { return ReadTime("ConverterTimerStaredTime"); }
		set { PlayerPrefs.SetString("ConverterTimerStaredTime", value.ToBinary().ToString()); }
	}

	/// <summary>
	/// When the current bus's reward is ready.
	/// </summary>
	public static DateTime ConverterTimerEndTime
	{
		get { return ReadTime("ConverterTimerEndTime"); }
		set { PlayerPrefs.SetString("ConverterTimerEndTime", value.ToBinary().ToString()); }
	}

	/// <summary>
	/// Whether the "party bus is back" banner was shown for the current bus.
	/// </summary>
	public static bool SeenBanner
	{
		get { return PlayerPrefs.GetInt("PartyBusSeenBanner", 0) == 1; }
		set { PlayerPrefs.SetInt("PartyBusSeenBanner", value ? 1 : 0); }
	}

	static DateTime ReadTime(string key)
	{
		long binary;
		if (long.TryParse(PlayerPrefs.GetString(key, string.Empty), out binary))
			return DateTime.FromBinary(binary);
		return default(DateTime);
	}
}
