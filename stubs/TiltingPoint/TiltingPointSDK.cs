// Stands in for the TiltingPoint publisher SDK: each tracked event is printed as `[TiltingPoint] name {k=v, ...}`.
using System.Collections.Generic;
using StandIn;

namespace TiltingPoint
{
	public class TiltingPointSDK
	{
		public enum IapTrackingTypes
		{
			VerificationFailed,
			SuccessAutoDetermineTestMode
		}

		static TiltingPointSDK instance;

		public static TiltingPointSDK Instance
		{
			get
			{
				if (instance == null) instance = new TiltingPointSDK();
				return instance;
			}
		}

		public void Initialize()
		{
			VendorEvents.Print("TiltingPoint", "initialize");
		}

		public void TrackCustomEvent(string eventName, Dictionary<string, string> eventParams, bool flag = false)
		{
			VendorEvents.PrintMap("TiltingPoint", eventName, eventParams);
		}

		public void TrackGameProgression(string progressionName, Dictionary<string, string> eventParams, bool flag = false)
		{
			VendorEvents.PrintMap("TiltingPoint", progressionName, eventParams);
		}

		public void TrackCustomAttributionEvent(string eventToken, string eventName, Dictionary<string, string> eventParams)
		{
			List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
			values.Add(new KeyValuePair<string, object>("token", eventToken));
			if (eventParams != null)
				foreach (KeyValuePair<string, string> kv in eventParams) values.Add(new KeyValuePair<string, object>(kv.Key, kv.Value));
			VendorEvents.PrintPairs("TiltingPoint", eventName, values);
		}

		public void TrackIAP(IapTrackingTypes trackingType, double price, string currencyCode, string sku, string receiptJson, string transactionId)
		{
			VendorEvents.Print("TiltingPoint", "iap", "type", trackingType, "price", price, "currency", currencyCode,
				"sku", sku, "receipt", receiptJson, "transactionId", transactionId);
		}
	}
}
