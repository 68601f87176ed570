using System;
using System.Globalization;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// One payer or non-payer offer of the server config (config entry "iapOfferData", lists
/// "nonPayerData" and "payerData"). Multipliers are percents (100/200/300).
/// </summary>
[Serializable]
public class PayerOfferData
{
	public int offerType;
	public string offer_DefaultPrice;
	public string offer_Sku;
	public int coin_IsEnabled;
	public int coin_Amount;
	public int coin_multiplier;
	public int gem_IsEnabled;
	public int gem_Amount;
	public int gem_multiplier;
	public int numberOfDaysOfferValid;
}

/// <summary>
/// Holds the offer-card prefabs and the payer/non-payer offers read from the config, and the
/// starter-pack window statics.
/// </summary>
public class ServerDataConfigHandler : MonoBehaviour
{
	/// <summary>Set once the party-bus part of the server data has been read.</summary>
	public static bool partyBusDataReaded;
	/// <summary>The old starter pack's window is over.</summary>
	public static bool IsStarterPackExpired
	{
		get { return PlayerPrefs.GetInt("IsStarterPackExpired", 0) == 1; }
		set { PlayerPrefs.SetInt("IsStarterPackExpired", value ? 1 : 0); }
	}
	/// <summary>Start of the old starter pack's 3-day window, as DateTime text.</summary>
	public static string StarterPackStartTime1
	{
		get { return PlayerPrefs.GetString("StarterPackStartTime1", DateTime.Now.ToString()); }
		set { PlayerPrefs.SetString("StarterPackStartTime1", value); }
	}

	public GameObject specialOfferCoinObject;
	public GameObject specialOfferGemObject;
	public GameObject specialOfferComboObject;
	public GameObject specialOfferBonusObject;

	public PayerOfferData[] nonPayerData = new PayerOfferData[0];
	public PayerOfferData[] payerData = new PayerOfferData[0];

	void Awake()
	{
		JSONNode node = StoreConfig.Get("iapOfferData");
		if (node != null)
		{
			nonPayerData = Read(node["nonPayerData"]);
			payerData = Read(node["payerData"]);
		}
	}

	private static PayerOfferData[] Read(JSONNode list)
	{
		int count = list != null ? list.Count : 0;
		PayerOfferData[] result = new PayerOfferData[count];
		for (int i = 0; i < count; i++)
		{
			JSONNode n = list[i];
			result[i] = new PayerOfferData
			{
				offerType = StoreConfig.GetInt(n, "offerType", 0),
				offer_DefaultPrice = n["offer_DefaultPrice"] != null ? n["offer_DefaultPrice"].Value : string.Empty,
				offer_Sku = n["offer_Sku"] != null ? n["offer_Sku"].Value : string.Empty,
				coin_IsEnabled = StoreConfig.GetInt(n, "coin_IsEnabled", 0),
				coin_Amount = StoreConfig.GetInt(n, "coin_Amount", 0),
				coin_multiplier = StoreConfig.GetInt(n, "coin_multiplier", 100),
				gem_IsEnabled = StoreConfig.GetInt(n, "gem_IsEnabled", 0),
				gem_Amount = StoreConfig.GetInt(n, "gem_Amount", 0),
				gem_multiplier = StoreConfig.GetInt(n, "gem_multiplier", 100),
				numberOfDaysOfferValid = StoreConfig.GetInt(n, "numberOfDaysOfferValid", 0)
			};
		}
		return result;
	}
}
