/*
 * Drives in-app purchasing through Unity Purchasing. Server JSON supplies product ids and reward
 * values, and the class registers those products with the store. It then publishes localized
 * prices into static slots that the shop UI reads, and routes each completed purchase to the UI
 * component that grants it. Start subscribes to the server handler's events, and the data event
 * fills the mutable SKU fields before it starts store initialization, so the builder sees the
 * final ids. When the store becomes ready, buy requests queued in other classes' static fields are
 * replayed, and every purchase outcome resets those queues.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using SimpleJSON;
using Playblazer;
using TopicsAndProperties;

namespace CompleteProject
{
    /// <summary>
    /// Passed to UnityPurchasing.Initialize as the IStoreListener, so the store calls
    /// OnInitialized, OnInitializeFailed, ProcessPurchase and OnPurchaseFailed on this object. Most
    /// of the state it reads and writes is static and shared with InAppPurchaseScript,
    /// MiniStoreScript, IAPMenuUIElements, OfferStack and PersistentStarterPackSystem, so the order
    /// of calls across those classes matters.
    /// </summary>
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        public static IStoreController m_StoreController;          // The Unity Purchasing system.
        /// <summary>
        /// Holds the same controller as m_StoreController; OnInitialized sets both at once, and
        /// only m_StoreController is checked by IsInitialized.
        /// </summary>
        public static IStoreController storeController;
        public static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

        /// <summary>
        /// Fixed product ids that do not change at runtime. Each one is registered in
        /// InitializePurchasing, most have a fixed index in InAppPurchaseScript.localizedPriceValue
        /// in SetLocalizedPrices, and each has its own branch in the ProcessPurchase dispatch
        /// chain.
        /// </summary>
        public const string SKU_combo_pack = "combo_packn";
        public const string SKU_starter_coin_pack = "starter_coin_packn";
        public const string SKU_starter_gem_pack = "starter_gem_packn";
        public const string SKU_starter_coin_pack1 = "starter_coin_pack1n";
        public const string SKU_starter_gem_pack1 = "starter_gem_pack1n";
        public const string SKU_offer_coin_pack1 = "offer_coin_pack1n";
        public const string SKU_offer_coin_pack2 = "offer_coin_pack2n";
        public const string SKU_offer_gem_pack1 = "offer_gem_pack1n";
        public const string SKU_offer_gem_pack2 = "offer_gem_pack2n";

        /// <summary>
        /// Mutable coin pack ids. These defaults hold only until GetDataForLocalisedStrings copies
        /// skuName values from iapCoinsData over them. The field's position decides which JSON
        /// index, price slot and dispatch branch it uses; the text of the default does not.
        /// </summary>
        public static string SKU_coinpack1 = "coin_pack5";
        public static string SKU_coinpack2 = "coin_pack1";
        public static string SKU_coinpack3 = "coin_pack2";
        public static string SKU_coinpack4 = "coin_pack3";
        public static string SKU_coinpack5 = "coin_pack4";
        public static string SKU_coinpack6 = "coin_pack6";

        /// <summary>
        /// Gem pack ids, replaced from iapGemsData in the same way. Like SKU_coinpack6,
        /// SKU_gempack6 is read from element 6 of its array.
        /// </summary>
        public static string SKU_gempack1 = "gem_pack1";
        public static string SKU_gempack2 = "gem_pack2";
        public static string SKU_gempack3 = "gem_pack3";
        public static string SKU_gempack4 = "gem_pack5";
        public static string SKU_gempack5 = "gem_pack4";
        public static string SKU_gempack6 = "gem_pack6";

        /// <summary>
        /// These offers are registered in InitializePurchasing and matched in ProcessPurchase, but
        /// SetLocalizedPrices gives them no localized price slot.
        /// </summary>
        public const string ChristmasOffer_SKU_coinpack2 = "coin_pack1_christmas_offer";
        public const string ChristmasOffer_SKU_coinpack3 = "coin_pack2_christmas_offer";
        public const string ChristmasOffer_SKU_coinpack4 = "coin_pack3_christmas_offer";
        public const string ChristmasOffer_SKU_coinpack5 = "coin_pack4_christmas_offer";

        public const string ChristmasOffer_SKU_gempack2 = "gem_pack2_christmas_offer";
        public const string ChristmasOffer_SKU_gempack3 = "gem_pack3_christmas_offer";
        public const string ChristmasOffer_SKU_gempack4 = "gem_pack5_christmas_offer";
        public const string ChristmasOffer_SKU_gempack5 = "gem_pack4_christmas_offer";

        /// <summary>
        /// Registered and dispatched like the other offers. The coin entries in this group also get
        /// their own localized price slots, indexes 20 to 24 in declaration order.
        /// </summary>
        public const string ChineseOffer_SKU_coinpack2 = "coin_pack1_cny_offern";
        public const string ChineseOffer_SKU_coinpack3 = "coin_pack2_easter_offern";
        public const string ChineseOffer_SKU_coinpack4 = "coin_pack3_easter_offern";
        public const string ChineseOffer_SKU_coinpack5 = "coin_pack4_easter_offern";
        public const string ChineseOffer_SKU_coinpack6 = "coin_pack6_easter_offern";

        /// <summary>
        /// These gem offers are registered with the builder and have dispatch branches, but they
        /// get no localized price slot.
        /// </summary>
        public const string ChineseOffer_SKU_gempack2 = "gem_pack2_cny_offern";
        public const string ChineseOffer_SKU_gempack3 = "gem_pack3_easter_offern";
        public const string ChineseOffer_SKU_gempack4 = "gem_pack5_easter_offern";
        public const string ChineseOffer_SKU_gempack5 = "gem_pack4_easter_offern";
        public const string ChineseOffer_SKU_gempack6 = "gem_pack6_easter_offern";

        public const string Easter_SKU_combo_pack = "combo_pack_easter_offern";

        /// <summary>
        /// Combo offers in these groups are sent to iAPMenuUIElements.PurchaseSuccess with their id
        /// and receipt. Their prices fill the static offer price arrays in IAPMenuUIElements at
        /// indexes 0 to 2, in the order declared within each group.
        /// </summary>
        public const string NPU_Starter_Offer = "combo_pack_npu_starter_offern";
        public const string NPU_FortNightly_Offer = "combo_pack_npu_fortnightly_offern";
        public const string NPU_Monthly_Offer = "combo_pack_npu_monthly_offern";

        public const string PU_FortNightly_Offer1 = "combo_pack_pu_fortnightly_offer1n";
        public const string PU_FortNightly_Offer2 = "combo_pack_pu_fortnightly_offer2n";
        public const string PU_FortNightly_Offer3 = "combo_pack_pu_fortnightly_offer3n";

        public const string PU_Monthly_Offer1 = "combo_pack_pu_monthly_offer1n";
        public const string PU_Monthly_Offer2 = "combo_pack_pu_monthly_offer2n";
        public const string PU_Monthly_Offer3 = "combo_pack_pu_monthly_offer3n";

        /// <summary>
        /// These are added to the builder, but no ProcessPurchase branch names them. A purchase of
        /// one of them therefore falls through to the offer stack lists at the end of the dispatch
        /// chain.
        /// </summary>
        public const string Coin_pack2_npu_anniversary_offer = "coin_pack2_npu_anniversary_offern";
        public const string Coin_pack3_npu_anniversary_offer = "coin_pack3_npu_anniversary_offenr";
        public const string Coin_pack4_pu_anniversary_offer = "coin_pack4_pu_anniversary_noffer";
        public const string Coin_pack6_pu_anniversary_offer = "coin_pack6_pu_anniversary_onffer";
        public const string Gem_pack3_npu_anniversary_offer = "gem_pack3_npu_anniversary_ofnfer";
        public const string Gem_pack4_pu_anniversary_offer = "gem_pack4_pu_anniversary_offenr";
        public const string Gem_pack5_npu_anniversary_offer = "gem_pack5_npu_anniversary_ofnfer";
        public const string Gem_pack6_pu_anniversary_offer = "gem_pack6_pu_anniversary_offenr";
        public const string Combo_pack_pu_anniversary_offer = "combo_pack_pu_anniversary_offner";

        public const string coin_pack2_npu_picnic_offer = "coin_pack2_npu_picnic_offner";
        public const string coin_pack3_npu_picnic_offer = "coin_pack3_npu_picnic_ofnfer";
        public const string coin_pack4_pu_picnic_offer = "coin_pack4_pu_picnic_ofnfer";
        public const string coin_pack6_pu_picnic_offer = "coin_pack6_pu_picnic_offner";
        public const string gem_pack3_npu_picnic_offer = "gem_pack3_npu_picnic_ofnfer";
        public const string gem_pack4_pu_picnic_offer = "gem_pack4_pu_picnic_offner";
        public const string gem_pack5_npu_picnic_offer = "gem_pack5_npu_picnic_ofnfer";
        public const string gem_pack6_pu_picnic_offer = "gem_pack6_pu_picnic_offner";
        public const string combo_pack_pu_picnic_offer = "combo_pack_pu_picnic_offner";

        /// <summary>
        /// Mini store ids, replaced from the first two iapMSData entries. ProcessPurchase does not
        /// read these fields; it matches mini store purchases against the stored server JSON
        /// directly.
        /// </summary>
        public static string Mini_Store_1 = "combo_pack_cms_5";
        public static string Mini_Store_2 = "combo_pack_cms_10";

        /// <summary>
        /// Set by the first Start to run. A later Purchaser leaves it pointing at the first one.
        /// </summary>
        public static Purchaser instance;
        /// <summary>
        /// Replaced by each OnPurchaseComplete call with the product reported by the server
        /// handler.
        /// </summary>
        private PurchasedProduct Product = new PurchasedProduct();
        /// <summary>
        /// Created anew by each InitializePurchasing call that gets past its guard, then handed to
        /// UnityPurchasing.Initialize.
        /// </summary>
        ConfigurationBuilder builder;

        /// <summary>
        /// Removes the two handlers that Start added, so a disabled or destroyed purchaser no
        /// longer receives server data or purchase results. Unity calls Start only once per
        /// component, so enabling the component again does not add the handlers back.
        /// </summary>
        void OnDisable()
        {
            ServerIAPHandler.Instance.GetData -= GetDataForLocalisedStrings;
            ServerIAPHandler.Instance.PurchaseComplete -= OnPurchaseComplete;
        }

        /// <summary>
        /// Persists purchase history as JSON in PlayerPrefs under "iap_data", and a missing or
        /// empty entry yields a fresh empty IapData. Each read builds a new object, so any change
        /// to it is lost unless it is assigned back through the setter, as ProcessPurchase does.
        /// </summary>
        public static IapData IapData
        {
            get
            {
                string json = PlayerPrefs.GetString("iap_data", string.Empty);
                if (string.IsNullOrEmpty(json))
                {
                    return new IapData();
                }
                return JsonUtility.FromJson<IapData>(json);
            }
            set
            {
                // The whole object is serialized and replaces the previous stored text; no merge
                // takes place.
                string json = JsonUtility.ToJson(value);
                PlayerPrefs.SetString("iap_data", json);
            }
        }

        /// <summary>
        /// Hooks into ServerIAPHandler, so that singleton must already exist when Start runs.
        /// GetData drives product setup, and PurchaseComplete feeds the same ProcessPurchase path
        /// the store uses.
        /// </summary>
        void Start()
        {
            if (instance == null)
            {
                instance = this;
            }

            ServerIAPHandler.Instance.GetData += GetDataForLocalisedStrings;
            ServerIAPHandler.Instance.PurchaseComplete += OnPurchaseComplete;
        }


        /// <summary>
        /// Handles purchases reported by the server handler rather than by the store. It keeps the
        /// reported product, then runs the shared ProcessPurchase flow; the result returned by
        /// ProcessPurchase is not used here.
        /// </summary>
        void OnPurchaseComplete(JSONNode node, PurchaseEventArgs args, PurchasedProduct product)
        {
            Product = product;
            ProcessPurchase(args);
        }


        /// <summary>
        /// Applies server JSON to purchasing state and UI, and returns without changes when
        /// iapMSData is absent. It overwrites the SKU fields here and in InAppPurchaseScript,
        /// rebuilds the reward arrays, fills shop and mini store text and sprites, and only then
        /// starts store initialization. That order lets the builder register the server's ids. The
        /// fixed index reads expect at least two mini store entries and seven entries in each pack
        /// array.
        /// </summary>
        void GetDataForLocalisedStrings(JSONNode node, List<Sprite> sprites)
        {
            if (node["iapMSData"] == null)
            {
                return;
            }

            // Elements 0 and 1 are the first and second mini store items. ProcessPurchase reads
            // the same two indexes for its mini store branches.
            Mini_Store_1 = node["iapMSData"][0]["skuName"].Value;
            Mini_Store_2 = node["iapMSData"][1]["skuName"].Value;

            SKU_coinpack1 = node["iapCoinsData"][0]["skuName"].Value;
            SKU_coinpack2 = node["iapCoinsData"][1]["skuName"].Value;
            SKU_coinpack3 = node["iapCoinsData"][2]["skuName"].Value;
            SKU_coinpack4 = node["iapCoinsData"][3]["skuName"].Value;
            SKU_coinpack5 = node["iapCoinsData"][4]["skuName"].Value;
            // Pack 6 reads element 6, so element 5 supplies no SKU field here. Element 5 still
            // gets a reward entry in the loop below.
            SKU_coinpack6 = node["iapCoinsData"][6]["skuName"].Value;

            SKU_gempack1 = node["iapGemsData"][0]["skuName"].Value;
            SKU_gempack2 = node["iapGemsData"][1]["skuName"].Value;
            SKU_gempack3 = node["iapGemsData"][2]["skuName"].Value;
            SKU_gempack4 = node["iapGemsData"][3]["skuName"].Value;
            SKU_gempack5 = node["iapGemsData"][4]["skuName"].Value;
            SKU_gempack6 = node["iapGemsData"][6]["skuName"].Value;

            // InAppPurchaseScript
            InAppPurchaseScript.SKU_coinpack1 = node["iapCoinsData"][0]["skuName"].Value;
            // The same ids are mirrored into InAppPurchaseScript's own static fields, so both
            // classes agree on which product is which pack.
            InAppPurchaseScript.SKU_coinpack2 = node["iapCoinsData"][1]["skuName"].Value;
            InAppPurchaseScript.SKU_coinpack3 = node["iapCoinsData"][2]["skuName"].Value;
            InAppPurchaseScript.SKU_coinpack4 = node["iapCoinsData"][3]["skuName"].Value;
            InAppPurchaseScript.SKU_coinpack5 = node["iapCoinsData"][4]["skuName"].Value;
            InAppPurchaseScript.SKU_coinpack6 = node["iapCoinsData"][6]["skuName"].Value;

            InAppPurchaseScript.SKU_gempack1 = node["iapGemsData"][0]["skuName"].Value;
            InAppPurchaseScript.SKU_gempack2 = node["iapGemsData"][1]["skuName"].Value;
            InAppPurchaseScript.SKU_gempack3 = node["iapGemsData"][2]["skuName"].Value;
            InAppPurchaseScript.SKU_gempack4 = node["iapGemsData"][3]["skuName"].Value;
            InAppPurchaseScript.SKU_gempack5 = node["iapGemsData"][4]["skuName"].Value;
            InAppPurchaseScript.SKU_gempack6 = node["iapGemsData"][6]["skuName"].Value;

            // Both arrays are replaced rather than resized, so values from an earlier call are
            // dropped. Their lengths follow the current JSON counts.
            InAppPurchaseScript.purchaseValueForCoinPack = new PurchaseValue[node["iapCoinsData"].AsArray.Count];
            InAppPurchaseScript.purchaseValueForGemPack = new PurchaseValue[node["iapGemsData"].AsArray.Count];

            // Each iapSlotTextData entry fills one extra-slot row, so elementExtraSlot needs at
            // least as many rows as there are entries. When the shop script instance is absent,
            // nothing is written, although the loop still runs.
            for (int i = 0; i < node["iapSlotTextData"].AsArray.Count; i++)
            {
                if (InAppPurchaseScript.instance)
                {
                    //IAP
                    InAppPurchaseScript.instance.iAPMenuUIElements.elementExtraSlot[i].title.text = node["iapSlotTextData"][i]["Title"].Value;
                    InAppPurchaseScript.instance.iAPMenuUIElements.elementExtraSlot[i].subTitle.text = node["iapSlotTextData"][i]["SubTitle"].Value;
                    InAppPurchaseScript.instance.iAPMenuUIElements.elementExtraSlot[i].buttonText.text = node["iapSlotTextData"][i]["ButtonText"].Value;
                }
            }

            // Mini store texts come from the first miniStoreTitle entry, and the two labels use
            // the titleKey values of the two iapMSData entries.
            if (MiniStoreScript.instance)
            {
                //Mini Store
                MiniStoreScript.instance.titleText.text = node["miniStoreTitle"][0]["Title"].Value;
                MiniStoreScript.instance.subTitleText.text = node["miniStoreTitle"][0]["Description"].Value;
                MiniStoreScript.instance.infoText.text = node["miniStoreTitle"][0]["OfferInfo"].Value;
                MiniStoreScript.instance.lableOneText.text = node["iapMSData"][0]["titleKey"].Value;
                MiniStoreScript.instance.lableTwoText.text = node["iapMSData"][1]["titleKey"].Value;

            }

            // The same body runs twice: pass 0 reads iapCoinsData and pass 1 reads iapGemsData.
            for (int j = 0; j < 2; j++)
            {
                string jsonName = "iapCoinsData";

                switch (j)
                {
                    case 0:
                        jsonName = "iapCoinsData";
                        break;
                    case 1:
                        jsonName = "iapGemsData";
                        break;
                }

                // The loop bound is the current section's count, which matches the length of the
                // array allocated for that section above.
                for (int i = 0; i < node[jsonName].AsArray.Count; i++)
                {
                    // The coin pass also creates the gem array entry at the same index, and the
                    // gem pass later writes into it. The gem pass therefore depends on the coin
                    // pass having run first and having reached every gem index.
                    if (j == 0)
                    {
                        InAppPurchaseScript.purchaseValueForCoinPack[i] = new PurchaseValue();
                        InAppPurchaseScript.purchaseValueForGemPack[i] = new PurchaseValue();

                        // The reward is base times multiplier plus a flat bonus. For example,
                        // coinRewarded 100, offerMultipier 2 and offerCoinRewarded 50 give 100 × 2
                        // + 50 = 250 coins. A field that is not an integer makes int.Parse throw,
                        // which ends the method before store initialization.
                        InAppPurchaseScript.purchaseValueForCoinPack[i].coins = (int.Parse(node[jsonName][i]["coinRewarded"]) * int.Parse(node[jsonName][i]["offerMultipier"])) + (int.Parse(node[jsonName][i]["offerCoinRewarded"]));
                        if (i == 5)//coinpack6 has ability to pay coins from IAP and hence assigned this as well
                        {
                            InAppPurchaseScript.purchaseValueForGemPack[i].coins = (int.Parse(node[jsonName][i]["coinRewarded"]) * int.Parse(node[jsonName][i]["offerMultipier"])) + (int.Parse(node[jsonName][i]["offerCoinRewarded"]));
                        }
                        // Sprites are set only for the first seven entries. List.Find returns null
                        // when no sprite has the named image, which leaves that Image without a
                        // sprite.
                        if (i < 7)
                        {
                            if (InAppPurchaseScript.instance)
                            {
                                // The icon and background are looked up by name in the sprite list
                                // passed in with the data.
                                InAppPurchaseScript.instance.iAPMenuUIElements.coinElements[i].coinOrGemImage.sprite = sprites.Find(s => s.name == node[jsonName][i]["coinImageName"].Value);
                                InAppPurchaseScript.instance.iAPMenuUIElements.coinElements[i].bg.sprite = sprites.Find(s => s.name == node[jsonName][i]["bgImageName"].Value);
                            }
                        }
                    }
                    // The gem pass uses the same formula with gemRewarded and offerGemRewarded.
                    // For example, 10 × 3 + 5 = 35 gems.
                    if (j == 1)
                    {
                        InAppPurchaseScript.purchaseValueForGemPack[i].gems = (int.Parse(node[jsonName][i]["gemRewarded"]) * int.Parse(node[jsonName][i]["offerMultipier"])) + (int.Parse(node[jsonName][i]["offerGemRewarded"]));

                        if (i == 5)//gempack6 has the ability to pay coins from IAP and hence assigned this as well
                        {
                            InAppPurchaseScript.purchaseValueForCoinPack[i].gems = (int.Parse(node[jsonName][i]["gemRewarded"]) * int.Parse(node[jsonName][i]["offerMultipier"])) + (int.Parse(node[jsonName][i]["offerGemRewarded"]));
                        }

                        if (i < 7)
                        {
                            if (InAppPurchaseScript.instance)
                            {
                                InAppPurchaseScript.instance.iAPMenuUIElements.gemElements[i].coinOrGemImage.sprite = sprites.Find(s => s.name == node[jsonName][i]["gemImageName"].Value);
                                InAppPurchaseScript.instance.iAPMenuUIElements.gemElements[i].bg.sprite = sprites.Find(s => s.name == node[jsonName][i]["bgImageName"].Value);
                            }
                        }
                    }
                }
            }
            // This runs after both passes, so the cascade data and the currency values see the
            // newly built arrays.
            if (InAppPurchaseScript.instance)
            {
                // The cascade UI receives the raw node and the sprite list and reads what it needs
                // itself.
                InAppPurchaseScript.instance.iAPMenuUIElements.SetCascadeData(node, sprites);
                InAppPurchaseScript.instance.SetGameCurrencyValues();
            }

            // Initialization is started only when no controller exists yet. InitializePurchasing
            // also guards against a call that is still in progress.
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }
        }


        /// <summary>
        /// Starts asynchronous store setup, at most one attempt at a time. It returns early when
        /// already initialized or while an earlier attempt is waiting. The in-progress flag is
        /// cleared only by OnInitializeFailed and OnPurchaseFailed; after success, IsInitialized
        /// keeps further calls out. InAppPurchaseScript.instance must exist, because the public key
        /// is read from it.
        /// </summary>
        public void InitializePurchasing()
        {

            if (IsInitialized() || isInitialising)
            {
                return;
            }

            isInitialising = true;

            // StandardPurchasingModule selects the store for the platform the game is running on.
            builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Unity Purchasing uses this key for Google Play receipts. It is read from the shop
            // script, so that script must exist before this call.
            builder.Configure<IGooglePlayConfiguration>().SetPublicKey(InAppPurchaseScript.instance.publicKey);

            // Every product is consumable, so each can be bought again. The coin and gem ids
            // registered are whatever GetDataForLocalisedStrings last wrote.
            builder.AddProduct(SKU_coinpack1, ProductType.Consumable);
            builder.AddProduct(SKU_coinpack2, ProductType.Consumable);
            builder.AddProduct(SKU_coinpack3, ProductType.Consumable);
            builder.AddProduct(SKU_coinpack4, ProductType.Consumable);
            builder.AddProduct(SKU_coinpack5, ProductType.Consumable);
            builder.AddProduct(SKU_coinpack6, ProductType.Consumable);

            builder.AddProduct(SKU_gempack1, ProductType.Consumable);
            builder.AddProduct(SKU_gempack2, ProductType.Consumable);
            builder.AddProduct(SKU_gempack3, ProductType.Consumable);
            builder.AddProduct(SKU_gempack4, ProductType.Consumable);
            builder.AddProduct(SKU_gempack5, ProductType.Consumable);
            builder.AddProduct(SKU_gempack6, ProductType.Consumable);

            builder.AddProduct(SKU_combo_pack, ProductType.Consumable);
            builder.AddProduct(SKU_starter_coin_pack, ProductType.Consumable);
            builder.AddProduct(SKU_starter_gem_pack, ProductType.Consumable);
            builder.AddProduct(SKU_starter_coin_pack1, ProductType.Consumable);
            builder.AddProduct(SKU_starter_gem_pack1, ProductType.Consumable);
            builder.AddProduct(SKU_offer_coin_pack1, ProductType.Consumable);
            builder.AddProduct(SKU_offer_coin_pack2, ProductType.Consumable);
            builder.AddProduct(SKU_offer_gem_pack1, ProductType.Consumable);
            builder.AddProduct(SKU_offer_gem_pack2, ProductType.Consumable);

            builder.AddProduct(ChristmasOffer_SKU_coinpack2, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_coinpack3, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_coinpack4, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_coinpack5, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_gempack2, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_gempack3, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_gempack4, ProductType.Consumable);
            builder.AddProduct(ChristmasOffer_SKU_gempack5, ProductType.Consumable);

            builder.AddProduct(ChineseOffer_SKU_coinpack2, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_coinpack3, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_coinpack4, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_coinpack5, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_coinpack6, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack2, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack3, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack4, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack5, ProductType.Consumable);
            builder.AddProduct(ChineseOffer_SKU_gempack6, ProductType.Consumable);

            builder.AddProduct(Easter_SKU_combo_pack, ProductType.Consumable);

            builder.AddProduct(NPU_Starter_Offer, ProductType.Consumable);
            builder.AddProduct(NPU_FortNightly_Offer, ProductType.Consumable);
            builder.AddProduct(NPU_Monthly_Offer, ProductType.Consumable);
            builder.AddProduct(PU_FortNightly_Offer1, ProductType.Consumable);
            builder.AddProduct(PU_FortNightly_Offer2, ProductType.Consumable);
            builder.AddProduct(PU_FortNightly_Offer3, ProductType.Consumable);
            builder.AddProduct(PU_Monthly_Offer1, ProductType.Consumable);
            builder.AddProduct(PU_Monthly_Offer2, ProductType.Consumable);
            builder.AddProduct(PU_Monthly_Offer3, ProductType.Consumable);

            builder.AddProduct(Gem_pack3_npu_anniversary_offer, ProductType.Consumable);
            builder.AddProduct(Gem_pack4_pu_anniversary_offer, ProductType.Consumable);
            builder.AddProduct(Gem_pack5_npu_anniversary_offer, ProductType.Consumable);
            builder.AddProduct(Gem_pack6_pu_anniversary_offer, ProductType.Consumable);
            builder.AddProduct(Coin_pack2_npu_anniversary_offer, ProductType.Consumable);
            builder.AddProduct(Coin_pack3_npu_anniversary_offer, ProductType.Consumable);
            builder.AddProduct(Coin_pack4_pu_anniversary_offer, ProductType.Consumable);
            builder.AddProduct(Coin_pack6_pu_anniversary_offer, ProductType.Consumable);
            builder.AddProduct(Combo_pack_pu_anniversary_offer, ProductType.Consumable);

            // These literal ids have no field and no dispatch branch. Their purchases reach the
            // offer stack lists at the end of ProcessPurchase.
            builder.AddProduct("starter_v3_coin_pack1", ProductType.Consumable);
            builder.AddProduct("starter_v3_coin_pack2", ProductType.Consumable);
            builder.AddProduct("starter_v3_coin_pack3", ProductType.Consumable);
            builder.AddProduct("starter_v3_combo_pack_10", ProductType.Consumable);
            builder.AddProduct("starter_v3_combo_pack_100", ProductType.Consumable);
            builder.AddProduct("starter_v3_combo_pack_20", ProductType.Consumable);
            builder.AddProduct("starter_v3_combo_pack_5", ProductType.Consumable);
            builder.AddProduct("starter_v3_gem_pack2", ProductType.Consumable);
            builder.AddProduct("starter_v3_gem_pack3", ProductType.Consumable);
            builder.AddProduct("starter_v3_gem_pack5", ProductType.Consumable);

            // Adds every SKU that the server handler extracts from these four sections of the full
            // control JSON. Ids already added above may appear again in this list.
            string[] skusFromPortal = ServerIAPHandler.Instance.GetSKUs(JSON.Parse(ServerIAPHandler.serverControlFullJSON), new string[] { "iapMSData", "iapCoinsData", "iapGemsData", "offerData" });

            for (int i = 0; i < skusFromPortal.Length; i++)
            {
                builder.AddProduct(skusFromPortal[i], ProductType.Consumable);
            }

            // This call returns at once; the store later calls OnInitialized or OnInitializeFailed
            // on this object.
            UnityPurchasing.Initialize(this, builder);
        }


        /// <summary>
        /// Both references are required. OnInitialized sets them together, so they become non-null
        /// at the same moment.
        /// </summary>
        public static bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        //Localise Prices
        public void SetLocalizedPrices()
        {
            // Does nothing until the store is ready. It first flags a pending transaction, then
            // copies each known product's localized price string into slots the shop UI reads.
            // Coin packs use 0–4 and 6, gem packs 7–11 and 13, the combo pack 5 and 12, starter
            // and offer packs 14–19, and further offers 20–25. Three offer arrays in
            // IAPMenuUIElements are filled as well.
            if (IsInitialized())
            {
                ProductCollection mProducts = m_StoreController.products;

                if (mProducts == null)
                {
                    return;
                }

                // A product counts as pending when its receipt is not the text "Null" and it has a
                // transaction id; the loop stops at the first such product. This method only ever
                // sets the flag true and never clears it.
                for (int i = 0; i < mProducts.all.Length; i++)
                {
                    if (mProducts.all[i].receipt != "Null" && !String.IsNullOrEmpty(mProducts.all[i].transactionID))
                    {
                        InAppPurchaseScript.isTransactionPending = true;
                        break;
                    }
                }

                // Each check passes when the product found by store-specific id has that same id
                // as its definition id. This holds for products added with a single id for all
                // stores, as the builder calls above do.
                if (mProducts.WithStoreSpecificID(SKU_coinpack1).definition.id == SKU_coinpack1)
                {
                    InAppPurchaseScript.localizedPriceValue[0] = mProducts.WithStoreSpecificID(SKU_coinpack1).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_coinpack2).definition.id == SKU_coinpack2)
                {
                    InAppPurchaseScript.localizedPriceValue[1] = mProducts.WithStoreSpecificID(SKU_coinpack2).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_coinpack3).definition.id == SKU_coinpack3)
                {
                    InAppPurchaseScript.localizedPriceValue[2] = mProducts.WithStoreSpecificID(SKU_coinpack3).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_coinpack4).definition.id == SKU_coinpack4)
                {
                    InAppPurchaseScript.localizedPriceValue[3] = mProducts.WithStoreSpecificID(SKU_coinpack4).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_coinpack5).definition.id == SKU_coinpack5)
                {
                    InAppPurchaseScript.localizedPriceValue[4] = mProducts.WithStoreSpecificID(SKU_coinpack5).metadata.localizedPriceString;
                }

                // Slot 5 is kept for the combo pack price set below, so coin pack 6 lands at index
                // 6.
                if (mProducts.WithStoreSpecificID(SKU_coinpack6).definition.id == SKU_coinpack6)
                {
                    InAppPurchaseScript.localizedPriceValue[6] = mProducts.WithStoreSpecificID(SKU_coinpack6).metadata.localizedPriceString;
                }


                //Gems
                if (mProducts.WithStoreSpecificID(SKU_gempack1).definition.id == SKU_gempack1)
                {
                    InAppPurchaseScript.localizedPriceValue[7] = mProducts.WithStoreSpecificID(SKU_gempack1).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_gempack2).definition.id == SKU_gempack2)
                {
                    InAppPurchaseScript.localizedPriceValue[8] = mProducts.WithStoreSpecificID(SKU_gempack2).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_gempack3).definition.id == SKU_gempack3)
                {
                    InAppPurchaseScript.localizedPriceValue[9] = mProducts.WithStoreSpecificID(SKU_gempack3).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_gempack4).definition.id == SKU_gempack4)
                {
                    InAppPurchaseScript.localizedPriceValue[10] = mProducts.WithStoreSpecificID(SKU_gempack4).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_gempack5).definition.id == SKU_gempack5)
                {
                    InAppPurchaseScript.localizedPriceValue[11] = mProducts.WithStoreSpecificID(SKU_gempack5).metadata.localizedPriceString;
                }

                // Slot 12 is the combo pack's second copy, so gem pack 6 goes to index 13.
                if (mProducts.WithStoreSpecificID(SKU_gempack6).definition.id == SKU_gempack6)
                {
                    InAppPurchaseScript.localizedPriceValue[13] = mProducts.WithStoreSpecificID(SKU_gempack6).metadata.localizedPriceString;
                }
                //Combo Pack
                if (mProducts.WithStoreSpecificID(SKU_combo_pack).definition.id == SKU_combo_pack)
                {
                    // The combo pack price is written to both slot 5 in the coin section and slot
                    // 12 in the gem section, so it appears in both lists.
                    InAppPurchaseScript.localizedPriceValue[5] = mProducts.WithStoreSpecificID(SKU_combo_pack).metadata.localizedPriceString;
                    InAppPurchaseScript.localizedPriceValue[12] = mProducts.WithStoreSpecificID(SKU_combo_pack).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_starter_coin_pack1).definition.id == SKU_starter_coin_pack1)
                {
                    InAppPurchaseScript.localizedPriceValue[14] = mProducts.WithStoreSpecificID(SKU_starter_coin_pack1).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_starter_gem_pack1).definition.id == SKU_starter_gem_pack1)
                {
                    InAppPurchaseScript.localizedPriceValue[15] = mProducts.WithStoreSpecificID(SKU_starter_gem_pack1).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_offer_coin_pack1).definition.id == SKU_offer_coin_pack1)
                {
                    InAppPurchaseScript.localizedPriceValue[16] = mProducts.WithStoreSpecificID(SKU_offer_coin_pack1).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_offer_coin_pack2).definition.id == SKU_offer_coin_pack2)
                {
                    InAppPurchaseScript.localizedPriceValue[17] = mProducts.WithStoreSpecificID(SKU_offer_coin_pack2).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_offer_gem_pack1).definition.id == SKU_offer_gem_pack1)
                {
                    InAppPurchaseScript.localizedPriceValue[18] = mProducts.WithStoreSpecificID(SKU_offer_gem_pack1).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(SKU_offer_gem_pack2).definition.id == SKU_offer_gem_pack2)
                {
                    InAppPurchaseScript.localizedPriceValue[19] = mProducts.WithStoreSpecificID(SKU_offer_gem_pack2).metadata.localizedPriceString;
                }

                if (mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack2).definition.id == ChineseOffer_SKU_coinpack2)
                {
                    InAppPurchaseScript.localizedPriceValue[20] = mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack2).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack3).definition.id == ChineseOffer_SKU_coinpack3)
                {
                    InAppPurchaseScript.localizedPriceValue[21] = mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack3).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack4).definition.id == ChineseOffer_SKU_coinpack4)
                {
                    InAppPurchaseScript.localizedPriceValue[22] = mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack4).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack5).definition.id == ChineseOffer_SKU_coinpack5)
                {
                    InAppPurchaseScript.localizedPriceValue[23] = mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack5).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack6).definition.id == ChineseOffer_SKU_coinpack6)
                {
                    InAppPurchaseScript.localizedPriceValue[24] = mProducts.WithStoreSpecificID(ChineseOffer_SKU_coinpack6).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(Easter_SKU_combo_pack).definition.id == Easter_SKU_combo_pack)
                {
                    InAppPurchaseScript.localizedPriceValue[25] = mProducts.WithStoreSpecificID(Easter_SKU_combo_pack).metadata.localizedPriceString;
                }
                // The NPU offers fill nonPayerOfferLocalizedPrices 0 to 2 in declaration order.
                if (mProducts.WithStoreSpecificID(NPU_Starter_Offer).definition.id == NPU_Starter_Offer)
                {
                    IAPMenuUIElements.nonPayerOfferLocalizedPrices[0] = mProducts.WithStoreSpecificID(NPU_Starter_Offer).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(NPU_FortNightly_Offer).definition.id == NPU_FortNightly_Offer)
                {
                    IAPMenuUIElements.nonPayerOfferLocalizedPrices[1] = mProducts.WithStoreSpecificID(NPU_FortNightly_Offer).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(NPU_Monthly_Offer).definition.id == NPU_Monthly_Offer)
                {
                    IAPMenuUIElements.nonPayerOfferLocalizedPrices[2] = mProducts.WithStoreSpecificID(NPU_Monthly_Offer).metadata.localizedPriceString;
                }
                // PU fortnightly offers 1 to 3 go to indexes 0 to 2 of their own array.
                if (mProducts.WithStoreSpecificID(PU_FortNightly_Offer1).definition.id == PU_FortNightly_Offer1)
                {
                    IAPMenuUIElements.payerFortnightlyOfferLocalizedPrices[0] = mProducts.WithStoreSpecificID(PU_FortNightly_Offer1).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(PU_FortNightly_Offer2).definition.id == PU_FortNightly_Offer2)
                {
                    IAPMenuUIElements.payerFortnightlyOfferLocalizedPrices[1] = mProducts.WithStoreSpecificID(PU_FortNightly_Offer2).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(PU_FortNightly_Offer3).definition.id == PU_FortNightly_Offer3)
                {
                    IAPMenuUIElements.payerFortnightlyOfferLocalizedPrices[2] = mProducts.WithStoreSpecificID(PU_FortNightly_Offer3).metadata.localizedPriceString;
                }
                // PU monthly offers 1 to 3 go to indexes 0 to 2 of their own array.
                if (mProducts.WithStoreSpecificID(PU_Monthly_Offer1).definition.id == PU_Monthly_Offer1)
                {
                    IAPMenuUIElements.payerMonthlyOfferLocalizedPrices[0] = mProducts.WithStoreSpecificID(PU_Monthly_Offer1).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(PU_Monthly_Offer2).definition.id == PU_Monthly_Offer2)
                {
                    IAPMenuUIElements.payerMonthlyOfferLocalizedPrices[1] = mProducts.WithStoreSpecificID(PU_Monthly_Offer2).metadata.localizedPriceString;
                }
                if (mProducts.WithStoreSpecificID(PU_Monthly_Offer3).definition.id == PU_Monthly_Offer3)
                {
                    IAPMenuUIElements.payerMonthlyOfferLocalizedPrices[2] = mProducts.WithStoreSpecificID(PU_Monthly_Offer3).metadata.localizedPriceString;
                }

                //IAP CODE
                Global.IAPCurrencyCode = mProducts.WithStoreSpecificID(SKU_coinpack1).metadata.isoCurrencyCode;

                // The currency code is taken from coin pack 1 alone. The shop script then
                // refreshes its labels from the slots filled above.
                if (InAppPurchaseScript.instance)
                {
                    InAppPurchaseScript.instance.LocalizePrices();
                }
            }
        }


        /// <summary>
        /// Public entry point for buying one product by its definition id.
        /// </summary>
        public void BuyConsumable(string id)
        {
            BuyProductID(id);
        }


        /// <summary>
        /// True from the start of InitializePurchasing until a failure callback clears it, so
        /// overlapping initialization attempts are blocked.
        /// </summary>
        public static bool isInitialising;

        /// <summary>
        /// Starts a purchase only when the store is ready and the product is known and available.
        /// The outcome arrives later through ProcessPurchase or OnPurchaseFailed. A request made
        /// before initialization is logged and dropped here, which is why callers keep their own
        /// static request fields for OnInitialized to replay.
        /// </summary>
        void BuyProductID(string productId)
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);
                // WithID returns null for an id that was never registered with the builder.
                if (product != null && product.availableToPurchase)
                {
                    Debug.LogError(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    m_StoreController.InitiatePurchase(product);

                    // The initiated event is sent once the request is handed to the store, before
                    // any result is known.
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_initated);
                }
                else
                {
                    Debug.LogError("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }

        }

        /// <summary>
        /// Store-ready callback. The references are stored first, so IsInitialized holds for the
        /// price and purchase calls that follow. Queued requests are then replayed in this order: a
        /// coin or gem index, an offer stack SKU, a mini store value, an IAP menu SKU and a
        /// persistent starter pack SKU. A value of -1 or an empty string means nothing is queued.
        /// </summary>
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            m_StoreController = controller;
            storeController = controller;
            m_StoreExtensionProvider = extensions;

            SetLocalizedPrices();
            // The starter pack system reads its prices from the controller, which is now ready.
            if (PersistentStarterPackSystem.instance != null)
            {
                PersistentStarterPackSystem.instance.SetLocalizedPrices();
            }

            Debug.Log("IAP:: InAppPurchaseScript.itemIndexToBuy  : " + InAppPurchaseScript.itemIndexToBuy);
            Debug.Log("IAP:: InAppPurchaseScript.itemToBuy  : " + InAppPurchaseScript.itemToBuy);

            // An index of -1 means no pack is queued. itemToBuy picks the coin or gem handler, and
            // None replays nothing.
            if (InAppPurchaseScript.itemIndexToBuy != -1)
            {
                if (InAppPurchaseScript.itemToBuy == InAppPurchaseScript.ItemToBuy.Coin)
                {
                    InAppPurchaseScript.instance.PurchaseCoinItem(InAppPurchaseScript.itemIndexToBuy);
                }
                else if (InAppPurchaseScript.itemToBuy == InAppPurchaseScript.ItemToBuy.Gem)
                {
                    InAppPurchaseScript.instance.PurchaseGemItem(InAppPurchaseScript.itemIndexToBuy);
                }
            }

            Debug.Log("IAP:: OfferStack.skuToBuy  : " + OfferStack.skuToBuy);

            // Trim runs before the emptiness check, so a SKU made only of spaces counts as empty.
            // This means the field must not be null here.
            if (!string.IsNullOrEmpty(OfferStack.skuToBuy.Trim()))
            {
                InAppPurchaseScript.instance.PurchaseOfferIapOfOfferStack(OfferStack.skuToBuy);
            }

            Debug.Log("IAP:: MiniStoreScript.valToBuy  : " + MiniStoreScript.valToBuy);

            // The mini store replay passes the item value held by MiniStoreScript.
            if (MiniStoreScript.valToBuy != -1)
            {
                MiniStoreScript.instance.OnPurchase(MiniStoreScript.valToBuy);
            }

            Debug.Log("IAP:: IAPMenuUIElements.skuToBuy  : " + IAPMenuUIElements.skuToBuy);


            if (!String.IsNullOrEmpty(IAPMenuUIElements.skuToBuy))
            {
                InAppPurchaseScript.instance.PurchaseOfferIapOfIapMenuUiElement(IAPMenuUIElements.skuToBuy);
            }
            Debug.Log("IAP:: PersistentStarterPackSystem.skuToBuy  : " + PersistentStarterPackSystem.skuToBuy);

            // The flag is set before BuyConsumable, so that call can read it while handling the
            // replayed SKU.
            if (!String.IsNullOrEmpty(PersistentStarterPackSystem.skuToBuy))
            {
                PersistentStarterPackSystem.instance.callingFromOfferStack = true;
                PersistentStarterPackSystem.instance.BuyConsumable(PersistentStarterPackSystem.skuToBuy);
            }
        }


        /// <summary>
        /// Clears the in-progress flag so a later InitializePurchasing call can try again. Every
        /// queued request is also set back to its empty marker, so nothing is replayed if a later
        /// attempt succeeds.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            isInitialising = false;
            Debug.Log("IAP:: OnInitializeFailed");
            InAppPurchaseScript.itemToBuy = InAppPurchaseScript.ItemToBuy.None;
            InAppPurchaseScript.itemIndexToBuy = -1;
            string empty = String.Empty;
            OfferStack.gemBonusAmount = empty;
            OfferStack.coinBonusAmount = empty;
            OfferStack.skuToBuy = empty;
            MiniStoreScript.valToBuy = -1;
            IAPMenuUIElements.skuToBuy = String.Empty;
            PersistentStarterPackSystem.skuToBuy = String.Empty;
        }

        /// <summary>
        /// Runs for each store purchase and is also called from OnPurchaseComplete. It parses the
        /// receipt and hands the product to the component that grants it. It then records the spend
        /// and analytics, clears queued requests, and returns Complete so the store treats the
        /// consumable as processed.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {

            // Parsed here for the mini store branches, which compare against the first two
            // iapMSData skuName values in the stored control JSON.
            JSONNode skuNode = JSON.Parse(ServerIAPHandler.serverControlJSONData);

            // This purchase's currency and price are kept in Global, where other code can read
            // them.
            Global.IAPCurrencyCode = args.purchasedProduct.metadata.isoCurrencyCode;
            Global.IAPPrice = args.purchasedProduct.metadata.localizedPrice.ToString();

            InAppPurchaseScript.purchasedSKU = args.purchasedProduct.definition.id;
            InAppPurchaseScript.productSKU = args.purchasedProduct.definition.id;

            // The receipt is parsed in three layers. The unified receipt gives Store and Payload,
            // Payload gives the inner json and signature, and the inner json gives the order id,
            // product id and purchase token. Each parse works on the result of the one before it.
            SetResponseReciept InAppPurchaseScriptSetResponseReciept = JsonUtility.FromJson<SetResponseReciept>(args.purchasedProduct.receipt);
            InAppPurchaseScript.storeName = InAppPurchaseScriptSetResponseReciept.Store;

            SetResponsePayload InAppPurchaseScriptresponsePayload = JsonUtility.FromJson<SetResponsePayload>(InAppPurchaseScriptSetResponseReciept.Payload);
            InAppPurchaseScript.originalJson = InAppPurchaseScriptresponsePayload.json;
            Debug.Log("Purchaser InAppPurchaseScript.originalJson:\t" + InAppPurchaseScript.originalJson);

            SetResponseJSON jsonResponse = JsonUtility.FromJson<SetResponseJSON>(InAppPurchaseScriptresponsePayload.json);
            InAppPurchaseScript.signature = InAppPurchaseScriptresponsePayload.signature;
            InAppPurchaseScript.transaction_id = jsonResponse.orderId;
            InAppPurchaseScript.product_id = jsonResponse.productId;
            InAppPurchaseScript.purchaseToken = jsonResponse.purchaseToken;
            InAppPurchaseScript.payLoad = InAppPurchaseScriptSetResponseReciept.Payload;

            Debug.Log("purchaser InAppPurchaseScript.storeName" + InAppPurchaseScript.storeName);
            Debug.Log("purchaser InAppPurchaseScript.signature" + InAppPurchaseScript.signature);
            Debug.Log("purchaser InAppPurchaseScript.transaction_id" + InAppPurchaseScript.transaction_id);
            Debug.Log("purchaser InAppPurchaseScript.product_id" + InAppPurchaseScript.product_id);


            // The comparisons are exact and ordinal and run in a fixed order, so the first match
            // wins. If server data gives two mutable SKU fields the same id, only the earlier
            // branch runs. Coin, gem, starter, offer, seasonal and combo packs go to
            // purchaseSucceededEvent together with the receipt.
            if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_coinpack6, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_coinpack6, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_gempack6, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_gempack6, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_starter_coin_pack, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_starter_coin_pack, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_starter_gem_pack, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_starter_gem_pack, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_starter_coin_pack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_starter_coin_pack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_starter_gem_pack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_starter_gem_pack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_offer_coin_pack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_offer_coin_pack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_offer_coin_pack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_offer_coin_pack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_offer_gem_pack1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_offer_gem_pack1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_offer_gem_pack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_offer_gem_pack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_coinpack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_coinpack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_coinpack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_coinpack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_coinpack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_coinpack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_coinpack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_coinpack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_gempack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_gempack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_gempack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_gempack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_gempack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_gempack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChristmasOffer_SKU_gempack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChristmasOffer_SKU_gempack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_coinpack6, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_coinpack6, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack4, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack4, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack5, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack5, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, ChineseOffer_SKU_gempack6, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(ChineseOffer_SKU_gempack6, args.purchasedProduct.receipt);

            }
            else if (String.Equals(args.purchasedProduct.definition.id, SKU_combo_pack, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(SKU_combo_pack, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, Easter_SKU_combo_pack, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.purchaseSucceededEvent(Easter_SKU_combo_pack, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, NPU_Starter_Offer, StringComparison.Ordinal))
            {
                // NPU and PU offers go to the IAP menu's PurchaseSuccess with their id and
                // receipt, not to purchaseSucceededEvent.
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(NPU_Starter_Offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, NPU_FortNightly_Offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(NPU_FortNightly_Offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, NPU_Monthly_Offer, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(NPU_Monthly_Offer, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_Monthly_Offer1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_Monthly_Offer1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_Monthly_Offer2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_Monthly_Offer2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_Monthly_Offer3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_Monthly_Offer3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_FortNightly_Offer1, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_FortNightly_Offer1, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_FortNightly_Offer2, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_FortNightly_Offer2, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, PU_FortNightly_Offer3, StringComparison.Ordinal))
            {
                InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(PU_FortNightly_Offer3, args.purchasedProduct.receipt);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, skuNode["iapMSData"][0]["skuName"].Value, StringComparison.Ordinal))
            {
                // Mini store successes pass the item index and the product id rather than the
                // receipt.
                MiniStoreScript.instance.PurchaseSuccess(0, args.purchasedProduct.definition.id);
            }
            else if (String.Equals(args.purchasedProduct.definition.id, skuNode["iapMSData"][1]["skuName"].Value, StringComparison.Ordinal))
            {
                MiniStoreScript.instance.PurchaseSuccess(1, args.purchasedProduct.definition.id);
            }
            else if (PersistentStarterPackSystem.instance.persistentStarterPackSkusList.Contains(args.purchasedProduct.definition.id))
            {
                // For products in the persistent starter pack list, every entry whose skuName
                // matches is granted with its own index. The loop does not stop at the first
                // match.
                List<OfferStackElement> offerStackElementData = PersistentStarterPackSystem.instance.offerStackElementData;
                for (int i = 0; i < offerStackElementData.Count; i++)
                {
                    if (String.Equals(args.purchasedProduct.definition.id, offerStackElementData[i].skuName, StringComparison.Ordinal))
                    {
                        PersistentStarterPackSystem.instance.PurchaseSuccess(i, args.purchasedProduct.receipt, offerStackElementData[i]);
                    }
                }
            }
            else
            {
                // Fallback for every other id, including SKUs that come only from the server: each
                // matching offer stack entry in the IAP menu is granted. An id with no matching
                // entry grants nothing, yet the steps below still record the spend and return
                // Complete.
                List<OfferStackElement> offerStackElementData = InAppPurchaseScript.instance.iAPMenuUIElements.offerStackElementData;
                for (int i = 0; i < offerStackElementData.Count; i++)
                {
                    if (String.Equals(args.purchasedProduct.definition.id, offerStackElementData[i].skuName, StringComparison.Ordinal))
                    {
                        InAppPurchaseScript.instance.iAPMenuUIElements.PurchaseSuccess(i, args.purchasedProduct.receipt, offerStackElementData[i]);
                    }
                }


            }

            // A scene name containing "City" becomes a zero-based id. For example, "City3" becomes
            // "3" and then 2. A remainder that is not an integer makes int.Parse throw.
            if (SceneManager.GetActiveScene().name.Contains("City"))
            {
                string cityNumber = SceneManager.GetActiveScene().name.Replace("City", String.Empty);
                int lastPlayedCityNumberID = int.Parse(cityNumber) - 1;
                CitySelectionState.LastPlayedCityID = lastPlayedCityNumberID;
            }

            #region Store Data And Quest

            // The USD price comes from the server handler's table; a product missing from that
            // table counts as 0.
            float originalPriceInUsd = 0f;
            if (ServerIAPHandler.Instance.originalPriceInUsd.ContainsKey(args.purchasedProduct.definition.id))
            {
                originalPriceInUsd = ServerIAPHandler.Instance.originalPriceInUsd[args.purchasedProduct.definition.id];
            }

            // Store Purchase Data
            IapData iapData = IapData;
            // Read, modify, write: each purchase appends one record holding the server time and
            // the USD price, and then the whole object is saved back.
            iapData.purchaseDataList.Add(new IapData.PurchaseData()
            {
                purchaseTime = SessionHandler.instance.CurrentTimeFromServer.ToString(),
                priceInUsd = originalPriceInUsd
            });
            IapData = iapData;

            // The tiered analytics event is sent from the same USD value that was just recorded.
            SendIapPurchasedInUsdEvent(originalPriceInUsd);

            // The running total grows by this purchase's USD price, then is written to the player
            // properties and saved.
            Global.totalUsdSpentOnIap += originalPriceInUsd;
            PropertiesManager.GetInstance().SetPlayerTotalRevenue(Global.totalUsdSpentOnIap);
            PBManager.instance.SavePropertiesData(true);

            // The user property receives the new running total as text.
            if (AnalyticsManager.instance)
            {
                AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.total_revenue, Global.totalUsdSpentOnIap.ToString());
            }

            #endregion

            #region Swrve

            // Any exception from the purchase logging call is discarded, so the method still
            // reaches the reset and return below. The call runs only for products that have a
            // receipt, and it passes the json and signature parsed above.
            try
            {
                if (args.purchasedProduct.hasReceipt)
                {
                    SwrveManager.GetInstance().LogIapGooglePlay(args.purchasedProduct.definition.id, (double)args.purchasedProduct.metadata.localizedPrice, args.purchasedProduct.metadata.isoCurrencyCode, InAppPurchaseScript.originalJson, InAppPurchaseScript.signature);
                }
            }
            catch (Exception)
            {
            }

            #endregion

            // Same reset as in the failure callbacks: every queued request returns to its empty
            // marker, so OnInitialized will not replay a purchase already made.
            InAppPurchaseScript.itemToBuy = InAppPurchaseScript.ItemToBuy.None;
            InAppPurchaseScript.itemIndexToBuy = -1;
            string empty = String.Empty;
            OfferStack.gemBonusAmount = empty;
            OfferStack.coinBonusAmount = empty;
            OfferStack.skuToBuy = empty;
            MiniStoreScript.valToBuy = -1;
            IAPMenuUIElements.skuToBuy = String.Empty;
            PersistentStarterPackSystem.skuToBuy = String.Empty;

            // Complete tells Unity Purchasing that the consumable has been handled, so it is not
            // delivered again.
            return PurchaseProcessingResult.Complete;
        }

        /// <summary>
        /// Maps the USD price to one of seven fixed analytics events, matching only these exact
        /// values. For example, 4.99f sends iap_purchased_usd_5. Any other amount, including the 0
        /// used for products missing from the price table, sends nothing.
        /// </summary>
        void SendIapPurchasedInUsdEvent(float usdSpent)
        {
            if (usdSpent == 0.99f)
            {
                AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.iap_purchased_usd_1, null, true);
            }
            else if (usdSpent == 2.99f)
            {
                AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.iap_purchased_usd_3, null, true);
            }
            else if (usdSpent == 4.99f)
            {
                AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.iap_purchased_usd_5, null, true);
            }
            else if (usdSpent == 9.99f)
            {
                AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.iap_purchased_usd_10, null, true);
            }
            else if (usdSpent == 19.99f)
            {
                AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.iap_purchased_usd_20, null, true);
            }
            else if (usdSpent == 49.99f)
            {
                AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.iap_purchased_usd_50, null, true);
            }
            else if (usdSpent == 99.99f)
            {
                AnalyticsManager.instance.SendAdjustCustomEvents(AnalyticsManager.AnalyticsEventName.iap_purchased_usd_100, null, true);
            }
        }

        /// <summary>
        /// Store failure callback. It clears the initialization flag and records the failed
        /// product's id. It then reports the failure reason as text to the shop script with code 0
        /// and resets the queued requests as ProcessPurchase does.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            isInitialising = false;
            InAppPurchaseScript.productSKU = product.definition.id;
            InAppPurchaseScript.instance.purchaseFailedEvent(0, failureReason.ToString());
            InAppPurchaseScript.itemToBuy = InAppPurchaseScript.ItemToBuy.None;
            InAppPurchaseScript.itemIndexToBuy = -1;
            string empty = String.Empty;
            OfferStack.gemBonusAmount = empty;
            OfferStack.coinBonusAmount = empty;
            OfferStack.skuToBuy = empty;
            MiniStoreScript.valToBuy = -1;
            IAPMenuUIElements.skuToBuy = String.Empty;
            PersistentStarterPackSystem.skuToBuy = String.Empty;
        }
    }
}
