using SimpleJSON;
using UnityEngine.Purchasing;

/// <summary>
/// The store controller of ServerIAPHandler's purchase path (server-driven offers); null until
/// that path has initialised the store.
/// </summary>
public static class ServerControlPurchaser
{
	public static IStoreController serverControlStoreController;
}

/// <summary>
/// Texts delivered with the server IAP data (ServerIAPHandler.serverControlLocalizedJSON,
/// "localizedText": key to text). A key without text is returned as it is.
/// </summary>
public static class ServerControlLocalization
{
	public static string Get(string key)
	{
		if (string.IsNullOrEmpty(ServerIAPHandler.serverControlLocalizedJSON))
			return key;
		JSONNode texts = JSON.Parse(ServerIAPHandler.serverControlLocalizedJSON)["localizedText"];
		if (texts == null || texts[key] == null || string.IsNullOrEmpty(texts[key].Value))
			return key;
		return texts[key].Value;
	}
}
