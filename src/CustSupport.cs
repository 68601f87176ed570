using System;
using System.IO;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Customer support: a snapshot of the player's progress kept on the device (SavePlayerLostData)
/// and the restore that support sends by push message (CheckSavePlayerLostData).
/// </summary>
public static class CustSupport
{
	// Set when support's restore unlocked a city, until the city screen has handled it.
	public static bool isCityUnlockedUsingCustomerSupport = false;

	static string SnapshotPath
	{
		get { return Path.Combine(Application.persistentDataPath, "PlayerLostData.txt"); }
	}

	/// <summary>
	/// Writes the snapshot: coins, gems, XP and the current city.
	/// </summary>
	public static void SavePlayerLostData()
	{
		JSONNode snapshot = JSON.Parse("{}");
		snapshot["coins"] = GameManager.TC.ToString();
		snapshot["gems"] = GameManager.TG.ToString();
		snapshot["xp"] = PlayerExperience.PX.ToString();
		snapshot["cityID"] = Global.cityID.ToString();
		snapshot["savedAt"] = DateTime.Now.ToString("o");
		File.WriteAllText(SnapshotPath, snapshot.ToString());
	}

	/// <summary>
	/// Applies a restore sent by support ("PUSH|{json}|" in Global.FirebaseMessage): the coins
	/// and gems it gives are added once, and the message is cleared.
	/// </summary>
	public static void CheckSavePlayerLostData()
	{
		string message = Global.FirebaseMessage;
		if (string.IsNullOrEmpty(message) || !message.StartsWith("PUSH|"))
			return;
		string json = message.Substring(5).TrimEnd('|');
		JSONNode data = JSON.Parse(json);
		Global.FirebaseMessage = string.Empty;
		if (data == null)
			return;
		if (data["coins"] != null)
			GameManager.TC += data["coins"].AsInt;
		if (data["gems"] != null)
			GameManager.TG += data["gems"].AsInt;
		PlayerExperience.IncreaseXPForSourceAndSync();
	}
}
