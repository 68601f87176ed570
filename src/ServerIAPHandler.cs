/*
 * The IAP catalogue from the game's server: packs, offers and their texts. The server is this
 * machine: the "download" reads the catalogue of the game config ("iapServerControl" and
 * "iapServerControlLocalized", the starter pack lists "persistentStarterPack") and completes at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class ServerIAPHandler : MonoBehaviour
{
	public static ServerIAPHandler Instance;

	/// <summary>The catalogue for this payer type.</summary>
	public static string serverControlJSONData;
	/// <summary>The catalogue's texts ("autoPopupData", "localizedText").</summary>
	public static string serverControlLocalizedJSON;
	/// <summary>The whole catalogue, every pack of every payer type.</summary>
	public static string serverControlFullJSON;
	/// <summary>The catalogue's art.</summary>
	public static List<Sprite> AssetBundleSprites = new List<Sprite>();
	public static bool checkOfferInNextSession;

	/// <summary>Raised with the catalogue once it is read.</summary>
	public event Action<JSONNode, List<Sprite>> GetData;
	/// <summary>Raised when the server has confirmed a purchase.</summary>
	public event Action<JSONNode, PurchaseEventArgs, PurchasedProduct> PurchaseComplete;

	public Coroutine coroutine;
	public bool isDownloadDone;
	public PersistentStarterPack psp = new PersistentStarterPack();
	/// <summary>The USD price of each SKU.</summary>
	public Dictionary<string, float> originalPriceInUsd = new Dictionary<string, float>();
	/// <summary>The offer name of each SKU for the analytics ("-1" when none).</summary>
	public Dictionary<string, string> popupIdsForMonetizationSwrve = new Dictionary<string, string>();

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	void OnDestroy()
	{
		if (Instance == this)
			SceneManager.sceneLoaded -= OnSceneLoaded;
	}

	/// <summary>
	/// The handler outlives the scenes: once the catalogue is read, each scene's store objects
	/// (which subscribe in their Start) are handed it again after the scene has loaded.
	/// </summary>
	private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		if (isDownloadDone)
			StartCoroutine(SendDataAgain());
	}

	private IEnumerator SendDataAgain()
	{
		yield return null;
		if (GetData != null)
			GetData(JSON.Parse(serverControlJSONData), AssetBundleSprites);
	}

	void Start()
	{
		if (coroutine == null)
			StartProcessRef(InAppPurchaseScript.typeOfPayer != TypeOfPayer.NonPayer);
	}

	public MonoBehaviour GetMonoBehaviour()
	{
		return this;
	}

	/// <summary>Fetches the catalogue again (for a payer or a non-payer).</summary>
	public void StartProcessRef(bool isPayer)
	{
		isDownloadDone = false;
		coroutine = StartCoroutine(Process(isPayer));
	}

	private IEnumerator Process(bool isPayer)
	{
		yield return null;
		JSONNode config = string.IsNullOrEmpty(Global.gameData) ? null : JSON.Parse(Global.gameData);
		if (config == null)
		{
			TextAsset asset = Resources.Load("ServerData") as TextAsset;
			config = asset != null ? JSON.Parse(asset.text) : JSON.Parse("{}");
		}
		JSONNode catalogue = config["iapServerControl"];
		JSONNode texts = config["iapServerControlLocalized"];
		serverControlFullJSON = catalogue != null ? catalogue.ToString() : "{}";
		serverControlJSONData = serverControlFullJSON;
		serverControlLocalizedJSON = texts != null ? texts.ToString() : "{}";
		// The 3-day starter pack lists (PersistentStarterPackSystem patches their prices later).
		JSONNode starterPack = config["persistentStarterPack"];
		Global.persistentStarterPackData = starterPack != null ? starterPack.ToString() : JsonUtility.ToJson(new PersistentStarterPack());
		psp = JsonUtility.FromJson<PersistentStarterPack>(Global.persistentStarterPackData);

		originalPriceInUsd.Clear();
		popupIdsForMonetizationSwrve.Clear();
		JSONNode prices = config["iapPriceInUsd"];
		if (prices != null)
		{
			foreach (string sku in prices.Keys)
			{
				originalPriceInUsd[sku] = prices[sku].AsFloat;
				popupIdsForMonetizationSwrve[sku] = "-1";
			}
		}

		if (GetData != null)
			GetData(JSON.Parse(serverControlJSONData), AssetBundleSprites);
		isDownloadDone = true;
		coroutine = null;
	}

	/// <summary>Buys a SKU through the store.</summary>
	public void BuyConsumable(string sku)
	{
		if (CompleteProject.Purchaser.instance != null)
			CompleteProject.Purchaser.instance.BuyConsumable(sku);
	}

	/// <summary>Collects the skuName of every entry of the given lists.</summary>
	public string[] GetSKUs(JSONNode node, string[] lists)
	{
		List<string> skus = new List<string>();
		for (int i = 0; i < lists.Length; i++)
		{
			JSONNode list = node[lists[i]];
			if (list == null)
				continue;
			for (int j = 0; j < list.Count; j++)
			{
				if (list[j]["skuName"] != null && !skus.Contains(list[j]["skuName"].Value))
					skus.Add(list[j]["skuName"].Value);
			}
		}
		return skus.ToArray();
	}
}
