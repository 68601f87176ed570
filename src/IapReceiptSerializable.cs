using UnityEngine;
using System;

/// <summary>
/// Field names must match the receipt JSON keys exactly, including case and underscores, because
/// Unity's serializer maps fields by name; a renamed field is silently left at its default.
/// </summary>
[Serializable]
public class IapReceiptSerializable 
{
	public string Store;
	public string TransactionID;
	public IapReceiptPayload Payload;

	[Serializable]
	public class IapReceiptDeveloperPayload
	{
		public string developerPayload;
		public bool is_free_trial;
		public bool has_introductory_price_trial;
		public bool is_updated;		
	}

	[Serializable]
	public class IapReceiptJson
	{
		public string orderId;
		public string packageName;
		public string productId;
		public long purchaseTime;
		public int purchaseState;
		public IapReceiptDeveloperPayload developerPayload;
		public string purchaseToken;
	}

	[Serializable]
	public class IapReceiptSkuDetails
	{
		public string productId;
		public string type;
		public string price;
		public int price_amount_micros;
		public string price_currency_code;
		public string title;
		public string description;
	}
		
	[Serializable]
	public class IapReceiptPayload
	{
		public IapReceiptJson json;
		public string signature;
		public IapReceiptSkuDetails skuDetails;
		public bool isPurchaseHistorySupported;
	}
}
