// Reads the store's own top-level entries of the game config (Resources "ServerData").
using System;
using System.Globalization;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The store's entries of the bundled game config: event dates and day tables
/// ("christmasOffer", "chineseNewYearEvent", "thanksGivingEvent") and the payer/non-payer offers
/// ("iapOfferData"). A missing config or key reads as an empty node (no event, no offer).
/// </summary>
public static class StoreConfig
{
	private static JSONNode root;

	public static JSONNode Get(string key)
	{
		if (root == null)
		{
			TextAsset asset = Resources.Load("ServerData") as TextAsset;
			root = asset != null ? JSON.Parse(asset.text) : null;
			if (root == null)
				root = JSON.Parse("{}");
		}
		return root[key];
	}

	/// <summary>A date of the config, or DateTime.MinValue when it is absent.</summary>
	public static DateTime GetDate(JSONNode node, string key)
	{
		DateTime date;
		if (node == null || node[key] == null || !DateTime.TryParse(node[key].Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
			return DateTime.MinValue;
		return date;
	}

	public static int GetInt(JSONNode node, string key, int fallback)
	{
		int value;
		if (node == null || node[key] == null || !int.TryParse(node[key].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			return fallback;
		return value;
	}

	/// <summary>Server time when it is known, else the device clock (as the store code does).</summary>
	public static DateTime Now()
	{
		if (SessionHandler.instance != null && MenuSystem.CheckInternetConnection())
			return SessionHandler.instance.currentTimeFromServer;
		return DateTime.Now;
	}
}

/// <summary>The packs of one event day for one payer type (index 0 = payer, 1 = non-payer).</summary>
[Serializable]
public class EventPayerOffer
{
	public PackRequested[] offerPackInStoreOnly = new PackRequested[0];
	public int[] storeOnlyOfferPercent = new int[0];
	public int[] storeOnlyOfferValue = new int[0];
	public PackRequested[] offerPack = new PackRequested[0];
	public int[] offerPercent = new int[0];
}

/// <summary>One day of a seasonal offer event.</summary>
[Serializable]
public class EventOfferDay
{
	public int offerID = 2;
	public EventPayerOffer[] payerType = { new EventPayerOffer(), new EventPayerOffer() };

	/// <summary>Reads "offerDay" of an event entry; every day has a payer and a non-payer record.</summary>
	public static EventOfferDay[] Read(JSONNode eventNode)
	{
		JSONNode days = eventNode != null ? eventNode["offerDay"] : null;
		int count = days != null ? days.Count : 0;
		EventOfferDay[] result = new EventOfferDay[count];
		for (int d = 0; d < count; d++)
		{
			result[d] = new EventOfferDay();
			result[d].offerID = StoreConfig.GetInt(days[d], "offerID", 2);
			for (int p = 0; p < 2 && days[d]["payerType"] != null && p < days[d]["payerType"].Count; p++)
			{
				JSONNode n = days[d]["payerType"][p];
				EventPayerOffer o = result[d].payerType[p];
				o.offerPackInStoreOnly = ReadPacks(n["offerPackInStoreOnly"]);
				o.storeOnlyOfferPercent = ReadInts(n["storeOnlyOfferPercent"]);
				o.storeOnlyOfferValue = ReadInts(n["storeOnlyOfferValue"]);
				o.offerPack = ReadPacks(n["offerPack"]);
				o.offerPercent = ReadInts(n["offerPercent"]);
			}
		}
		return result;
	}

	private static PackRequested[] ReadPacks(JSONNode n)
	{
		int count = n != null ? n.Count : 0;
		PackRequested[] packs = new PackRequested[count];
		for (int i = 0; i < count; i++)
			packs[i] = (PackRequested)Enum.Parse(typeof(PackRequested), n[i].Value);
		return packs;
	}

	private static int[] ReadInts(JSONNode n)
	{
		int count = n != null ? n.Count : 0;
		int[] values = new int[count];
		for (int i = 0; i < count; i++)
			values[i] = int.Parse(n[i].Value, CultureInfo.InvariantCulture);
		return values;
	}
}
