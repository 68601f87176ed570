/*
 * Runs in-app purchases of coin, gem and combo packs. The two Purchase methods fill shared static
 * fields (SKU, offer name, USD price, and the coin and gem totals in Global.sKUGCValue and
 * sKUPCValue). They send the initiated and tapped analytics events and then hand the SKU to a
 * store handler to buy. While a purchase is pending, Update counts unscaled seconds once
 * isOperationTimerStart is set; on expiry it hides the loading screen, shows a server-issue popup
 * and clears the pending-SKU fields of every store screen. purchaseFailedEvent and
 * VerificationInfoDelegate end that wait early on failure. AmazonMonitizationEvent records a sale
 * with AWS Mobile Analytics and tags SKUs bought while a double offer is active.
 */
using UnityEngine;
using CompleteProject;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Networking;
using com.adjust.sdk;
using com.adjust.sdk.purchase;

public partial class InAppPurchaseScript : MonoBehaviour
{
	/// <summary>
	/// Invoked by VerificationInfoDelegate with true when the Adjust verification state is failed,
	/// so a status of true means failure.
	/// </summary>
	public delegate void DoubleVerifyFromAdjust(bool status);

	/// <summary>
	/// None marks that no purchase is queued; the timeout in Update resets itemToBuy to it.
	/// </summary>
	public enum ItemToBuy
	{
		Coin,
		Gem,
		None
	}

	/// <summary>
	/// Store product IDs. The number in a field name does not match the pack number in its ID
	/// (SKU_coinpack1 holds "coin_pack5"), so compare against the field, never an assumed ID.
	/// AmazonMonitizationEvent pairs packs 1, 2, 4, 5 and 6 with an ActiveOfferID index.
	/// </summary>
	public static string SKU_coinpack1 = "coin_pack5";
	public static string SKU_coinpack2 = "coin_pack1";
	public static string SKU_coinpack3 = "coin_pack2";
	public static string SKU_coinpack4 = "coin_pack3";
	public static string SKU_coinpack5 = "coin_pack4";
	public static string SKU_coinpack6 = "coin_pack6";
	public static string SKU_gempack1 = "gem_pack1";
	public static string SKU_gempack2 = "gem_pack2";
	public static string SKU_gempack3 = "gem_pack3";
	public static string SKU_gempack4 = "gem_pack5";
	public static string SKU_gempack5 = "gem_pack4";
	public static string SKU_gempack6 = "gem_pack6";

	/// <summary>
	/// Holds 26 price strings. Each starts as the literal text "null" rather than a null reference;
	/// the same literal marks an empty value in Global.pitchID and related fields below.
	/// </summary>
	public static string[] localizedPriceValue = {"null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null","null"};
	static string currencyCodeValue = "null";
    static public string tapItemSKU = string.Empty;
    static public string offerName = string.Empty;
    static public string usdPrice = string.Empty;
    static public string errorCode = string.Empty;
    static public string skuContent = string.Empty;
    static public string skuCategory = string.Empty;
    /// <summary>
    /// Coin and gem counts for the purchase in progress; PurchaseOfferIapOfOfferStack parses them
    /// from the OfferStack bonus strings.
    /// </summary>
    static public long coinsForSwrve = 0;
    static public long gemsForSwrve = 0;
    static public double localizedPriceForSwrve=0;
    static public  string currencyForSwrve =string.Empty;
    static public string receiptForSwrve =string.Empty;
    /// <summary>
    /// Seconds of focused, unscaled time that Update waits after a purchase starts before it gives
    /// up on it.
    /// </summary>
    public static int operationTimeOutValue = 60;

    /// <summary>
    /// -1 together with ItemToBuy.None means nothing is queued to buy.
    /// </summary>
    public static int itemIndexToBuy = -1;
    public static ItemToBuy itemToBuy=ItemToBuy.None;

    private void Update()
    {
        // Counts at most one tick per frame. A tick needs the app to have focus and at least a
        // second of unscaled time since the last tick, so time in the background does not count
        // toward the timeout. Because unscaleTime is stale after focus returns, the first tick
        // then fires on the next frame.
        if (Application.isFocused && isOperationTimerStart && (unscaleTime + 1) <= Time.unscaledTime)
        {
            unscaleTime = Time.unscaledTime;
            tick++;
            // operationTimer is the start time plus tick seconds, so the difference checked below
            // always equals tick. With operationTimeOutValue at 60, the timeout fires on the 60th
            // counted second, however long the wall clock ran.
            operationTimer = operationStartTime.AddSeconds(tick);
            if ((operationTimer - operationStartTime).TotalSeconds >= operationTimeOutValue)
            {
                // Stops the timer and clears the pending state of OfferStack, MiniStoreScript,
                // IAPMenuUIElements and PersistentStarterPackSystem. A later tap then starts from
                // empty fields instead of resuming the stalled SKU.
                tick = 0;
                isOperationTimerStart = false;
                thanksGivingEvent.loadingScreen.SetActive(false);
                MainMenuState.instance.ShowIAPServerIssuePopUp();
                itemToBuy = InAppPurchaseScript.ItemToBuy.None;
				itemIndexToBuy = -1;
                string str=string.Empty;
                OfferStack.gemBonusAmount = str;
                OfferStack.coinBonusAmount = str;
                OfferStack.skuToBuy = str;
                MiniStoreScript.valToBuy = -1;
                IAPMenuUIElements.skuToBuy = string.Empty;
                PersistentStarterPackSystem.skuToBuy = string.Empty;
                // Also drops the Purchaser initialising flag, so the purchaser is not left marked
                // as busy after the timeout.
                CompleteProject.Purchaser.isInitialising = false;
                // Sends no-response and then process-concluded; the failure path below also ends
                // with process-concluded.
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_no_response);
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_process_concluded);
            }
        }
    }

    /// <summary>
    /// Called when the store reports a failed purchase. It stops the timeout, hides the loading
    /// screen and sends the failure events. While the starter-pack timer runs, it first sends a
    /// pitch event carrying the screen where the failure happened.
    /// </summary>
    public void purchaseFailedEvent(int errorCode, string errorMessage)
    {
        try
        {
            // The parameter hides the static field of the same name, which is why this assignment
            // names the class. The code is stored as decimal text, so 3 becomes "3".
            InAppPurchaseScript.errorCode = errorCode.ToString();
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            isOperationTimerStart = false;
            iAPMenuUIElements.isOperationTimerStart = false;
            thanksGivingEvent.loadingScreen.SetActive(false);
            Global.skuOfProduct = "null";
            if (!PitchSystem.IsStarterPackTimerEnded)
            {

                // Picks pitchID from the active state: city select first, then the store, then any
                // scene named City1 to City15. Other scenes leave pitchID as it was.
                if (CitySelectionState.instance.enabled)
                {
                    Global.pitchID = "City select";
                }
                else if (StoreMenuState.instance.enabled)
                {
                    Global.pitchID = "store";
                }
                else
                {
                    switch (SceneManager.GetActiveScene().name)
                    {
                        case "City1":
                        case "City2":
                        case "City3":
                        case "City4":
                        case "City5":
                        case "City6":
                        case "City7":
                        case "City8":
                        case "City9":
                        case "City10":
                        case "City11":
                        case "City12":
                        case "City13":
                        case "City14":
                        case "City15":

                            Global.pitchID = "Level Select";
                            break;

                    }
                }
                // pitch_action_taken is sent only when the starter pack or the offer popup is
                // visible, and it goes out with the pitch fields set above.
                if ((PitchSystem.instance != null && PitchSystem.instance.starterPack.activeSelf) || (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf))
                {
                    Global.pitchResult = "Purchase Failed";
                    Global.offerID = "double";
                    Global.skuOfProduct = "null";
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                    
                }
            }
            // The pitch fields are reset after any pitch event, so the transaction events below go
            // out with them set to "null".
            Global.pitchID = "null";
            Global.offerID = "null";
            Global.pitchResult = "null";
            //			//////////Analytics event for purchase failure//////////
            if (errorMessage.Equals("UserCancelled"))
            {
                // Only the exact text UserCancelled counts as a cancel; any other message, even
                // one that differs only in case, is reported as failed. A null errorMessage throws
                // at this check, and the catch then skips the remaining events.
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_user_cancelled);
            }
            else
            {
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_failed);
            }
            // The transaction-failed and process-concluded events are sent for cancels as well as
            // for failures.
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_failed);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_process_concluded);
        }
        catch (System.Exception exe)
        {
            // An exception is only logged here; events after the line that threw are not sent.
            Debug.Log("Exception:\t" + exe.Message);
        }
    }

    public static void ParseIAPData(string jsonString)
    {
    }

    /// <summary>
    /// Records a purchase as an AWS Mobile Analytics monetization event, first appending
    /// double_offer_ to the product ID when that pack is the active double offer. Packs 1, 2, 4 and
    /// 5 of each currency need the Thanksgiving trigger, the popup auto-shown once, and
    /// ActiveOfferID equal to 0, 1, 2 or 3 in that order. Pack 6 needs the Cyber Monday trigger
    /// with index 4. SKU_coinpack3, SKU_gempack3 and unknown IDs pass through unchanged.
    /// </summary>
    private void AmazonMonitizationEvent(double quantity, double itemPrice, string productID, string itemPriceFormatted, string
       storeName, string transactionID, string currency)
    {
        // Example: SKU_coinpack2 ("coin_pack1"), with ActiveOfferID 1 and both Thanksgiving checks
        // true, is sent as "coin_pack1double_offer_"; the suffix is appended with no separator.
        if (productID == SKU_coinpack1)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
            {
                if (Global.ActiveOfferID.Equals(0)&&thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
                {
                    productID += "double_offer_";
                }
            }
        }
        else if (productID == SKU_coinpack2)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
            {
                if (Global.ActiveOfferID.Equals(1) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
                {
                    productID += "double_offer_";
                }
            }
        }
        else if (productID == SKU_coinpack4)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
            {
                if (Global.ActiveOfferID.Equals(2) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
                {
                    productID += "double_offer_";
                }
            }
        }
        else if (productID == SKU_coinpack5)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
            {
                if (Global.ActiveOfferID.Equals(3) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
                {
                    productID += "double_offer_";
                }
            }
        }
        else if (productID == SKU_coinpack6)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
            {
                if (Global.ActiveOfferID.Equals(4) && Global.IsCyberMondayOfferAutoShownOnce)
                {
                    productID += "double_offer_";
                }
            }
        }

        else if (productID == SKU_gempack1)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
            {
                if (Global.ActiveOfferID.Equals(0) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
                {
                    productID += "double_offer_";
                }
            }
        }
        else if (productID == SKU_gempack2)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
            {
                if (Global.ActiveOfferID.Equals(1) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
                {
                    productID += "double_offer_";
                }
            }
        }
        else if (productID == SKU_gempack4)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
            {
                if (Global.ActiveOfferID.Equals(2) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
                {
                    productID += "double_offer_";
                }
            }
        }
        else if (productID == SKU_gempack5)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent())
            {
                if (Global.ActiveOfferID.Equals(3) && thanksGivingEvent.IsThanksgivingPopUpAutoShownOnce())
                {
                    productID += "double_offer_";
                }
            }
        }
        else if (productID == SKU_gempack6)
        {
            if (thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
            {
                if (Global.ActiveOfferID.Equals(4) && Global.IsCyberMondayOfferAutoShownOnce)
                {
                    productID += "double_offer_";
                }
            }
        }
        // Logs the inputs and then the copied event fields; the suffixed product ID appears in
        // both sets of log lines.
        Debug.Log("--quantity:\t" + quantity);
        Debug.Log("--itemPrice:\t" + itemPrice);
        Debug.Log("--productID:\t" + productID);
        Debug.Log("--itemPriceFormatted:\t" + itemPriceFormatted);
        Debug.Log("--storeName:\t" + storeName);
        Debug.Log("--transactionID:\t" + transactionID);
        Debug.Log("--currency:\t" + currency);

       
            // The event carries the seven arguments unchanged, except for the product ID suffix
            // added above.
            Amazon.MobileAnalytics.MobileAnalyticsManager.MonetizationEvent monetizationEvent = new Amazon.MobileAnalytics.MobileAnalyticsManager.MonetizationEvent();
            monetizationEvent.Quantity = quantity;
            monetizationEvent.ItemPrice = itemPrice;
            monetizationEvent.ProductId = productID;
            monetizationEvent.ItemPriceFormatted = itemPriceFormatted;
            monetizationEvent.Store = storeName;
            monetizationEvent.TransactionId = transactionID;
            monetizationEvent.Currency = currency;
        Debug.Log("--monetizationEvent.Quantity:\t" + monetizationEvent.Quantity);
        Debug.Log("--monetizationEvent.ItemPrice:\t" + monetizationEvent.ItemPrice);
        Debug.Log("--monetizationEvent.ProductId:\t" + monetizationEvent.ProductId);
        Debug.Log("--monetizationEvent.ItemPriceFormatted:\t" + monetizationEvent.ItemPriceFormatted);
        Debug.Log("--monetizationEvent.Store:\t" + monetizationEvent.Store);
        Debug.Log("--monetizationEvent.TransactionId:\t" + monetizationEvent.TransactionId);
        Debug.Log("--monetizationEvent.Currency:\t" + monetizationEvent.Currency);

        // Sends the event through the analyticsManager held by the AWSAnalytics singleton.
        AWSAnalytics.instance.analyticsManager.RecordEvent(monetizationEvent);
    }
    /// <summary>
    /// double.Parse uses the current culture, so "1.99" reads as 1.99 only where the dot is the
    /// decimal separator. Non-numeric text throws FormatException and null throws
    /// ArgumentNullException; neither is caught here.
    /// </summary>
    public double CurrencyToDouble(string currentCurency)
    {
        return double.Parse(currentCurency);
        
    }

    /// <summary>
    /// Receives the result of Adjust purchase verification. It forwards the result to the callback
    /// and stops the pending wait on failure.
    /// </summary>
    public void VerificationInfoDelegate(ADJPVerificationInfo verificationInfo)
    {

        if (doubleVerifyFromAdjust != null)
        {
            // Passes true only for the failed state; every other state passes false.
            doubleVerifyFromAdjust(verificationInfo.VerificationState == ADJPVerificationState.ADJPVerificationStateFailed);
        }
        // Only a failed verification stops the timeout and hides the loading screen; any other
        // state leaves the wait running until the store responds or Update times it out.
        if (verificationInfo.VerificationState == ADJPVerificationState.ADJPVerificationStateFailed)
        {
            isOperationTimerStart = false;
            thanksGivingEvent.loadingScreen.SetActive(false);
        }
    }

    public static string originalJson = string.Empty;
    public static string purchasedSKU = string.Empty;
    public static string purchaseToken = string.Empty;
    public static string payLoad = string.Empty;


    /// <summary>
    /// Starts an OfferStack purchase. It reads the OfferStack bonus strings, fills the analytics
    /// fields and sends the initiated and CTA-tapped events. It then clears the OfferStack pending
    /// fields and buys through PersistentStarterPackSystem or ServerIAPHandler.
    /// </summary>
    public void PurchaseOfferIapOfOfferStack(string offerSku)
    {
        productSKU = offerSku;
		tapItemSKU = offerSku;

		// Both bonus strings must hold whole numbers. An empty string throws FormatException and
		// nothing here catches it, so a second call after the clearing below fails before any
		// purchase starts.
		coinsForSwrve = long.Parse(OfferStack.coinBonusAmount);
		gemsForSwrve = long.Parse(OfferStack.gemBonusAmount);
		SetSwrveData();
        if (ServerIAPHandler.Instance.popupIdsForMonetizationSwrve.ContainsKey(productSKU))
        {
            // A mapped value of "-1" means the SKU has no popup id; it is recorded as "null", the
            // same as a missing key.
            if (ServerIAPHandler.Instance.popupIdsForMonetizationSwrve[productSKU].Equals("-1"))
            {
                offerName = "null";
            }
            else
            {
                offerName = ServerIAPHandler.Instance.popupIdsForMonetizationSwrve[productSKU];
            }
        }
        else
        {
            offerName = "null";
        }
       
        // usdPrice falls back to "0" when the SKU has no USD price entry.
        if (ServerIAPHandler.Instance.originalPriceInUsd.ContainsKey(productSKU))
        {
            usdPrice = ServerIAPHandler.Instance.originalPriceInUsd[productSKU].ToString();
        }
        else
        {
            usdPrice = "0";
        }
        // skuContent becomes combo, coins or gems depending on which counts are non-zero. When
        // both are zero, no branch runs and the value from an earlier purchase stays.
        if (coinsForSwrve != 0 && gemsForSwrve != 0)
        {
            skuContent = "combo";
        }
        else if (coinsForSwrve != 0)
        {
            skuContent = "coins";
        }
        else if (gemsForSwrve != 0)
        {
            skuContent = "gems";
        }
        // Copied before the OfferStack strings are emptied below; reversing that order would store
        // empty totals.
        Global.sKUGCValue = OfferStack.coinBonusAmount;
        Global.sKUPCValue = OfferStack.gemBonusAmount;
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
            OfferStack.skuToBuy = string.Empty;
            OfferStack.coinBonusAmount = string.Empty;
            OfferStack.gemBonusAmount = string.Empty;
        // SKUs in the persistent starter pack list go through PersistentStarterPackSystem with
        // callingFromOfferStack set. Every other SKU goes to ServerIAPHandler, and so does every
        // SKU when that system has no instance.
        if (PersistentStarterPackSystem.instance != null)
        {
            if (PersistentStarterPackSystem.instance.persistentStarterPackSkusList.Contains(offerSku)) {
                PersistentStarterPackSystem.instance.callingFromOfferStack = true;
                PersistentStarterPackSystem.instance.BuyConsumable(offerSku);
            }
            else
            {
                ServerIAPHandler.Instance.BuyConsumable(offerSku);
            }

        }
        else
        {
            ServerIAPHandler.Instance.BuyConsumable(offerSku);
        }

    }
    /// <summary>
    /// Starts a purchase from the IAP menu. For known offer SKUs it sets Global.sKUGCValue and
    /// sKUPCValue to the coin and gem totals, then sends the tap events and buys through
    /// CompleteProject.Purchaser.
    /// </summary>
    public void PurchaseOfferIapOfIapMenuUiElement(string sku)
	{
        
        // The Tilting Point SDK is initialized outside the try, so an exception here reaches the
        // caller instead of the log below.
        if (!Global.isTPInitialized)
        {
            TiltingPoint.TiltingPointSDK.Instance.Initialize();
        }
        try
        {
            productSKU = sku;
            if (sku != null)
            {
                // Case labels must match the store SKUs character for character, including their
                // uncommon spellings. An unmatched SKU sets no totals, so Global.sKUGCValue and
                // sKUPCValue keep what an earlier purchase left.
                switch (sku)
                {
                    case "combo_pack_npu_starter_offern":
                        // Locals declared in this first case are in scope for the whole switch,
                        // which is why later cases only assign them. The bonus is amount times
                        // multiplier over 100 in integer math. For example, coin_Amount 15000 with
                        // coin_multiplier 50 adds 7500, for 22500 in total; gem_Amount 125 with
                        // gem_multiplier 30 adds 37, with the .5 dropped. The product must fit in
                        // an int.
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                        int gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                        int offerExtraCoinAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent) / 100;
                        int offerExtraGemAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * gemOfferPercent) / 100;
                        int totcalCoins= SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + offerExtraCoinAmount;
                        Global.sKUGCValue = totcalCoins.ToString();
                        Global.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount + offerExtraGemAmount).ToString();
                        break;
                    case "combo_pack_npu_fortnightly_offern":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                        offerExtraCoinAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent) / 100;
                        offerExtraGemAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * gemOfferPercent) / 100;
                        totcalCoins = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + offerExtraCoinAmount;
                        Global.sKUGCValue = totcalCoins.ToString();
                        Global.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount + offerExtraGemAmount).ToString();
                        break;
                    case "combo_pack_npu_monthly_offern":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                        offerExtraCoinAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount * offerPercent) / 100;
                        offerExtraGemAmount = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount * gemOfferPercent) / 100;
                        totcalCoins = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + offerExtraCoinAmount;
                        Global.sKUGCValue = totcalCoins.ToString(); ;
                        Global.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount + offerExtraGemAmount).ToString();
                        break;
                    // Payer offers 1, 2 and 3 read payerData[0], [1] and [2], and monthly and
                    // fortnightly offers share the entry for the same number. If there are fewer
                    // entries, the access throws and the catch below logs it before any purchase
                    // starts.
                    case "combo_pack_pu_monthly_offer1n":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                        offerExtraCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount * offerPercent) / 100;
                        offerExtraGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount * gemOfferPercent) / 100;
                        Global.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + offerExtraGemAmount).ToString();
                        break;
                    case "combo_pack_pu_monthly_offer2n":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                        offerExtraCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount * offerPercent) / 100;
                        offerExtraGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * gemOfferPercent) / 100;
                        Global.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + offerExtraGemAmount).ToString();
                        break;
                    case "combo_pack_pu_monthly_offer3n":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                        offerExtraCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount * offerPercent) / 100;
                        offerExtraGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount * gemOfferPercent) / 100;
                        Global.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + offerExtraGemAmount).ToString();
                        break;
                    case "combo_pack_pu_fortnightly_offer1n":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                        offerExtraCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount * offerPercent) / 100;
                        offerExtraGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount * gemOfferPercent) / 100;
                        Global.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + offerExtraGemAmount).ToString();
                        break;
                    case "combo_pack_pu_fortnightly_offer2n":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                        offerExtraCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount * offerPercent) / 100;
                        offerExtraGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * gemOfferPercent) / 100;
                        Global.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + offerExtraGemAmount).ToString();
                        break;
                    case "combo_pack_pu_fortnightly_offer3n":
                        offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                        gemOfferPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                        offerExtraCoinAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount * offerPercent) / 100;
                        offerExtraGemAmount = (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount * gemOfferPercent) / 100;
                        Global.sKUGCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + offerExtraGemAmount).ToString();
                        break;
                    // Anniversary totals come from fixed numbers: a 15000 base plus 30000 extra
                    // gives 45000 coins and zero gems. offerPercent is set here, but these totals
                    // do not read it.
                    case "coin_pack2_npu_anniversary_offern":
                         offerPercent = 200;
                        offerExtraCoinAmount = 30000;
                        Global.sKUGCValue = (15000 + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = "0";
                        break;
                    case "coin_pack3_npu_anniversary_offenr":
                        offerPercent = 200;
                        offerExtraCoinAmount = 70000;
                        Global.sKUGCValue = (35000 + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = "0";
                        break;
                    case "coin_pack4_pu_anniversary_noffer":
                        offerPercent = 200;
                        offerExtraCoinAmount = 200000;
                        Global.sKUGCValue = (100000 + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = "0";
                        break;
                    case "coin_pack6_pu_anniversary_onffer":
                        offerPercent = 300;
                        offerExtraCoinAmount = 3000000;
                        Global.sKUGCValue = (1000000 + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = "0";
                        break;
                    // Gem anniversary packs set coins to zero; here a 60 base plus 120 extra gives
                    // 180 gems.
                    case "gem_pack3_npu_anniversary_ofnfer":
                        gemOfferPercent = 200;
                        offerExtraGemAmount = 120;
                        Global.sKUGCValue = "0";
                        Global.sKUPCValue = (60 + offerExtraGemAmount).ToString(); ;
                        break;
                    case "gem_pack4_pu_anniversary_offenr":
                        gemOfferPercent = 200;
                        offerExtraGemAmount = 600;
                        Global.sKUGCValue = "0";
                        Global.sKUPCValue = (300 + offerExtraGemAmount).ToString(); ;
                        break;
                    case "gem_pack5_npu_anniversary_ofnfer":
                        gemOfferPercent = 200;
                        offerExtraGemAmount = 250;
                        Global.sKUGCValue = "0";
                        Global.sKUPCValue = (125+ offerExtraGemAmount).ToString(); ;
                        break;
                    case "gem_pack6_pu_anniversary_offenr":
                        gemOfferPercent = 300;
                        offerExtraGemAmount = 15000;
                        Global.sKUGCValue = "0";
                        Global.sKUPCValue = (5000 + offerExtraGemAmount).ToString(); ;
                        break;
                    // The combo anniversary pack gives 100000 plus 300000, or 400000 coins, and
                    // 750 plus 2250, or 3000 gems.
                    case "combo_pack_pu_anniversary_offner":
                        gemOfferPercent = 300;
                        offerPercent = 300;
                        offerExtraCoinAmount = 300000;
                        offerExtraGemAmount = 2250;
                        Global.sKUGCValue = (100000 + offerExtraCoinAmount).ToString(); ;
                        Global.sKUPCValue = (750 + offerExtraGemAmount).ToString();
                        break;
                }
            }
            // Clears the menu's pending SKU before buying; tapItemSKU takes productSKU before the
            // events below are sent.
            IAPMenuUIElements.skuToBuy = string.Empty;
            tapItemSKU = productSKU;
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_iap_tapped);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
            // A null sku skips the switch but is still passed to BuyConsumable.
            CompleteProject.Purchaser.instance.BuyConsumable(sku);
        }
        catch (System.Exception exe)
        {
            // Logs any exception from the block above. A throw before BuyConsumable means no
            // purchase starts and the tap events may be only partly sent.
            Debug.LogError("Exception in PurchaseOfferIapOfIapMenuUiElement  : " + exe.Message);
        }

    }



}
