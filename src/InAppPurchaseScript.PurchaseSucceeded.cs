/*
 * Handles a successful in-app purchase. It records which screen the purchase came from, looks up
 * the coin and gem amounts for the purchased SKU, writes them into shared Global fields, raises
 * PitchSystem purchase flags and starts the reward animation through CoinLerpAnim. Starter, offer,
 * combo and holiday SKUs go through a switch, where holiday offers add offerPercent percent on top
 * of a base table row. The base coin and gem packs then go through an if/else chain whose
 * animation slot depends on the IAP type reported by SwrveManager. After granting, it sends
 * transaction analytics, starts AdjustPurchase verification when a price string is present, and
 * fires one-time spender-segment events on the first, second and fifth purchase. The closing steps
 * run whether or not a SKU is set: they hide the loading screen, clear the operation timer flag,
 * play the success sound, refresh the treasury, empty tapItemSKU and store the server time as the
 * last purchase time.
 */
using System;
using com.adjust.sdk.purchase;
using System.Collections.Generic;
using UnityEngine;

using TiltingPoint;
using UnityEngine.SceneManagement;

public partial class InAppPurchaseScript : MonoBehaviour
{
    /// <summary>
    /// Everything after the first few lines keys off the tapItemSKU field, not the sku argument
    /// directly. A null sku therefore falls back to whatever value tapItemSKU already holds when
    /// this is called. The shared Global fields written here are read by the analytics calls made
    /// later in the same method, so the order of assignments and sends matters.
    /// </summary>
    public void purchaseSucceededEvent(string sku, string receipt)
    {
        // Hide loading screen
        thanksGivingEvent.loadingScreen.SetActive(false);
        // Only null is skipped. An empty string is still copied, and with tapItemSKU empty the
        // block further down runs but no SKU case or base-pack branch matches, so nothing is
        // granted.
        if (sku != null) {
             tapItemSKU = sku;
        }
        // Writes the persistent boolean key "Added" on every call, before the SKU is inspected. It
        // is therefore set even when the SKU later matches no pack.
        PlayerPrefsX.SetBool("Added", true);
        // These two globals give context to the analytics events sent below. With tapItemSKU equal
        // to "abc" the name becomes "SKU_abc". With tapItemSKU null the concatenation yields just
        // "SKU_".
        Global.sourceType = "IAP Purchase";
        Global.sourceName = "SKU_" + tapItemSKU;
        // Set before any CoinLerpAnim call below, so the flag on the GenerateCollectableCoins
        // singleton is already true when a reward animation starts.
        GenerateCollectableCoins.instance.isMenuHUD = true;

        // Chooses Global.pitchID in priority order. When either event trigger condition holds and
        // menuHUDCoinOffer is active, the empty branch leaves pitchID as it was and skips every
        // later check.
        if ((thanksGivingEvent.IsTriggerConditionReachedForThanksGivingEvent() ||
                     thanksGivingEvent.IsTriggerConditionReachedForCyberMondayEvent())
                   && thanksGivingEvent.menuHUDCoinOffer.activeSelf)
        {
        }
        else if (CitySelectionState.instance.enabled)
        {
            // Reached only when the event-offer condition failed. If city selection and the store
            // were both enabled, this branch wins, because it is tested first.
            Global.pitchID = "City Select";
        }
        else if (StoreMenuState.instance.enabled)
        {
            // Checked only when CitySelectionState is disabled. If the store state is also
            // disabled, control falls through to the scene-name check.
            Global.pitchID = "Store";
        }
        else
        {
            // The scene check is the last fallback and uses the active scene's name, not its build
            // index.
            Scene currentScene = SceneManager.GetActiveScene();
            string sceneName = currentScene.name;

            // Only the fifteen names City1 to City15 set "Level Select". Any other scene leaves
            // pitchID with its earlier value, because the switch has no default. This includes a
            // name such as "City16" or a menu scene.
            switch (sceneName)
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
                    {
                        Global.pitchID = "Level Select";
                        break;
                    }
            }
        }

        // Guards the whole grant, analytics, verification and segmentation section, which ends
        // just before the closing steps. When tapItemSKU is null, no reward is set up and no
        // events are sent; only the final block runs.
        if (tapItemSKU != null)
        {
            // Covers starter, offer, combo and holiday SKUs. Its case labels do not name the base
            // SKU_coinpackN and SKU_gempackN constants, which the if/else chain after this switch
            // tests. Both are evaluated on every call.
            switch (tapItemSKU)
            {
                // Reads row 1 of purchaseValueForCoinPack, the same row the base coinpack2 branch
                // uses. It also sets the static IsPurchasedStarterPack flag and records the SKU in
                // skuOfProduct.
                case SKU_starter_coin_pack:
                    {
                        isInApp = true;
                        // Every grant writes both a string copy and a numeric copy of the amounts
                        // into Global. The string fields come from ToString on the same values, so
                        // the two stay in step only if both lines are changed together.
                        Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems;
                        // Incremented once per matched branch. The new total is what the
                        // segmentation switch near the end compares against 1, 2 and 5.
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.starter_coin_pack;
                        PitchSystem.IsPurchasedStarterPack = true;
                        // skuOfProduct is set only in the starter and offer-pack cases. Holiday
                        // offers, combo packs and base packs leave it unchanged.
                        Global.skuOfProduct = tapItemSKU;
                        // The start position comes from the same slot index as the value row here.
                        // The two flags are true,false for coin packs, false,true for gem packs,
                        // and true,true for the two combo packs.
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                        // Resets use the literal text "null", not a null reference. This is the
                        // same convention every reset in this method follows.
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        break;
                    }
                // Holiday offer cases compute a bonus as offerPercent percent of a base row, then
                // grant the base amount plus the bonus for both coins and gems.
                case ChristmasOffer_SKU_coinpack2:
                    {
                        isInApp = true;
                        // The multiplication happens before the division. With coins 1000 and
                        // offerPercent 25, the bonus is 25000 / 100 = 250, giving 1250 in total.
                        // With integer operands, dividing first would truncate 25 / 100 to 0 and
                        // lose the bonus.
                        var coins = purchaseValueForCoinPack[1].coins * offerPercent / 100;
                        var gems = purchaseValueForCoinPack[1].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForCoinPack[1].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[1].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems + gems;
                        Global.noOfPurchasesDone++;
                        // Each holiday variant has its own PackRequested value, even where two
                        // variants share the same table row and animation slot.
                        packRequested = PackRequested.christmasOffer_coinpack2;
                        Global.pitchResult = "null";
                        // Unlike the starter case, this case does not reset offerID. It is cleared
                        // anyway by the reset that follows the switch.
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                        break;
                    }
                // Identical arithmetic, row and slot to the Christmas coinpack2 case; only the
                // packRequested value differs.
                case ChineseOffer_SKU_coinpack2:
                    {
                        isInApp = true;
                        var coins = purchaseValueForCoinPack[1].coins * offerPercent / 100;
                        var gems = purchaseValueForCoinPack[1].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForCoinPack[1].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[1].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_coinPack2;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                        break;
                    }
                // Tier 3 and higher coin offers also set IsPurchasedHigherThanStarterPack. The
                // tier 2 coin offers above leave that flag untouched.
                case ChristmasOffer_SKU_coinpack3:
                    {
                        isInApp = true;
                        // Reads row 2 for both the base amounts and the bonus. With gems 50 and
                        // offerPercent 20, the bonus is 1000 / 100 = 10, granting 60 gems.
                        var coins = purchaseValueForCoinPack[2].coins * offerPercent / 100;
                        var gems = purchaseValueForCoinPack[2].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForCoinPack[2].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[2].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[2].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[2].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.christmasOffer_coinpack3;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                        break;
                    }
                // Mirrors the Christmas coinpack3 case except for packRequested.
                case ChineseOffer_SKU_coinpack3:
                    {
                        isInApp = true;
                        var coins = purchaseValueForCoinPack[2].coins * offerPercent / 100;
                        var gems = purchaseValueForCoinPack[2].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForCoinPack[2].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[2].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[2].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[2].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_coinPack3;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                        break;
                    }
                // Tier 4 offers read row 3 and animate from slot 3, keeping row and slot indexes
                // equal.
                case ChristmasOffer_SKU_coinpack4:
                    {
                        isInApp = true;
                        var coins = purchaseValueForCoinPack[3].coins * offerPercent / 100;
                        var gems = purchaseValueForCoinPack[3].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForCoinPack[3].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[3].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[3].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[3].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.christmasOffer_coinpack4;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                        break;
                    }
                // Same row 3, slot 3 and flag handling as the Christmas coinpack4 case.
                case ChineseOffer_SKU_coinpack4:
                    {
                        isInApp = true;
                        var coins = purchaseValueForCoinPack[3].coins * offerPercent / 100;
                        var gems = purchaseValueForCoinPack[3].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForCoinPack[3].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[3].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[3].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[3].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_coinPack4;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                        break;
                    }
                // Tier 5 offers read row 4 and start the animation from slot 4.
                case ChristmasOffer_SKU_coinpack5:
                    {
                        isInApp = true;
                        var coins = purchaseValueForCoinPack[4].coins * offerPercent / 100;
                        var gems = purchaseValueForCoinPack[4].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForCoinPack[4].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[4].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[4].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[4].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.christmasOffer_coinpack5;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                        break;
                    }
                // Mirrors the Christmas coinpack5 case apart from packRequested.
                case ChineseOffer_SKU_coinpack5:
                    {
                        isInApp = true;
                        var coins = purchaseValueForCoinPack[4].coins * offerPercent / 100;
                        var gems = purchaseValueForCoinPack[4].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForCoinPack[4].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[4].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[4].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[4].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_coinPack5;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                        break;
                    }
                // Reads row 6, not row 5. Row 5 of the coin table holds the amounts the two combo
                // cases grant. This switch has no Christmas coinpack6 case.
                case ChineseOffer_SKU_coinpack6:
                    {
                        isInApp = true;
                        var coins = purchaseValueForCoinPack[6].coins * offerPercent / 100;
                        var gems = purchaseValueForCoinPack[6].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForCoinPack[6].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForCoinPack[6].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[6].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[6].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_coinPack6;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, true, false);
                        break;
                    }
                // Reads row 2 of purchaseValueForGemPack, the same row the base gempack3 branch
                // uses, not row 0.
                case SKU_starter_gem_pack:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
                        Global.pcSourced = purchaseValueForGemPack[2].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[2].coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[2].gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.starter_gem_pack;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        // Decides pitch success from the static IsStarterPackTimerEnded flag,
                        // instead of from a popup's activeSelf as the later starter and offer
                        // cases do. While that flag is false, the purchase is reported as a
                        // successful pitch with offerID "double".
                        if (!PitchSystem.IsStarterPackTimerEnded)
                        {
                            Global.pitchResult = "Purchase Successful";
                            Global.offerID = "double";
                            // Sent while pitchResult and offerID hold the success values. Both are
                            // set back to "null" right after the animation call, so those values
                            // exist only for this send and for CoinLerpAnim.
                            AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                        }
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        break;
                    }
                // Gem offers use purchaseValueForGemPack and the false,true animation flags. Tier
                // 2 and tier 3 gem offers do not set IsPurchasedHigherThanStarterPack; tier 4 and
                // above do.
                case ChristmasOffer_SKU_gempack2:
                    {
                        isInApp = true;
                        // Both currencies of the gem row are scaled. A row with 0 coins still
                        // yields 0 bonus coins, since 0 multiplied by any percent and divided by
                        // 100 is 0.
                        var coins = purchaseValueForGemPack[1].coins * offerPercent / 100;
                        var gems = purchaseValueForGemPack[1].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForGemPack[1].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[1].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[1].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[1].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.christmasOffer_gempack2;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
                        break;
                    }
                // Reads gem row 2, the row the starter gem pack also uses, and adds the percentage
                // bonus to it.
                case ChristmasOffer_SKU_gempack3:
                    {
                        isInApp = true;
                        var coins = purchaseValueForGemPack[2].coins * offerPercent / 100;
                        var gems = purchaseValueForGemPack[2].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForGemPack[2].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[2].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[2].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[2].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.christmasOffer_gempack3;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                        break;
                    }
                // Tier 4 is the first gem-offer tier that raises the higher-than-starter flag.
                case ChristmasOffer_SKU_gempack4:
                    {
                        isInApp = true;
                        var coins = purchaseValueForGemPack[3].coins * offerPercent / 100;
                        var gems = purchaseValueForGemPack[3].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForGemPack[3].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[3].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[3].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[3].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.christmasOffer_gempack4;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                        break;
                    }
                // Tier 5 gem offer reads row 4 and slot 4.
                case ChristmasOffer_SKU_gempack5:
                    {
                        isInApp = true;
                        var coins = purchaseValueForGemPack[4].coins * offerPercent / 100;
                        var gems = purchaseValueForGemPack[4].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForGemPack[4].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[4].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[4].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[4].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.christmasOffer_gempack5;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
                        break;
                    }
                // The Chinese gem offers repeat the Christmas gem logic tier for tier, including
                // which tiers set the higher-than-starter flag.
                case ChineseOffer_SKU_gempack2:
                    {
                        isInApp = true;
                        var coins = purchaseValueForGemPack[1].coins * offerPercent / 100;
                        var gems = purchaseValueForGemPack[1].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForGemPack[1].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[1].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[1].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[1].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_gemPack2;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
                        break;
                    }
                case ChineseOffer_SKU_gempack3:
                    {
                        isInApp = true;
                        var coins = purchaseValueForGemPack[2].coins * offerPercent / 100;
                        var gems = purchaseValueForGemPack[2].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForGemPack[2].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[2].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[2].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[2].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_gemPack3;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                        break;
                    }
                // Like its Christmas counterpart, this is the first Chinese gem tier that raises
                // IsPurchasedHigherThanStarterPack.
                case ChineseOffer_SKU_gempack4:
                    {
                        isInApp = true;
                        var coins = purchaseValueForGemPack[3].coins * offerPercent / 100;
                        var gems = purchaseValueForGemPack[3].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForGemPack[3].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[3].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[3].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[3].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_gemPack4;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                        break;
                    }
                case ChineseOffer_SKU_gempack5:
                    {
                        isInApp = true;
                        var coins = purchaseValueForGemPack[4].coins * offerPercent / 100;
                        var gems = purchaseValueForGemPack[4].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForGemPack[4].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[4].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[4].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[4].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_gemPack5;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
                        break;
                    }
                // Reads gem row 6 and animates from slot 6, the same row and slot the base
                // gempack6 branch uses under case_none.
                case ChineseOffer_SKU_gempack6:
                    {
                        isInApp = true;
                        var coins = purchaseValueForGemPack[6].coins * offerPercent / 100;
                        var gems = purchaseValueForGemPack[6].gems * offerPercent / 100;
                        Global.gcSourced = (purchaseValueForGemPack[6].coins + coins).ToString();
                        Global.pcSourced = (purchaseValueForGemPack[6].gems + gems).ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[6].coins + coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[6].gems + gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.chineseOffer_gemPack6;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, false, true);
                        break;
                    }
                // Grants row 5 of the coin table for both currencies and animates from slot 4 with
                // both flags true.
                case SKU_combo_pack:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForCoinPack[5].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[5].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[5].coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[5].gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.combopack1;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        // PurchasedIAP_ID is only ever raised here, never lowered. A stored value
                        // of 3 becomes 12, while 39 from the Easter combo stays 39.
                        if (PitchSystem.PurchasedIAP_ID < 12)
                        {
                            PitchSystem.PurchasedIAP_ID = 12;
                        }
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, true);
                        break;
                    }
                // Grants exactly the same row 5 amounts as the regular combo. Only packRequested
                // and the PurchasedIAP_ID floor of 39 differ.
                case Easter_SKU_combo_pack:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForCoinPack[5].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[5].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[5].coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[5].gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.easterOffer_comboPack;
                        PitchSystem.IsPurchasedHigherThanStarterPack = true;
                        if (PitchSystem.PurchasedIAP_ID < 39)
                        {
                            PitchSystem.PurchasedIAP_ID = 39;
                        }
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, true);
                        break;
                    }
                // Reads coin row 7 but starts the animation from slot 2.
                case SKU_starter_coin_pack1:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForCoinPack[7].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[7].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[7].coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[7].gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.starter_coin_pack1;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        // PitchSystem.instance is checked first, so without an instance the pitch
                        // success block is skipped instead of throwing. With an instance, the
                        // pitch counts as successful only while its starterPack object is active.
                        if (PitchSystem.instance != null && PitchSystem.instance.starterPack.activeSelf)
                        {
                            Global.pitchResult = "Purchase Successful";
                            Global.offerID = "double";
                            AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                        }
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        break;
                    }
                // Both offer coin packs read rows 8 and 9 and animate from slots 3 and 4. Like the
                // starter packs, they set IsPurchasedStarterPack.
                case SKU_offer_coin_pack1:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForCoinPack[8].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[8].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[8].coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[8].gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.offer_coin_pack1;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        // Offer packs tie pitch success to offerPopup being active, not
                        // starterPack.
                        if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
                        {
                            Global.pitchResult = "Purchase Successful";
                            Global.offerID = "double";
                            AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                        }
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        break;
                    }
                // Offer coin pack2 follows the same pattern as pack1, using row 9 and slot 4.
                case SKU_offer_coin_pack2:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForCoinPack[9].coins.ToString();
                        Global.pcSourced = purchaseValueForCoinPack[9].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForCoinPack[9].coins;
                        Global.pcSourcedDouble = purchaseValueForCoinPack[9].gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.offer_coin_pack2;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
                        {
                            Global.pitchResult = "Purchase Successful";
                            Global.offerID = "double";
                            AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                        }
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        break;
                    }
                // The offer gem packs mirror the offer coin packs using the gem table. Rows 8 and
                // 9 map to slots 3 and 4 with the false,true flags.
                case SKU_offer_gem_pack1:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForGemPack[8].coins.ToString();
                        Global.pcSourced = purchaseValueForGemPack[8].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[8].coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[8].gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.offer_gem_pack1;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
                        {
                            Global.pitchResult = "Purchase Successful";
                            Global.offerID = "double";
                            AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                        }
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        break;
                    }
                case SKU_offer_gem_pack2:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForGemPack[9].coins.ToString();
                        Global.pcSourced = purchaseValueForGemPack[9].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[9].coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[9].gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.offer_gem_pack2;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
                        {
                            Global.pitchResult = "Purchase Successful";
                            Global.offerID = "double";
                            AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                        }
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        break;
                    }
                // Reads gem row 7 and animates from slot 2. Like starter coin pack1, its pitch
                // check uses the starterPack object.
                case SKU_starter_gem_pack1:
                    {
                        isInApp = true;
                        Global.gcSourced = purchaseValueForGemPack[7].coins.ToString();
                        Global.pcSourced = purchaseValueForGemPack[7].gems.ToString();
                        Global.gcSourcedDouble = purchaseValueForGemPack[7].coins;
                        Global.pcSourcedDouble = purchaseValueForGemPack[7].gems;
                        Global.noOfPurchasesDone++;
                        packRequested = PackRequested.starter_gem_pack1;
                        PitchSystem.IsPurchasedStarterPack = true;
                        Global.skuOfProduct = tapItemSKU;
                        if (PitchSystem.instance != null && PitchSystem.instance.starterPack.activeSelf)
                        {
                            Global.pitchResult = "Purchase Successful";
                            Global.offerID = "double";
                            AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                        }
                        CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        break;
                    }
            }

        // Clears the pitch context after whichever case ran, or when none ran. The transaction
        // events below therefore always see "null" for offerID and pitchResult.
        Global.offerID = "null";
        Global.pitchResult = "null";

        // Sent for any non-null tapItemSKU, including a SKU that matched nothing. For base packs
        // these events are sent before the chain below assigns gcSourced and the other grant
        // globals. For switch SKUs they are sent after.
        AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);
        AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.iap_dia_transaction_succesful);

        // Each base pack sets a PurchasedIAP_ID floor: 0 to 5 for coin packs 1 to 6, and 6 to 11
        // for gem packs 1 to 6. The combo packs use 12 and 39.
        if (tapItemSKU == SKU_coinpack1)
        {
            isInApp = true;
            Global.gcSourced = purchaseValueForCoinPack[0].coins.ToString();
            Global.pcSourced = purchaseValueForCoinPack[0].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForCoinPack[0].coins;
            Global.pcSourcedDouble = purchaseValueForCoinPack[0].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.coinpack1;
            Global.offerID = "null";
            Global.pitchResult = "null";
            // Raises only a negative stored ID to 0. Any existing higher ID is kept.
            if (PitchSystem.PurchasedIAP_ID < 0)
            {
                PitchSystem.PurchasedIAP_ID = 0;
            }
            // coinpack1 always animates from slot 0, whatever the IAP type.
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, true, false);
        }
        else if (tapItemSKU == SKU_coinpack2)
        {
            isInApp = true;
            Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
            Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForCoinPack[1].coins;
            Global.pcSourcedDouble = purchaseValueForCoinPack[1].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.coinpack2;
            // A stored ID of 0 becomes 1. An ID of 7 from an earlier gempack2 purchase stays 7.
            if (PitchSystem.PurchasedIAP_ID < 1)
            {
                PitchSystem.PurchasedIAP_ID = 1;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";

            // The animation slot depends on SwrveManager's iAP_Type. For coinpack2, case_none and
            // any unlisted type use slot 1, and group_a uses slot 0.
            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
            else if (SwrveManager.GetInstance().iAP_Type == IAP_type.group_a)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, true, false);
            else
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
        }
        else if (tapItemSKU == SKU_coinpack3)
        {
            isInApp = true;
            Global.gcSourced = purchaseValueForCoinPack[2].coins.ToString();
            Global.pcSourced = purchaseValueForCoinPack[2].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForCoinPack[2].coins;
            Global.pcSourcedDouble = purchaseValueForCoinPack[2].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.coinpack3;
            // From coinpack3 upward, the base coin packs set IsPurchasedHigherThanStarterPack.
            // coinpack1 and coinpack2 do not.
            PitchSystem.IsPurchasedHigherThanStarterPack = true;
            if (PitchSystem.PurchasedIAP_ID < 2)
            {
                PitchSystem.PurchasedIAP_ID = 2;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";
            // For coinpack3 the slots are 2, 1 and 0 for case_none, group_a and other types. Packs
            // 4 and 5 continue the same shift down by one and two slots.
            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
            else if(SwrveManager.GetInstance().iAP_Type==IAP_type.group_a)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
            else
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, true, false);
        }
        else if (tapItemSKU == SKU_coinpack4)
        {
            isInApp = true;
            Global.gcSourced = purchaseValueForCoinPack[3].coins.ToString();
            Global.pcSourced = purchaseValueForCoinPack[3].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForCoinPack[3].coins;
            Global.pcSourcedDouble = purchaseValueForCoinPack[3].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.coinpack4;
            PitchSystem.IsPurchasedHigherThanStarterPack = true;
            if (PitchSystem.PurchasedIAP_ID < 3)
            {
                PitchSystem.PurchasedIAP_ID = 3;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";
            // For coinpack4 the slots are 3, 2 and 1 for case_none, group_a and other types.
            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
            else if(SwrveManager.GetInstance().iAP_Type==IAP_type.group_a)
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
            else
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
        }
        else if (tapItemSKU == SKU_coinpack5)
        {
            isInApp = true;
            Global.gcSourced = purchaseValueForCoinPack[4].coins.ToString();
            Global.pcSourced = purchaseValueForCoinPack[4].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForCoinPack[4].coins;
            Global.pcSourcedDouble = purchaseValueForCoinPack[4].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.coinpack5;
            PitchSystem.IsPurchasedHigherThanStarterPack = true;
            if (PitchSystem.PurchasedIAP_ID < 4)
            {
                PitchSystem.PurchasedIAP_ID = 4;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";
            // For coinpack5 the slots are 4, 3 and 2 for case_none, group_a and other types.
            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
            else if (SwrveManager.GetInstance().iAP_Type == IAP_type.group_a)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
            else
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);

        }
        else if (tapItemSKU == SKU_coinpack6)
        {
            // Reads coin row 6, matching the holiday coinpack6 offer, and sets the sixth coin ID,
            // 5.
            isInApp = true;
            Global.gcSourced = purchaseValueForCoinPack[6].coins.ToString();
            Global.pcSourced = purchaseValueForCoinPack[6].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForCoinPack[6].coins;
            Global.pcSourcedDouble = purchaseValueForCoinPack[6].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.coinpack6;
            PitchSystem.IsPurchasedHigherThanStarterPack = true;
            if (PitchSystem.PurchasedIAP_ID < 5)
            {
                PitchSystem.PurchasedIAP_ID = 5;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";
            // Uses slot 6 under case_none, but 4 and 3 for group_a and other types. No base pack
            // uses slot 5.
            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, true, false);
            else if(SwrveManager.GetInstance().iAP_Type==IAP_type.group_a)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
            else
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
        }
        else if (tapItemSKU == SKU_gempack1)
        {
            // Gem IDs start at 6. gempack1 always animates from slot 0, whatever the IAP type.
            isInApp = true;
            Global.gcSourced = purchaseValueForGemPack[0].coins.ToString();
            Global.pcSourced = purchaseValueForGemPack[0].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForGemPack[0].coins;
            Global.pcSourcedDouble = purchaseValueForGemPack[0].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.gempack1;
            if (PitchSystem.PurchasedIAP_ID < 6)
            {
                PitchSystem.PurchasedIAP_ID = 6;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, false, true);
        }
        else if (tapItemSKU == SKU_gempack2)
        {
            isInApp = true;
            Global.gcSourced = purchaseValueForGemPack[1].coins.ToString();
            Global.pcSourced = purchaseValueForGemPack[1].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForGemPack[1].coins;
            Global.pcSourcedDouble = purchaseValueForGemPack[1].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.gempack2;
            if (PitchSystem.PurchasedIAP_ID < 7)
            {
                PitchSystem.PurchasedIAP_ID = 7;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";
            // For gempack2 the slots are 1, 0 and 1 for case_none, group_a and other types, the
            // same pattern as coinpack2.
            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
            else if (SwrveManager.GetInstance().iAP_Type == IAP_type.group_a)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, false, true);
            else
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
        }
        else if (tapItemSKU == SKU_gempack3)
        {
            isInApp = true;
            Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
            Global.pcSourced = purchaseValueForGemPack[2].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForGemPack[2].coins;
            Global.pcSourcedDouble = purchaseValueForGemPack[2].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.gempack3;
            if (PitchSystem.PurchasedIAP_ID < 8)
            {
                PitchSystem.PurchasedIAP_ID = 8;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";

            // For gempack3 the slots are 2, 1 and 0, the same as coinpack3.
            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
            else if (SwrveManager.GetInstance().iAP_Type == IAP_type.group_a)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
            else
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, false, true);
        }
        else if (tapItemSKU == SKU_gempack4)
        {
            isInApp = true;
            Global.gcSourced = purchaseValueForGemPack[3].coins.ToString();
            Global.pcSourced = purchaseValueForGemPack[3].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForGemPack[3].coins;
            Global.pcSourcedDouble = purchaseValueForGemPack[3].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.gempack4;
            // gempack4 is the first base gem pack that sets IsPurchasedHigherThanStarterPack.
            PitchSystem.IsPurchasedHigherThanStarterPack = true;
            if (PitchSystem.PurchasedIAP_ID < 9)
            {
                PitchSystem.PurchasedIAP_ID = 9;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";

            // For gempack4 the slots are 3, 2 and 1 for case_none, group_a and other types.
            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
            CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
            else if (SwrveManager.GetInstance().iAP_Type == IAP_type.group_a)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
            else
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);

        }
        else if (tapItemSKU == SKU_gempack5)
        {
            isInApp = true;
            Global.gcSourced = purchaseValueForGemPack[4].coins.ToString();
            Global.pcSourced = purchaseValueForGemPack[4].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForGemPack[4].coins;
            Global.pcSourcedDouble = purchaseValueForGemPack[4].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.gempack5;
            PitchSystem.IsPurchasedHigherThanStarterPack = true;
            if (PitchSystem.PurchasedIAP_ID < 10)
            {
                PitchSystem.PurchasedIAP_ID = 10;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";

            // For gempack5 the slots are 4, 3 and 2, in the same order.
            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
            else if (SwrveManager.GetInstance().iAP_Type == IAP_type.group_a)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
            else
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
        }
        else if (tapItemSKU == SKU_gempack6)
        {
            // Reads gem row 6 and sets ID 11, the highest base-pack ID.
            isInApp = true;
            Global.gcSourced = purchaseValueForGemPack[6].coins.ToString();
            Global.pcSourced = purchaseValueForGemPack[6].gems.ToString();
            Global.gcSourcedDouble = purchaseValueForGemPack[6].coins;
            Global.pcSourcedDouble = purchaseValueForGemPack[6].gems;
            Global.noOfPurchasesDone++;
            packRequested = PackRequested.gempack6;
            PitchSystem.IsPurchasedHigherThanStarterPack = true;
            if (PitchSystem.PurchasedIAP_ID < 11)
            {
                PitchSystem.PurchasedIAP_ID = 11;
            }
            Global.offerID = "null";
            Global.pitchResult = "null";

            if(SwrveManager.GetInstance().iAP_Type==IAP_type.case_none)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, false, true);
            else if (SwrveManager.GetInstance().iAP_Type == IAP_type.group_a)
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
            else
                CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
        }

        // Writes the same values as at the start of the method. tapItemSKU has not changed in
        // between, so this reassigns both fields after the animation and analytics calls have run.
        Global.sourceType = "IAP Purchase";
        Global.sourceName = "SKU_" + tapItemSKU;

        // Verification runs only when Global.IAPPrice holds text other than the literal "null". An
        // empty or "null" price skips the verification call and both initiated events.
        if ((!string.IsNullOrEmpty(Global.IAPPrice) && (!Global.IAPPrice.Equals("null"))))
        {
            // Any exception inside is logged and swallowed, so the segmentation and closing steps
            // still run. CurrencyToDouble runs first, so an exception from it also skips the
            // verification call and its two events.
            try
            {
                double priceDouble = CurrencyToDouble(Global.IAPPrice);
                Dictionary<string, string> eventParams = new Dictionary<string, string>();
                eventParams.Add("Sku", purchasedSKU);
                eventParams.Add("OrderID", transaction_id);
                // Passes purchasedSKU, purchaseToken and payLoad to AdjustPurchase for Android
                // verification. These are fields of this class, not the sku argument. The outcome
                // arrives later through VerificationInfoDelegate.
                AdjustPurchase.VerifyPurchaseAndroid(purchasedSKU, purchaseToken, payLoad, VerificationInfoDelegate, "AdjustPurchase");
                // Sent right after the verification call returns, not after verification
                // completes, so they mark only the start of the check.
                AnalyticsManager.instance.SendAnalyticsEvent(
            AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);
                AnalyticsManager.instance.SendAnalyticsEvent(
            AnalyticsManager.AnalyticsEventName.iap_dia_double_verification_initiated);
            }
            catch (Exception e)
            {
                Debug.LogError("Verify:: Double Verify Start3::" + e.Message);
            }
        }

        // Compares the total after this call's increment. Exactly 1, 2 or 5 fires the spender,
        // repeat-spender or big-spender event; totals of 3, 4, or 6 and above fire nothing.
        switch (Global.noOfPurchasesDone)
        {
            case 1:
                // Slot 15 of seg_container makes the spender event one-time, and
                // seg_temp_container slot 15 is set alongside it. If the slot is already true,
                // nothing is sent.
                if (!Global.seg_container[15])
                {
                    Global.seg_container[15] = true;
                    Global.seg_temp_container[15] = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.Seg_playerType_spender);
                    // Each segment is reported both to AnalyticsManager and to TiltingPointSDK,
                    // which uses the enum member's name as the custom event name.
                    TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender.ToString(), null, true);
                }
                break;
            case 2:
                // Slot 16 guards the repeat-spender event in the same way, so a second call that
                // leaves the total at 2 does not resend it.
                if (!Global.seg_container[16])
                {
                    Global.seg_container[16] = true;
                    Global.seg_temp_container[16] = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender);
                    TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender.ToString(), null, true);
                }
                break;
            case 5:
                // Slot 17 guards the big-spender event, which is reached only when the total is
                // exactly 5.
                if (!Global.seg_container[17])
                {
                    Global.seg_container[17] = true;
                    Global.seg_temp_container[17] = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(
                AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender);
                    TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender.ToString(), null, true);
                }
                break;
        }
        }

        // From here on, the steps run for every call, including when tapItemSKU was null. The
        // loading screen is hidden here a second time.
        thanksGivingEvent.loadingScreen.SetActive(false);
        // Cleared once the purchase has been handled, whether or not a pack matched.
        isOperationTimerStart = false;
        // The success sound plays even when the SKU matched no pack.
        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
        // Refreshes the treasury display after the grant globals and the animation have been set
        // up.
        MainMenuState.instance.UpdateTreasury();
        // Set to empty rather than null. A following call with a null sku therefore enters the SKU
        // block with "", matches no branch, still sends the transaction events, and re-checks
        // segmentation on the unchanged total, where the seg_container flags block repeats.
        tapItemSKU = string.Empty;
        // Stores the session's server time as text through ToString, as the last purchase time
        // property.
        TopicsAndProperties.PropertiesManager.GetInstance().SetLastPurchaseTime(SessionHandler.instance.currentTimeFromServer.ToString());

    }
}
