// Stands in for the Swrve SDK for Unity: events and user updates are printed as `[Swrve] name {k=v, ...}`; no resources or A/B campaigns are downloaded, so every resource attribute answers its default; no in-app message or push arrives.
using System;
using System.Collections.Generic;
using StandIn;
using SwrveUnity;
using SwrveUnity.ResourceManager;

namespace SwrveUnity
{
	public enum Stack
	{
		US,
		EU
	}

	public enum AndroidPushProvider
	{
		NONE,
		GOOGLE_FIREBASE
	}

	public class AndroidChannel
	{
		public enum ImportanceLevel
		{
			Default
		}

		public string Id { get; private set; }
		public string Name { get; private set; }
		public ImportanceLevel Importance { get; private set; }

		public AndroidChannel(string id, string name, ImportanceLevel importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}
	}

	public interface ISwrvePushNotificationListener
	{
		void OnNotificationReceived(Dictionary<string, object> notificationJson);
		void OnOpenedFromPushNotification(Dictionary<string, object> notificationJson);
	}

	public class SwrveConfig
	{
		public Stack SelectedStack { get; set; }
		public SwrveUnity.Messaging.ISwrveMessageListener InAppMessageListener { get; set; }
		public SwrveUnity.Messaging.ISwrveCustomButtonListener InAppMessageCustomButtonListener { get; set; }
		public ISwrvePushNotificationListener PushNotificationListener { get; set; }
		public bool PushNotificationEnabled { get; set; }
		public AndroidPushProvider AndroidPushProvider { get; set; }
		public HashSet<string> PushNotificationEvents { get; set; }
		public string AndroidPushNotificationIconId { get; set; }
		public AndroidChannel DefaultAndroidChannel { get; set; }
	}
}

namespace SwrveUnity.Messaging
{
	public class SwrveMessageFormat
	{
		public string Name { get; set; }
	}

	public interface ISwrveMessageListener
	{
		void OnShow(SwrveMessageFormat format);
		void OnShowing(SwrveMessageFormat format);
		void OnDismiss(SwrveMessageFormat format);
	}

	public interface ISwrveCustomButtonListener
	{
		void OnAction(string customAction);
	}
}

namespace SwrveUnity.ResourceManager
{
	/// <summary>No resources are downloaded here, so every attribute is the default the game passes.</summary>
	public class SwrveResourceManager
	{
		public T GetResourceAttribute<T>(string resourceId, string attributeName, T defaultValue)
		{
			return defaultValue;
		}
	}
}

public static class SwrveLog
{
	public enum LogLevel
	{
		Verbose,
		Info,
		Warning,
		Error,
		Disabled
	}

	/// <summary>
	/// Setting the level only stores it. Nothing in this stub logs, so the output does not change,
	/// whereas the Swrve SDK filters its own log lines by this level.
	/// </summary>
	public static LogLevel Level { get; set; }
}

public class SwrveSDK
{
	readonly SwrveResourceManager resourceManager = new SwrveResourceManager();

	/// <summary>True once SwrveComponent.Init has run.</summary>
	public bool Initialised { get; internal set; }

	public SwrveResourceManager ResourceManager
	{
		get { return resourceManager; }
	}

	public void NamedEvent(string name, Dictionary<string, string> payload = null)
	{
		VendorEvents.PrintMap("Swrve", name, payload);
	}

	public void UserUpdate(Dictionary<string, string> attributes)
	{
		VendorEvents.PrintMap("Swrve", "user", attributes);
	}

	public void UserUpdate(string name, DateTime date)
	{
		VendorEvents.Print("Swrve", "user", name, date.ToString("yyyy-MM-ddTHH:mm:ss"));
	}

	public void Purchase(string item, string currency, int cost, int quantity)
	{
		VendorEvents.Print("Swrve", "purchase", "item", item, "currency", currency, "cost", cost, "quantity", quantity);
	}

	public void CurrencyGiven(string givenCurrency, double amount)
	{
		VendorEvents.Print("Swrve", "currency_given", "given_currency", givenCurrency, "given_amount", amount);
	}

	/// <summary>
	/// The receipt and signature are only printed and nothing here checks them, so an empty or
	/// forged receipt is reported like a real one.
	/// </summary>
	public void IapGooglePlay(string productId, double productPrice, string currency, string purchaseData, string dataSignature)
	{
		VendorEvents.Print("Swrve", "iap", "product_id", productId, "cost", productPrice, "local_currency", currency,
			"receipt", purchaseData, "signature", dataSignature);
	}
}

public class SwrveComponent
{
	/// <summary>
	/// Here this is a plain object made the first time Instance is read, whereas in the Swrve SDK
	/// SwrveComponent is a MonoBehaviour on a scene object.
	/// </summary>
	static SwrveComponent instance;

	public static SwrveComponent Instance
	{
		get
		{
			if (instance == null) instance = new SwrveComponent();
			return instance;
		}
	}

	public SwrveSDK SDK { get; private set; }

	SwrveComponent()
	{
		SDK = new SwrveSDK();
	}

	/// <summary>Marks the SDK initialised and prints `[Swrve] initialize {...}`. The config's listeners are never called: no message or push arrives here.</summary>
	public void Init(int appId, string apiKey, SwrveConfig config)
	{
		SDK.Initialised = true;
		VendorEvents.Print("Swrve", "initialize", "stack", config.SelectedStack, "push", config.PushNotificationEnabled);
	}
}
