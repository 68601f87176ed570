// Stands in for AWS Mobile Analytics (Amazon.MobileAnalytics.MobileAnalyticsManager): each recorded event is printed as `[Amazon] name {k=v, ...}`.
using System.Collections.Generic;
using StandIn;

namespace Amazon.MobileAnalytics.MobileAnalyticsManager
{
	public interface IEvent
	{
	}

	public class CustomEvent : IEvent
	{
		internal readonly string eventType;
		internal readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();

		public CustomEvent(string eventType)
		{
			this.eventType = eventType;
		}

		public void AddAttribute(string attributeName, string attributeValue)
		{
			values.Add(new KeyValuePair<string, object>(attributeName, attributeValue));
		}

		public void AddMetric(string metricName, double metricValue)
		{
			values.Add(new KeyValuePair<string, object>(metricName, metricValue));
		}
	}

	public class MonetizationEvent : IEvent
	{
		public double Quantity { get; set; }
		public double ItemPrice { get; set; }
		public string ProductId { get; set; }
		public string ItemPriceFormatted { get; set; }
		public string Store { get; set; }
		public string TransactionId { get; set; }
		public string Currency { get; set; }
	}

	public class MobileAnalyticsManager
	{
		static readonly Dictionary<string, MobileAnalyticsManager> instances = new Dictionary<string, MobileAnalyticsManager>();

		/// <summary>One manager per app id.</summary>
		public static MobileAnalyticsManager GetOrCreateInstance(string appId)
		{
			string key = appId ?? "";
			MobileAnalyticsManager manager;
			if (!instances.TryGetValue(key, out manager))
			{
				manager = new MobileAnalyticsManager();
				instances[key] = manager;
			}
			return manager;
		}

		/// <summary>
		/// In this stub RecordEvent only prints the event, while the AWS SDK queues events and
		/// sends them to the Mobile Analytics service; an event that is neither of these two types
		/// prints nothing.
		/// </summary>
		public void RecordEvent(IEvent theEvent)
		{
			CustomEvent custom = theEvent as CustomEvent;
			if (custom != null)
			{
				VendorEvents.PrintPairs("Amazon", custom.eventType, custom.values);
				return;
			}
			MonetizationEvent m = theEvent as MonetizationEvent;
			if (m != null)
			{
				VendorEvents.Print("Amazon", "_monetization.purchase",
					"Quantity", m.Quantity, "ItemPrice", m.ItemPrice, "ProductId", m.ProductId,
					"ItemPriceFormatted", m.ItemPriceFormatted, "Store", m.Store,
					"TransactionId", m.TransactionId, "Currency", m.Currency);
			}
		}
	}
}
