// Plain data of the store: pack amounts, server offer records, receipt parts, UI holders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Coins and gems one store pack gives (InAppPurchaseScript pack tables).</summary>
[Serializable]
public class PurchaseValue
{
	public int coins;
	public int gems;
}

/// <summary>
/// One server offer card ("offerData" entry). Every value is kept as the string the server sends;
/// callers parse them ("-1" = none for dates).
/// </summary>
[Serializable]
public class OfferStackElement
{
	public string id;
	public string skuName;
	public string price;
	public string type;
	public string coinRewarded;
	public string gemRewarded;
	public string offerCoinMultipier;
	public string offerGemMultipier;
	public string offerCoinRewarded;
	public string offerGemRewarded;
	public string showTimer;
	public string showCount;
	public string maxCount;
	public string startDate;
	public string endDate;
	public string validDays;
	public string popUpId;
	public string usdPrice;
}

/// <summary>Saved state of one cascade offer: when it started and how many buys are left.</summary>
[Serializable]
public class IAPElementData
{
	public string id;
	public string startDate;
	public string maxCount;
	public bool isExpired;
}

/// <summary>The saved states of all cascade offers (IAPMenuUIElements.elementDataList).</summary>
[Serializable]
public class IAPElementList
{
	public List<IAPElementData> list = new List<IAPElementData>();
}

/// <summary>One pack tile of the store: the tile, its coin/gem picture and its background.</summary>
[Serializable]
public class IAPElement
{
	public GameObject element;
	public Image coinOrGemImage;
	public Image bg;
}

/// <summary>Texts of one extra store slot, filled from the server "iapSlotTextData".</summary>
[Serializable]
public class IAPExtraSlot
{
	public Text title;
	public Text subTitle;
	public Text buttonText;
}

/// <summary>One free-reward tile of the store's free tab.</summary>
[Serializable]
public class FreePacks
{
	public GameObject freePackButton;
	public GameObject inactiveButton;
	public GameObject freePackTaskTick;
	public Text freePackCoinRewardText;
	public Text freePackGemRewardText;
	public Text inactiveFreePackCoinRewardText;
	public Text inactiveFreePackGemRewardText;
}

/// <summary>The USD purchase history kept under the PlayerPrefs key "iap_data".</summary>
[Serializable]
public class IapData
{
	public List<PurchaseData> purchaseDataList = new List<PurchaseData>();

	[Serializable]
	public class PurchaseData
	{
		public string purchaseTime;
		public float priceInUsd;
	}
}

/// <summary>A product delivered through ServerIAPHandler's own store path.</summary>
[Serializable]
public class PurchasedProduct
{
	public string productId;
	public string receipt;
}

/// <summary>The server auto-popup record ("autoPopupData" entry) last shown.</summary>
[Serializable]
public class PopupDetails
{
	public string id;
	public string title;
	public string description;
}

/// <summary>Outer Unity IAP receipt: the store name and the store's payload (a JSON string).</summary>
[Serializable]
public class SetResponseReciept
{
	public string Store;
	public string TransactionID;
	public string Payload;
}

/// <summary>Google Play payload of a receipt: the purchase JSON (a string) and its signature.</summary>
[Serializable]
public class SetResponsePayload
{
	public string json;
	public string signature;
}

/// <summary>The Google Play purchase record inside the payload.</summary>
[Serializable]
public class SetResponseJSON
{
	public string orderId;
	public string packageName;
	public string productId;
	public string purchaseToken;
}

/// <summary>
/// Server data of the persistent (3-day) starter pack: twelve lists of packs, one per variant,
/// cycle and day; the field names are the JSON keys.
/// </summary>
[Serializable]
public class PersistentStarterPack
{
	public List<PersistentPackCycleData> Escalate_Cycle1_Day1 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Escalate_Cycle1_Day2 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Escalate_Cycle1_Day3 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Escalate_Cycle2_Day1 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Escalate_Cycle2_Day2 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Escalate_Cycle2_Day3 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Large_Cycle1_Day1 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Large_Cycle1_Day2 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Large_Cycle1_Day3 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Large_Cycle2_Day1 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Large_Cycle2_Day2 = new List<PersistentPackCycleData>();
	public List<PersistentPackCycleData> Large_Cycle2_Day3 = new List<PersistentPackCycleData>();

	/// <summary>One pack of a starter list; it has the fields of an offer card plus the shown amounts.</summary>
	[Serializable]
	public class PersistentPackCycleData : OfferStackElement
	{
		public string coinDisplay;
		public string gemDisplay;
	}
}
