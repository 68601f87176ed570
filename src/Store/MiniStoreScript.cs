using System.Globalization;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The compact store ("cms") that opens instead of the "not enough coins/gems" message: two combo
/// packs (server "iapMSData" entries 0 and 1). Its first child is the popup panel.
/// </summary>
public class MiniStoreScript : MonoBehaviour
{
	public static MiniStoreScript instance;

	/// <summary>Pack slot waiting for store initialisation (-1 = none).</summary>
	public static int valToBuy = -1;
	/// <summary>Coins and gems of pack 0 ("One") and pack 1 ("Two"), credited after a purchase.</summary>
	public static int coinsOne;
	public static int gemsOne;
	public static int coinsTwo;
	public static int gemsTwo;

	public Text titleText;
	public Text subTitleText;
	public Text infoText;
	public Text lableOneText;
	public Text lableTwoText;
	public Transform[] packButtons = new Transform[0];

	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	public void DisplayMiniStore()
	{
		ReadPackValues();
		transform.GetChild(0).gameObject.SetActive(true);
	}

	/// <summary>Closes the popup; playSound is true for the popup's own close button.</summary>
	public void DisableMiniStore(bool playSound)
	{
		if (playSound)
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		transform.GetChild(0).gameObject.SetActive(false);
	}

	/// <summary>Buy button of pack slot 0 or 1.</summary>
	public void OnPurchase(int slot)
	{
		if (valToBuy == -1)
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

		if (!MenuSystem.CheckInternetConnection())
		{
			MainMenuState.instance.ShowNoInternetPopup();
			return;
		}

		InAppPurchaseScript iap = InAppPurchaseScript.instance;
		if (!iap.isOperationTimerStart)
		{
			iap.isOperationTimerStart = true;
			iap.operationStartTime = SessionHandler.instance.currentTimeFromServer;
			iap.thanksGivingEvent.loadingScreen.SetActive(true);
		}

		if (!CompleteProject.Purchaser.IsInitialized())
		{
			valToBuy = slot;
			CompleteProject.Purchaser.instance.InitializePurchasing();
			return;
		}

		valToBuy = -1;
		ReadPackValues();
		string sku = slot == 0 ? CompleteProject.Purchaser.Mini_Store_1 : CompleteProject.Purchaser.Mini_Store_2;
		InAppPurchaseScript.productSKU = sku;
		InAppPurchaseScript.tapItemSKU = sku;
		InAppPurchaseScript.skuCategory = "miniStore";
		InAppPurchaseScript.coinsForSwrve = slot == 0 ? coinsOne : coinsTwo;
		InAppPurchaseScript.gemsForSwrve = slot == 0 ? gemsOne : gemsTwo;
		iap.SetSwrveData();
		InAppPurchaseScript.skuContent = "combo";
		Global.sKUGCValue = InAppPurchaseScript.coinsForSwrve.ToString();
		Global.sKUPCValue = InAppPurchaseScript.gemsForSwrve.ToString();
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
		CompleteProject.Purchaser.instance.BuyConsumable(sku);
	}

	/// <summary>
	/// A delivered mini-store pack: records the purchase and starts the coin fly-in; the coins and
	/// gems are credited when it ends (InAppPurchaseScript.UpdateCoinsAndGoldAfterAnim).
	/// </summary>
	public void PurchaseSuccess(int slot, string sku)
	{
		ReadPackValues();
		InAppPurchaseScript iap = InAppPurchaseScript.instance;
		InAppPurchaseScript.tapItemSKU = sku;
		PlayerPrefsX.SetBool("Added", true);
		Global.sourceType = "IAP Purchase";
		Global.sourceName = "SKU_" + sku;
		int coins = slot == 0 ? coinsOne : coinsTwo;
		int gems = slot == 0 ? gemsOne : gemsTwo;
		Global.gcSourced = coins.ToString();
		Global.pcSourced = gems.ToString();
		Global.gcSourcedDouble = coins;
		Global.pcSourcedDouble = gems;
		Global.noOfPurchasesDone++;
		iap.isInApp = true;
		iap.packRequested = slot == 0 ? PackRequested.combo_pack_cms_5 : PackRequested.combo_pack_cms_10;

		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);

		iap.isOperationTimerStart = false;
		iap.thanksGivingEvent.loadingScreen.SetActive(false);
		SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
		Vector3 start = slot < packButtons.Length && packButtons[slot] != null ? packButtons[slot].position : transform.position;
		iap.CoinLerpAnim(start, coins != 0, gems != 0);
		InAppPurchaseScript.tapItemSKU = string.Empty;
	}

	/// <summary>Ends the mini-store flow once the pack is credited.</summary>
	public void ProcessComplete()
	{
		valToBuy = -1;
		transform.GetChild(0).gameObject.SetActive(false);
		MainMenuState.instance.UpdateTreasury();
	}

	/// <summary>Pack amounts from the server IAP data: coinRewarded x offerMultipier + offerCoinRewarded (gems alike).</summary>
	private static void ReadPackValues()
	{
		if (string.IsNullOrEmpty(ServerIAPHandler.serverControlJSONData))
			return;
		JSONNode packs = JSON.Parse(ServerIAPHandler.serverControlJSONData)["iapMSData"];
		if (packs == null || packs.Count < 2)
			return;
		coinsOne = Amount(packs[0], "coinRewarded", "offerCoinRewarded");
		gemsOne = Amount(packs[0], "gemRewarded", "offerGemRewarded");
		coinsTwo = Amount(packs[1], "coinRewarded", "offerCoinRewarded");
		gemsTwo = Amount(packs[1], "gemRewarded", "offerGemRewarded");
	}

	private static int Amount(JSONNode pack, string rewarded, string offerRewarded)
	{
		return StoreConfig.GetInt(pack, rewarded, 0) * StoreConfig.GetInt(pack, "offerMultipier", 1) + StoreConfig.GetInt(pack, offerRewarded, 0);
	}
}
