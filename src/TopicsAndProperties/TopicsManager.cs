using System;
using System.Collections.Generic;
using UnityEngine;

namespace TopicsAndProperties
{
	/// <summary>
	/// Push-notification topics of the player (segments such as "monetization_buyers"). The set of
	/// subscribed topics is kept in PlayerPrefs ("SubscribedTopics") and each change is printed;
	/// no push service is reached from here.
	/// </summary>
	public class TopicsManager
	{
		private static TopicsManager instance;
		private readonly HashSet<string> topics = new HashSet<string>();

		private TopicsManager()
		{
			string saved = PlayerPrefs.GetString("SubscribedTopics", string.Empty);
			foreach (string topic in saved.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				topics.Add(topic);
		}

		public static TopicsManager GetInstance()
		{
			if (instance == null)
				instance = new TopicsManager();
			return instance;
		}

		public void SubscribeToTopic(string topic)
		{
			if (topics.Add(topic))
			{
				Debug.Log("[Topics] subscribe " + topic);
				Save();
			}
		}

		public void UnsubscribeToTopic(params string[] topicNames)
		{
			bool changed = false;
			foreach (string topic in topicNames)
			{
				if (topics.Remove(topic))
				{
					Debug.Log("[Topics] unsubscribe " + topic);
					changed = true;
				}
			}
			if (changed)
				Save();
		}

		private void Save()
		{
			PlayerPrefs.SetString("SubscribedTopics", string.Join(",", topics));
		}
	}

	/// <summary>
	/// Player properties reported for segmentation (revenue, progress, challenge mode). Each value
	/// is printed as "[Properties] name=value"; no service is reached from here.
	/// </summary>
	public class PropertiesManager
	{
		private static PropertiesManager instance;

		public static PropertiesManager GetInstance()
		{
			if (instance == null)
				instance = new PropertiesManager();
			return instance;
		}

		private void Set(string name, object value)
		{
			string text = value == null ? string.Empty : value.ToString();
			Debug.Log("[Properties] " + name + "=" + text);
		}

		public void SetPlayerTotalRevenue(double usd) { Set("player_total_revenue", usd); }
		public void SetLastPurchaseTime(string time) { Set("last_purchase_time", time); }
		public void SetPlayerTotalConversions(int count) { Set("player_total_conversions", count); }
		public void SetPlayerTotalLocationsOpened(int count) { Set("player_total_locations_opened", count); }
		public void SetPlayerTotalChallengesBoughtIn(int count) { Set("player_total_challenges_bought_in", count); }
		public void SetPlayerTotalChallengesCleared(int count) { Set("player_total_challenges_cleared", count); }
		public void SetChallengeModeActive(bool active) { Set("challenge_mode_active", active); }
		public void SetChallengeModeClearance(int count) { Set("challenge_mode_clearance", count); }
		public void SetChallengeModeDay(Constants.ChallengeModeDay? day) { Set("challenge_mode_day", day); }
		public void SetLastLocationPlayed(int location) { Set("last_location_played", location); }
		public void SetLastLevelPlayed(int level) { Set("last_level_played", level); }
		public void SetStatPastaLevel(int level) { Set("stat_pasta_level", level); }
	}
}
