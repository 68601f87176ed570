using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;
using CompleteProject;

public partial class InAppPurchaseScript : MonoBehaviour
{
	/// <summary>Order id and product id of the last delivered purchase (set by Purchaser.ProcessPurchase).</summary>
	public static string transaction_id = string.Empty;
	public static string product_id = string.Empty;

	/// <summary>
	/// Plays the coin/gem fly-in from start to the HUD and, when it has landed, credits the pack
	/// requested now (UpdateCoinsAndGoldAfterAnim). Real time is used, since the store may pause
	/// the game.
	/// </summary>
	public void CoinLerpAnim(Vector3 start, bool coins, bool gems)
	{
		StartCoroutine(CoinLerpAnimRoutine(start, coins, gems, packRequested));
	}

	private IEnumerator CoinLerpAnimRoutine(Vector3 start, bool coins, bool gems, PackRequested requestID)
	{
		isCoinHUDAnim = coins;
		isGoldHUDAnim = gems;
		if (GenerateCollectableCoins.instance != null)
		{
			if (coins && coinTargetPos != null)
				GenerateCollectableCoins.instance.GenerateCoins(10, start, coinTargetPos.position);
			if (gems && goldTargetPos != null)
				GenerateCollectableCoins.instance.GenerateCoins(10, start, goldTargetPos.position);
		}
		yield return new WaitForSecondsRealtime(1f);
		UpdateCoinsAndGoldAfterAnim(requestID);
	}

	/// <summary>Gem twin of PurchaseCoinItem (gem pack buttons, and Purchaser after a deferred initialisation).</summary>
	public void PurchaseGemItem(int itemIndex)
	{
		if (itemIndexToBuy == -1)
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

		PlayerPrefsX.SetBool("Added", false);

		if (MenuSystem.CheckInternetConnection())
		{
			if (!isOperationTimerStart)
			{
				isOperationTimerStart = true;
				operationStartTime = SessionHandler.instance.currentTimeFromServer;
				thanksGivingEvent.loadingScreen.SetActive(true);
			}

			if (Purchaser.IsInitialized())
			{
				itemIndexToBuy = -1;
				itemToBuy = ItemToBuy.None;

				StartCoroutine(GemItemPurchaseEventTriggered(itemIndex));
			}
			else
			{
				itemIndexToBuy = itemIndex;
				itemToBuy = ItemToBuy.Gem;

				CompleteProject.Purchaser.instance.InitializePurchasing();
			}
		}
		else
		{
			MainMenuState.instance.ShowNoInternetPopup();
		}
	}

	/// <summary>
	/// The SKU and pack-table entry behind store button index (the price label with the same
	/// index): 0-4 packs 1-5, 5 the combo pack, 6 pack 6. While the starter offer runs, button 2
	/// sells starter pack 1 (entry 7); after it, buttons 3 and 4 sell offer packs 1 and 2 (8, 9).
	/// </summary>
	private static string SkuForItem(int itemIndex, bool gem, out int tableIndex)
	{
		tableIndex = itemIndex;
		if (PitchSystem.IsOfferAvailable && !PitchSystem.IsStarterPackTimerEnded && itemIndex == 2)
		{
			tableIndex = 7;
			return gem ? SKU_starter_gem_pack1 : SKU_starter_coin_pack1;
		}
		if (PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded && (itemIndex == 3 || itemIndex == 4))
		{
			tableIndex = itemIndex + 5;
			if (itemIndex == 3)
				return gem ? SKU_offer_gem_pack1 : SKU_offer_coin_pack1;
			return gem ? SKU_offer_gem_pack2 : SKU_offer_coin_pack2;
		}
		switch (itemIndex)
		{
			case 0: return gem ? SKU_gempack1 : SKU_coinpack1;
			case 1: return gem ? SKU_gempack2 : SKU_coinpack2;
			case 2: return gem ? SKU_gempack3 : SKU_coinpack3;
			case 3: return gem ? SKU_gempack4 : SKU_coinpack4;
			case 4: return gem ? SKU_gempack5 : SKU_coinpack5;
			case 5: return SKU_combo_pack;
			default: return gem ? SKU_gempack6 : SKU_coinpack6;
		}
	}

	private IEnumerator CoinItemPurchaseEventTriggered(int itemIndex)
	{
		return ItemPurchaseEventTriggered(itemIndex, false);
	}

	private IEnumerator GemItemPurchaseEventTriggered(int itemIndex)
	{
		return ItemPurchaseEventTriggered(itemIndex, true);
	}

	/// <summary>
	/// After the tap sound: records the pack for analytics (SKU, amounts, price) and asks the
	/// store to buy it.
	/// </summary>
	private IEnumerator ItemPurchaseEventTriggered(int itemIndex, bool gem)
	{
		if (!Global.isTPInitialized)
		{
			global::TiltingPoint.TiltingPointSDK.Instance.Initialize();
		}

		yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);

		int tableIndex;
		string sku = SkuForItem(itemIndex, gem, out tableIndex);
		productSKU = sku;
		tapItemSKU = sku;

		PurchaseValue[] table = gem ? purchaseValueForGemPack : purchaseValueForCoinPack;
		PurchaseValue value = table != null && tableIndex < table.Length ? table[tableIndex] : null;
		coinsForSwrve = value != null ? value.coins : 0;
		gemsForSwrve = value != null ? value.gems : 0;
		if (!gem && tableIndex != 5)
			gemsForSwrve = 0;
		if (gem && tableIndex != 5)
			coinsForSwrve = 0;
		SetSwrveData();
		offerName = "null";
		usdPrice = ServerIAPHandler.Instance != null && ServerIAPHandler.Instance.originalPriceInUsd.ContainsKey(sku)
			? ServerIAPHandler.Instance.originalPriceInUsd[sku].ToString() : "0";
		skuContent = coinsForSwrve != 0 && gemsForSwrve != 0 ? "combo" : (gem ? "gems" : "coins");
		Global.sKUGCValue = coinsForSwrve.ToString();
		Global.sKUPCValue = gemsForSwrve.ToString();

		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_iap_tapped);
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
		CompleteProject.Purchaser.instance.BuyConsumable(sku);
	}

	/// <summary>
	/// Analytics fields of productSKU: its local price and currency from the store, and its
	/// category (mini store, starter pack, offer or plain store pack).
	/// </summary>
	public void SetSwrveData()
	{
		localizedPriceForSwrve = 0;
		currencyForSwrve = string.Empty;
		if (Purchaser.m_StoreController != null && Purchaser.m_StoreController.products != null)
		{
			Product product = Purchaser.m_StoreController.products.WithID(productSKU);
			if (product != null && product.metadata != null)
			{
				localizedPriceForSwrve = (double)product.metadata.localizedPrice;
				currencyForSwrve = product.metadata.isoCurrencyCode;
			}
		}

		if (productSKU == Purchaser.Mini_Store_1 || productSKU == Purchaser.Mini_Store_2)
			skuCategory = "miniStore";
		else if (productSKU.Contains("starter"))
			skuCategory = "starterPack";
		else if (productSKU.Contains("offer") || productSKU.Contains("offenr") || productSKU.Contains("ofnfer"))
			skuCategory = "offer";
		else
			skuCategory = "store";
	}

	/// <summary>
	/// Analytics id of the double-payout sale a purchase fell in: payer type and the price tier of
	/// the sale pack (Global.ActiveOfferID 0..3 = packs 1, 2, 4, 5; 4 = Cyber Monday pack 6).
	/// </summary>
	private void SetOfferIDForThanksgivingAnalytics()
	{
		string[] tiers = { "1usd", "3usd", "10usd", "20usd" };
		int id = Global.ActiveOfferID;
		if (id == 4)
		{
			Global.offerID = "cybermonday_100usd_double_payout_offer";
			return;
		}
		string payer = typeOfPayer == TypeOfPayer.NonPayer ? "nonpayer" : "payer";
		Global.offerID = payer + "_" + tiers[Mathf.Clamp(id, 0, 3)] + "_double_payout_offer";
	}

	/// <summary>
	/// Called after the receipt double verification passed. The pack was already credited when its
	/// fly-in landed, so this only refreshes the shown totals.
	/// </summary>
	public void AddCoinOrGems()
	{
		if (MainMenuState.instance != null)
			MainMenuState.instance.UpdateTreasury();
	}
}
