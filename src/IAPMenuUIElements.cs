/*
 * Builds and refreshes the store's special-offer grid and runs purchases of the offers shown in
 * it. Offers come from three sources: event packs placed by SetEventUI, per-payer server config
 * placed by SetOfferUI with SetOfferStackValues, and a cascade JSON that CheckCascadeData filters
 * by priority, dates, level and remaining count before InstantiateCascadeList fills the grid and
 * CheckPopupData may schedule an auto popup. PurchaseOffer starts a timeout timer that Update
 * watches, and hands the sku to ItemPurchaseEventTriggered, which records reward values and starts
 * the store purchase; a PurchaseSuccess overload later credits rewards, animates coins, sends
 * analytics and verification, and stops the timer. State is shared through static fields here and
 * in Global, InAppPurchaseScript and SessionHandler, and a single CheckOfferChanges coroutine
 * re-runs the cascade check each time the player comes back to the menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Will Serve As A Container For Elements Related To IAP UI Elements
/// </summary>
public class IAPMenuUIElements : MonoBehaviour
{
    /// <summary>
    /// Price texts indexed by pack slot. SetEventUI writes index 5 with the combo pack's price, so
    /// the array needs at least six entries whenever that path runs.
    /// </summary>
    public Text[] priceLabel;
    public Text[] coinValueText;
    public Text[] gemValueText;
    public Text[] starterCoinValueText;
    public Text[] starterGemValueText;
    public Text[] comboCoinValueText;
    public Text[] comboGemValueText;

    public Text coinOfferPrice;
    public Text gemsOfferPrice;

    public Transform[] coinStartPos;
    public Transform coinStartPoswithGold;
    public Transform goldStartPos;


    public GameObject starterPackExtraCoinLabel;
    public GameObject starterPackExtraGemLabel;

    public GameObject[] offerPackExtraCoinLabel;
    public GameObject[] offerPackExtraGemLabel;

    public GameObject coinTabOfferEnds;
    public GameObject gemTabOfferEnds;
    public Text iapCoinTabTimerText;
    public Text iapGemTabTimerText;
    public Text[] starterPackPrice;
    public Text[] offerPackPrice;


    public GameObject[] coinPackExtraLabel;
    public GameObject[] gemPackExtraLabel;


    public GameObject thanksGivingDecoration;

    // Chinese Event Decoration
    public GameObject chineseEventDecoration;
    public Text likeDisabledText;
    public Text inviteDisabledText;
    public Text freeCoinRewardText;
    public Text freeCoinRewardDisabledText;

    /// <summary>
    /// Seconds a purchase may wait before Update gives up. Update adds one tick per focused,
    /// unscaled second, so with the default of 60 the timeout fires on the 60th tick. The field is
    /// static, so a change applies to every instance.
    /// </summary>
    public static int operationTimeOutValue = 60;
    /// <summary>
    /// Server time taken when PurchaseOffer starts the timer. Update adds the tick count to it, so
    /// the elapsed time it measures is always exactly tick seconds.
    /// </summary>
    DateTime operationStartTime;
    DateTime operationTimer;
    /// <summary>
    /// True while a purchase is waiting for a result. PurchaseOffer sets it only when it is not set
    /// yet, so repeated taps keep the first start time. PurchaseSuccess and the timeout in Update
    /// clear it.
    /// </summary>
    [HideInInspector] public bool isOperationTimerStart;

    // Server IAP Offers
    public List<OfferStack> offerStackList;
    /// <summary>
    /// Stacks built from the cascade JSON by InstantiateCascadeList, in the order of the filtered
    /// offer list. The index-based PurchaseSuccess overload uses the same index to find where the
    /// coin animation starts.
    /// </summary>
    public List<OfferStack> offerStackElements;
    /// <summary>
    /// Parsed offer records kept parallel to offerStackElements. SetEventStackValues empties the
    /// list when it fills index 0, then appends one record per stack.
    /// </summary>
    public List<OfferStackElement> offerStackElementData;
    /// <summary>
    /// Grid whose children act as fixed slots. Offers are parented into an existing slot child
    /// (slot i for cascade offers, slot i+1 on the other paths) rather than added as new children,
    /// so the slot count caps how many offers can be placed.
    /// </summary>
    public RectTransform gridSpecialOfferPack;
    /// <summary>
    /// Enabled by SetGrid only when enough slots are active to need scrolling.
    /// </summary>
    public ScrollRect specialOfferScrollRect;
    Vector3 gridPos;

    //--------------------------------------------------------------------
    //              LIVE OPS IAP OFFERS
    public IAPElement[] coinElements;
    /// <summary>
    /// Together with coinElements, toggled by ReArrangeIAPStack, which reads indices 0 and 1 of
    /// each array.
    /// </summary>
    public IAPElement[] gemElements;
    public IAPExtraSlot[] elementExtraSlot;
    /// <summary>
    /// Set by ValidateList to the last priority list that passed every check.
    /// </summary>
    List<JSONNode> modifiedList;
    //--------------------------------------------------------------------

    public static string [] nonPayerOfferLocalizedPrices = {"null","null","null"};//0-starter,1-F,2-M
    /// <summary>
    /// The text "null" marks a price the store has not supplied yet. SetOfferStackValues checks
    /// only element 0 of the monthly array before reading either the monthly or the fortnightly
    /// entry at the offer's index, so these arrays should be filled together.
    /// </summary>
    public static string[] payerMonthlyOfferLocalizedPrices = {"null","null","null"};
    public static string[] payerFortnightlyOfferLocalizedPrices = { "null", "null", "null"};


    /// <summary>
    /// Payer type recorded by PurchaseOffer just before a purchase starts.
    /// </summary>
    public TypeOfPayer previousTypeOfPayer;


    /// <summary>
    /// Details of the popup last shown by ShowPopup, parsed from its JSON node with JsonUtility.
    /// </summary>
    public static PopupDetails presentPopupDetails;
    /// <summary>
    /// Popup component looked up on the event popup object the first time ShowPopup runs, then
    /// reused.
    /// </summary>
    ServerAutoPopup popUpData;
    /// <summary>
    /// Delay in seconds that DisplayPopup waits before showing a popup. ShowPopup sets it to 0, so
    /// only the first popup of the run waits a full second.
    /// </summary>
    public static int launchTime = 1;
    /// <summary>
    /// Static handle to the CheckOfferChanges loop, so SetCascadeData can stop the running loop
    /// before starting a new one. The loop runs on the ServerIAPHandler's MonoBehaviour, not on
    /// this component.
    /// </summary>
    public static Coroutine offerCoroutine = null;

    /// <summary>
    /// Coin multiplier of the offer last handled. The purchase methods write it and the cascade
    /// PurchaseSuccess reads it after crediting.
    /// </summary>
    int offerPercent;
    /// <summary>
    /// Unscaled time of the last timer tick. Update compares against it so tick advances at most
    /// once per real second, whatever Time.timeScale is.
    /// </summary>
    float unscaleTime;
    /// <summary>
    /// Seconds counted since the operation timer started. Only the timeout branch in Update sets it
    /// back to 0.
    /// </summary>
    int tick = 0;

    /// <summary>
    /// Priority level of the cascade list last evaluated, kept in PlayerPrefs so it survives
    /// restarts; it reads 0 when never stored. CheckCascadeData compares it with the newly chosen
    /// level to decide whether popup state has to be reset.
    /// </summary>
    public int CascadePriority
    {
        get { return PlayerPrefs.GetInt("CascadePriorityVal", 0); }
        set { PlayerPrefs.SetInt("CascadePriorityVal", value); }
    }

    /// <summary>
    /// Offer list from the previous CheckCascadeData run. When the new list matches it under
    /// CheckLists, the grid and popups are left alone. ShowIcon swaps in an empty list to force a
    /// rebuild.
    /// </summary>
    public List<SimpleJSON.JSONNode> prevFinalList = new List<SimpleJSON.JSONNode>();
    /// <summary>
    /// While this is the text "null", SetEventUI shows a fixed price instead of asking the store
    /// for the combo pack's localized price.
    /// </summary>
    public static string  defaultSummerOfferLocalizedPrice = "null";

    /// <summary>
    /// Per-offer records (start date, remaining count, expired flag) that ValidateList creates and
    /// that SetEventStackValues and CheckCascadeData read. SaveOfferData is called after each
    /// record is added and after an expiry is handled.
    /// </summary>
    public static IAPElementList elementDataList = new IAPElementList();

    //Offer Shown Once Per session!!!
    public static bool OfferShownOnce { get; set; }

    /// <summary>
    /// Caches the grid's starting local position. Awake runs before Start, so the grid reference
    /// must already be assigned in the scene or this throws.
    /// </summary>
    private void Awake()
    {
        gridPos = gridSpecialOfferPack.localPosition;
    }

    /// <summary>
    /// Sku remembered when a purchase is requested before the purchaser has initialized. While it
    /// is non-empty, PurchaseOffer plays no tap sound. The timeout in Update clears it.
    /// </summary>
    public static string skuToBuy = string.Empty;

    // Use this for initialization
    void Start()
    {
        // Sizes the scroll area first, then applies the stack layout for the manager's current IAP
        // type.
        SetGrid();
        ReArrangeIAPStack((int)SwrveManager.GetInstance().iAP_Type);
    }


    /// <summary>
    /// Shows or hides the first two coin and gem pack elements by layout type. Type 0 shows only
    /// the second element of each array, 1 hides all four and 2 shows all four; any other value
    /// leaves them unchanged. Both arrays need at least two entries.
    /// </summary>
    public void ReArrangeIAPStack(int type)
    {
        switch (type)
        {
            case 0: //Default

                coinElements[0].element.SetActive(false);
                gemElements[0].element.SetActive(false);
                coinElements[1].element.SetActive(true);
                gemElements[1].element.SetActive(true);
                break;

            case 1: //All Off

                coinElements[0].element.SetActive(false);
                coinElements[1].element.SetActive(false);
                gemElements[0].element.SetActive(false);
                gemElements[1].element.SetActive(false);
                break;


            case 2: //All On

                coinElements[0].element.SetActive(true);
                coinElements[1].element.SetActive(true);
                gemElements[0].element.SetActive(true);
                gemElements[1].element.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Rebuilds the special-offer grid for the event. Offer day -1 turns slot 0 into a fixed 2X
    /// combo pack. Other days place up to four alternating coin and gem stacks chosen by payer
    /// type, plus an anniversary combo for payers from day 5. Days above 12 change nothing.
    /// </summary>
    public void SetEventUI()
    {
        // An offer day above 12 ends the event layout, so the grid is left untouched.
        if (ChineseNewYearEvent.instance.GetOfferDay() > 12)
            return;

        // Removes every previous stack except combo stacks: the parent slot is hidden and the
        // stack destroyed. Combo stacks stay in the hierarchy and only drop out of the list when
        // it is cleared below.
        for (int i = 0; i < offerStackList.Count; i++)
        {
            if (offerStackList[i] != null)
            {
                if (offerStackList[i].sku.Contains("combo"))
                    continue;
                offerStackList[i].transform.parent.gameObject.SetActive(false);
                Destroy(offerStackList[i].gameObject);
            }
        }


        offerStackList.Clear();

        // Day -1 reuses the stack already in slot 0 instead of instantiating a new one, and does
        // not add it to the list.
        if (ChineseNewYearEvent.instance.GetOfferDay() == -1)
        {
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().sku = "combo";
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinMultiplierObjects[1].SetActive(false); //3X
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinMultiplierObjects[0].SetActive(true); //2X

            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemMultiplierObjects[1].SetActive(false); //3X
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemMultiplierObjects[0].SetActive(true); //2X

            // N0 formats with the current culture's group separators, so 200000 shows as 200,000
            // under an English culture.
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinBonusAmountText.text = 200000.ToString("N0");
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemBonusAmountText.text = 1500.ToString("N0");

            // Transform.Find looks only for a direct child named Timer. The stack must have one,
            // or this line throws.
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().transform.Find("Timer").gameObject.SetActive(false);
            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().limit.gameObject.SetActive(false);

            // While the default price is still "null", the store is not asked and the fixed text
            // is shown. Otherwise the store's localized price string for combo_packn is used.
            if(defaultSummerOfferLocalizedPrice!="null")
                priceLabel[5].text = CompleteProject.Purchaser.storeController.products.WithStoreSpecificID("combo_packn").metadata.localizedPriceString;
            else priceLabel[5].text = "$49.99";
        }
        else
        {
            // Offline, nothing new is built, so the grid shows only what survived the cleanup
            // above.
            if (MenuSystem.CheckInternetConnection())
            {

                switch (InAppPurchaseScript.typeOfPayer)
                {
                    case TypeOfPayer.NonPayer:
                        // The number of store-only offer values for payer type 1 on today's offer
                        // day sets how many stacks non-payers get. It is clamped to 0..4 because
                        // only the four slots after slot 0 are used.
                        int val = ChineseNewYearEvent.instance.offerDay[ChineseNewYearEvent.instance.GetOfferDay()].payerType[1]
                            .storeOnlyOfferValue.Length;
                        val = Mathf.Clamp(val, 0, 4);

                        // Even i uses the coin prefab and odd i the gem prefab, placed into slot
                        // i+1. For example, val 3 fills slots 1, 2 and 3 with coin, gem and coin.
                        for (int i = 0; i < val; i++)
                        {
                            GameObject newsWoffer = null;

                            switch (i)
                            {
                                case 0:
                                    newsWoffer = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject,
                                        Vector3.zero, Quaternion.identity) as GameObject;
                                    break;
                                case 1:
                                    newsWoffer = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject,
                                        Vector3.zero, Quaternion.identity) as GameObject;
                                    break;
                                case 2:
                                    newsWoffer = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject,
                                        Vector3.zero, Quaternion.identity) as GameObject;
                                    break;
                                case 3:
                                    newsWoffer = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject,
                                        Vector3.zero, Quaternion.identity) as GameObject;
                                    break;
                            }

                            // The slot is activated and its own background image hidden, so only
                            // the instantiated stack shows.
                            gridSpecialOfferPack.GetChild(i + 1).gameObject.SetActive(true);
                            if (gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>())
                                gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>().enabled = false;
                            newsWoffer.transform.SetParent(gridSpecialOfferPack.GetChild(i + 1));

                            // Every stack goes to the same fixed anchored position inside its slot
                            // and gets unit scale, because SetParent with one argument keeps the
                            // world position instead of adopting the slot's layout.
                            newsWoffer.transform.GetComponent<RectTransform>().anchoredPosition =
                                new Vector3(79, 140.45f, 1);

                            newsWoffer.transform.localScale = Vector3.one;

                            // Only the stack is listed. Its values are not filled on this path, so
                            // it shows what the prefab holds.
                            offerStackList.Add(newsWoffer.GetComponent<OfferStack>());
                        }

                        break;
                    // Payers and offer-converted payers share this branch. Their stack count comes
                    // from the length of payer type 0's store-only offer packs.
                    case TypeOfPayer.Payer:
                    case TypeOfPayer.OfferConvertedPayer:
                        val = ChineseNewYearEvent.instance.offerDay[ChineseNewYearEvent.instance.GetOfferDay()].payerType[0]
                            .offerPackInStoreOnly.Length;

                        // From offer day 5 onward, slot 0 becomes the anniversary combo with 3X
                        // badges, a visible timer and a purchase limit.
                        if (ChineseNewYearEvent.instance.GetOfferDay() > 4)
                        {

                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().sku = "combo_pack_pu_anniversary_offer";
                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinMultiplierObjects[1].SetActive(true); //3X
                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinMultiplierObjects[0].SetActive(false); //2X

                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemMultiplierObjects[1].SetActive(true); //3X
                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemMultiplierObjects[0].SetActive(false); //2X

                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().coinBonusAmountText.text = 300000.ToString("N0");
                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().gemBonusAmountText.text = 2250.ToString("N0");

                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().transform.Find("Timer").gameObject.SetActive(true);
                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().limit.gameObject.SetActive(true);
                            // Remaining purchases out of ten. For example, an OfferBuyCount of 3
                            // shows 7.
                            gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>().offerLimit.text =
                                (10 - InAppPurchaseScript.OfferBuyCount).ToString();
                            // Unlike day -1, the reused slot-0 stack is listed. Because its sku
                            // contains "combo", the cleanup at the start of the next run keeps it.
                            offerStackList.Add(gridSpecialOfferPack.GetChild(0).GetComponent<OfferStack>());
                            if(defaultSummerOfferLocalizedPrice!="null")
                                priceLabel[5].text = CompleteProject.Purchaser.storeController.products.WithStoreSpecificID("combo_pack_pu_anniversary_offer").metadata.localizedPriceString;
                            else priceLabel[5].text = "$49.99";
                        }

                        // The clamp comes after the combo setup, so the day-5 combo does not
                        // reduce the number of coin and gem stacks placed after it.
                        val = Mathf.Clamp(val, 0, 4);

                        for (int i = 0; i < val; i++)
                        {
                            GameObject newsWoffer = null;

                            switch (i)
                            {
                                case 0:
                                    newsWoffer = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject,
                                        Vector3.zero, Quaternion.identity) as GameObject;
                                    break;
                                case 1:
                                    newsWoffer = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject,
                                        Vector3.zero, Quaternion.identity) as GameObject;
                                    break;
                                case 2:
                                    newsWoffer = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject,
                                        Vector3.zero, Quaternion.identity) as GameObject;
                                    break;
                                case 3:
                                    newsWoffer = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject,
                                        Vector3.zero, Quaternion.identity) as GameObject;
                                    break;
                            }

                            gridSpecialOfferPack.GetChild(i + 1).gameObject.SetActive(true);
                            if (gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>())
                                gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>().enabled = false;
                            newsWoffer.transform.SetParent(gridSpecialOfferPack.GetChild(i + 1));

                            newsWoffer.transform.GetComponent<RectTransform>().anchoredPosition =
                                new Vector3(79, 140.45f, 1);

                            newsWoffer.transform.localScale = Vector3.one;

                            offerStackList.Add(newsWoffer.GetComponent<OfferStack>());
                        }

                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fills one cascade stack from its JSON node. It parses the node into an OfferStackElement,
    /// then sets the multiplier badges, timer and limit visibility, reward texts, price and sku.
    /// All numeric fields arrive as strings and are parsed here.
    /// </summary>
    private void SetEventStackValues(OfferStack stack, int index, JSONNode node)
    {
        // Index 0 starts a new list, so the record list is emptied to stay parallel with
        // offerStackElements.
        if (index == 0)
            offerStackElementData.Clear();

        // The node is written back to indented JSON text and read by JsonUtility, so its keys must
        // match OfferStackElement's field names.
        OfferStackElement offerStackElement =
            JsonUtility.FromJson<OfferStackElement>(node.ToString(3));
        offerStackElementData.Add(offerStackElement);

        // Multiplier strings: "1" hides both badges, "2" shows the 2X badge, and any other value
        // shows the 3X badge. Badges are touched only when the stack has them.
        if (stack.coinMultiplierObjects.Length > 0)
        {
            if (offerStackElement.offerCoinMultipier == "1")
            {
                stack.coinMultiplierObjects[0].SetActive(false);//2X
                stack.coinMultiplierObjects[1].SetActive(false); //3X
            }
            else if (offerStackElement.offerCoinMultipier == "2")
            {
                stack.coinMultiplierObjects[0].SetActive(true);//2X
                stack.coinMultiplierObjects[1].SetActive(false); //3X
            }
            else
            {
                stack.coinMultiplierObjects[0].SetActive(false);//2X
                stack.coinMultiplierObjects[1].SetActive(true); //3X
            }
        }

        if (stack.gemMultiplierObjects.Length > 0)
        {
            if (offerStackElement.offerGemMultipier == "1")
            {
                stack.gemMultiplierObjects[0].SetActive(false);//2X
                stack.gemMultiplierObjects[1].SetActive(false); //3X
            }
            else if (offerStackElement.offerGemMultipier == "2")
            {
                stack.gemMultiplierObjects[0].SetActive(true);//2X
                stack.gemMultiplierObjects[1].SetActive(false); //3X
            }
            else
            {
                stack.gemMultiplierObjects[0].SetActive(false);//2X
                stack.gemMultiplierObjects[1].SetActive(true); //3X
            }
        }

        // showTimer must be a boolean string, or bool.Parse throws. The object toggled is the
        // timer text's grandparent.
        stack.timerText.transform.parent.parent.gameObject.SetActive(
            bool.Parse(offerStackElement.showTimer));

        if (stack.limit)
        {
            stack.limit.SetActive(bool.Parse(offerStackElement.showCount));
            // The first child of the limit text's parent shows the denominator. For example,
            // maxCount 5 shows "/5".
            stack.offerLimit.transform.parent.GetChild(0).GetComponent<Text>().text =
                "/" + offerStackElement.maxCount;

            // The numerator is the remaining count from the stored record with the same id. If
            // several records match, the last one wins; if none match, the prefab text stays.
            for (int i = 0; i < elementDataList.list.Count; i++)
            {
                if (elementDataList.list[i].id == offerStackElement.id)
                {
                    stack.offerLimit.text = elementDataList.list[i].maxCount.ToString();
                }
            }
        }


        if (stack.coinBonusAmountText)
        {
            // Bonus total = base reward × multiplier + extra reward. For example, coinRewarded
            // 1000, multiplier 2 and offerCoinRewarded 500 give 2500. All three must be integer
            // strings or int.Parse throws.
            stack.coinBonusAmountText.text =
                ((int.Parse(offerStackElement.coinRewarded) * int.Parse(offerStackElement.offerCoinMultipier)) +
                 int.Parse(offerStackElement.offerCoinRewarded)).ToString();
        }

        if (stack.gemBonusAmountText)
        {
            stack.gemBonusAmountText.text =
                ((int.Parse(offerStackElement.gemRewarded) * int.Parse(offerStackElement.offerGemMultipier)) +
                 int.Parse(offerStackElement.offerGemRewarded)).ToString();
        }

        if (stack.coinAmountText)
        {
            stack.coinAmountText.text = offerStackElement.coinRewarded;
        }

        if (stack.gemAmountText)
        {
            stack.gemAmountText.text = offerStackElement.gemRewarded;
        }

        // The price from the JSON is shown first. It is replaced by the store's localized price
        // once the server-controlled store controller and its product list exist.
        stack.buyPrice.text = offerStackElement.price;
        if (ServerControlPurchaser.serverControlStoreController != null && ServerControlPurchaser.serverControlStoreController.products!=null)
        {
            stack.buyPrice.text = ServerControlPurchaser
                .serverControlStoreController
                .products.WithStoreSpecificID(offerStackElement.skuName).metadata.localizedPriceString;
        }

        // The sku stored on the stack is the one a purchase of this stack refers to.
        stack.sku = offerStackElement.skuName;
    }

    /// <summary>
    /// Rebuilds the grid from the per-payer server config. It builds only for the old starter pack
    /// variant, while an offer is available and the device is online; otherwise it only destroys
    /// the existing stacks.
    /// </summary>
    public void SetOfferUI()
    {
        // Existing stacks are destroyed before any new ones are created.
        for (int i = 0; i < offerStackList.Count; i++)
        {
            Destroy(offerStackList[i].gameObject);
        }
        if (SwrveManager.GetInstance().starterPackType == StarterPackType.var_old_starter_pack)
        {
            Debug.LogWarning(">>> A");
            if (SessionHandler.instance.IsOfferAvailable())
            {
                if (MenuSystem.CheckInternetConnection())
                {
                    Debug.LogWarning(">>> B");

                    switch (InAppPurchaseScript.typeOfPayer)
                    {
                        case TypeOfPayer.NonPayer:
                            Debug.LogWarning(">>> C");
                            for (int i = 0;
                                i < SessionHandler.instance.serverDataConfigHandler.nonPayerData.Length;
                                i++)
                            {
                                GameObject newsWoffer = null;
                                // offerType selects the prefab: combo, coin, gem or bonus. Any
                                // other value leaves newsWoffer null, and the SetParent call below
                                // then throws.
                                switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[i].offerType)
                                {
                                    case (int) OfferType.BothCoinAndGem:
                                        newsWoffer = Instantiate(
                                                SessionHandler.instance.serverDataConfigHandler.specialOfferComboObject,
                                                Vector3.zero,
                                                Quaternion.identity) as
                                            GameObject;
                                        break;
                                    case (int) OfferType.CoinGold:
                                        newsWoffer = Instantiate(
                                                SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject,
                                                Vector3.zero,
                                                Quaternion.identity) as
                                            GameObject;
                                        break;
                                    case (int) OfferType.GemGold:
                                        newsWoffer = Instantiate(
                                                SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject,
                                                Vector3.zero,
                                                Quaternion.identity) as
                                            GameObject;
                                        break;
                                    case (int) OfferType.BonusGold:
                                        newsWoffer = Instantiate(
                                                SessionHandler.instance.serverDataConfigHandler.specialOfferBonusObject,
                                                Vector3.zero,
                                                Quaternion.identity) as
                                            GameObject;
                                        break;
                                }
                                // Data entry i goes into slot i+1, leaving slot 0 for the fixed
                                // pack. Unlike SetEventUI, this path requires the slot to have an
                                // Image component.
                                gridSpecialOfferPack.GetChild(i + 1).gameObject.SetActive(true);
                                gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>().enabled = false;
                                newsWoffer.transform.SetParent(gridSpecialOfferPack.GetChild(i + 1));

                                newsWoffer.transform.GetComponent<RectTransform>().anchoredPosition =
                                    new Vector3(79, 140.45f, 1);

                                newsWoffer.transform.localScale = Vector3.one;

                                offerStackList.Add(newsWoffer.GetComponent<OfferStack>());
                                // Values are filled right after the stack is listed, using the
                                // same index into nonPayerData.
                                SetOfferStackValues(newsWoffer.GetComponent<OfferStack>(), i, TypeOfPayer.NonPayer);
                            }

                            break;
                        case TypeOfPayer.Payer:
                        case TypeOfPayer.OfferConvertedPayer:
                            for (int i = 0;
                                i < SessionHandler.instance.serverDataConfigHandler.payerData.Length;
                                i++)
                            {
                                GameObject newsWoffer = null;
                                switch (SessionHandler.instance.serverDataConfigHandler.payerData[i].offerType)
                                {
                                    case (int) OfferType.BothCoinAndGem:
                                        newsWoffer = Instantiate(
                                                SessionHandler.instance.serverDataConfigHandler.specialOfferComboObject,
                                                Vector3.zero,
                                                Quaternion.identity) as
                                            GameObject;
                                        break;
                                    case (int) OfferType.CoinGold:
                                        newsWoffer = Instantiate(
                                                SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject,
                                                Vector3.zero,
                                                Quaternion.identity) as
                                            GameObject;
                                        break;
                                    case (int) OfferType.GemGold:
                                        newsWoffer = Instantiate(
                                                SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject,
                                                Vector3.zero,
                                                Quaternion.identity) as
                                            GameObject;
                                        break;
                                    case (int) OfferType.BonusGold:
                                        newsWoffer = Instantiate(
                                                SessionHandler.instance.serverDataConfigHandler.specialOfferBonusObject,
                                                Vector3.zero,
                                                Quaternion.identity) as
                                            GameObject;
                                        break;
                                }

                                gridSpecialOfferPack.GetChild(i + 1).gameObject.SetActive(true);
                                gridSpecialOfferPack.GetChild(i + 1).GetComponent<Image>().enabled = false;
                                newsWoffer.transform.SetParent(gridSpecialOfferPack.GetChild(i + 1));

                                newsWoffer.transform.GetComponent<RectTransform>().anchoredPosition =
                                    new Vector3(79, 140.45f, 1);

                                newsWoffer.transform.localScale = Vector3.one;

                                offerStackList.Add(newsWoffer.GetComponent<OfferStack>());
                                // Payers and offer-converted payers both pass Payer, so
                                // SetOfferStackValues handles them the same way.
                                SetOfferStackValues(newsWoffer.GetComponent<OfferStack>(), i, TypeOfPayer.Payer);
                            }

                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes price, sku, amounts, bonus texts and multiplier badges for one config-driven stack.
    /// The payer type picks nonPayerData or payerData, and offerDataIndex selects the entry.
    /// Multipliers here are percentages, 100 meaning no bonus.
    /// </summary>
    private void SetOfferStackValues(OfferStack offerStack, int offerDataIndex, TypeOfPayer typeOfPayer)
    {
        switch (typeOfPayer)
        {
            case TypeOfPayer.NonPayer:
                // Localized prices are used once element 0 is no longer "null". Every non-payer
                // stack shows the same price, picked by the current offer period: index 2 for
                // Monthly, 1 for Fortnightly and 0 otherwise.
                if (nonPayerOfferLocalizedPrices[0] != "null")
                {
                    switch (Global.currentOfferType)
                    {
                        case "Monthly":
                            offerStack.buyPrice.text = nonPayerOfferLocalizedPrices[2];
                            break;
                        case "Fortnightly":
                            offerStack.buyPrice.text = nonPayerOfferLocalizedPrices[1];
                            break;
                        default:
                            offerStack.buyPrice.text = nonPayerOfferLocalizedPrices[0];
                            break;
                    }
                }

                else
                    offerStack.buyPrice.text =
                        SessionHandler.instance.serverDataConfigHandler.nonPayerData[
                            offerDataIndex].offer_DefaultPrice;

                offerStack.sku =
                    SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].offer_Sku;
                // Coin texts and badges are set only when coins are enabled for the offer;
                // otherwise the prefab's texts remain.
                if (SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].coin_IsEnabled ==
                    1)
                {
                    offerStack.coinAmountText.text =
                        SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex]
                            .coin_Amount.ToString();
                    // Bonus = amount × multiplier / 100 with integer division. For example, 5000
                    // coins at 200 show 10000, and 333 at 150 show 499.
                    offerStack.coinBonusAmountText.text =
                        ((SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex]
                              .coin_Amount *
                          SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex]
                              .coin_multiplier) / 100)
                        .ToString();
                    // Only 100, 200 and 300 change the badges. Any other multiplier leaves them as
                    // they were.
                    switch (
                        SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].coin_multiplier)
                    {
                        case 100:
                            offerStack.coinMultiplierObjects[0].SetActive(false);
                            offerStack.coinMultiplierObjects[1].SetActive(false);
                            break;
                        case 200:
                            offerStack.coinMultiplierObjects[0].SetActive(true);
                            offerStack.coinMultiplierObjects[1].SetActive(false);
                            break;
                        case 300:
                            offerStack.coinMultiplierObjects[0].SetActive(false);
                            offerStack.coinMultiplierObjects[1].SetActive(true);
                            break;
                    }
                }

                if (SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].gem_IsEnabled ==
                    1)
                {
                    offerStack.gemAmountText.text =
                        SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex]
                            .gem_Amount.ToString();
                    offerStack.gemBonusAmountText.text =
                        ((SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex]
                              .gem_Amount *
                          SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex]
                              .gem_multiplier) / 100)
                        .ToString();
                    switch (
                        SessionHandler.instance.serverDataConfigHandler.nonPayerData[offerDataIndex].gem_multiplier)
                    {
                        case 100:
                            offerStack.gemMultiplierObjects[0].SetActive(false);
                            offerStack.gemMultiplierObjects[1].SetActive(false);
                            break;
                        case 200:
                            offerStack.gemMultiplierObjects[0].SetActive(true);
                            offerStack.gemMultiplierObjects[1].SetActive(false);
                            break;
                        case 300:
                            offerStack.gemMultiplierObjects[0].SetActive(false);
                            offerStack.gemMultiplierObjects[1].SetActive(true);
                            break;
                    }
                }

                break;
            case TypeOfPayer.Payer:
            case TypeOfPayer.OfferConvertedPayer:
                // The payer arrays are indexed by the offer's position, so offerDataIndex must be
                // below 3 here. Outside Monthly and Fortnightly, the server's default price is
                // shown.
                if (payerMonthlyOfferLocalizedPrices[0] != "null")
                {
                    switch (Global.currentOfferType)
                    {
                        case "Monthly":
                            offerStack.buyPrice.text = payerMonthlyOfferLocalizedPrices[offerDataIndex];
                            break;
                        case "Fortnightly":
                            offerStack.buyPrice.text = payerFortnightlyOfferLocalizedPrices[offerDataIndex];
                            break;
                        default:
                            offerStack.buyPrice.text =
                                SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].offer_DefaultPrice;
                            break;
                    }
                }

                else
                    offerStack.buyPrice.text =
                        SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].offer_DefaultPrice;

                offerStack.sku =
                    SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].offer_Sku;
                if (SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].coin_IsEnabled == 1)
                {
                    offerStack.coinAmountText.text =
                        SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex]
                            .coin_Amount.ToString();
                    offerStack.coinBonusAmountText.text =
                        ((SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].coin_Amount *
                          SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex]
                              .coin_multiplier) / 100).ToString
                        ();
                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex]
                        .coin_multiplier)
                    {
                        case 100:
                            offerStack.coinMultiplierObjects[0].SetActive(false);
                            offerStack.coinMultiplierObjects[1].SetActive(false);
                            break;
                        case 200:
                            offerStack.coinMultiplierObjects[0].SetActive(true);
                            offerStack.coinMultiplierObjects[1].SetActive(false);
                            break;
                        case 300:
                            offerStack.coinMultiplierObjects[0].SetActive(false);
                            offerStack.coinMultiplierObjects[1].SetActive(true);
                            break;
                    }
                }

                if (SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].gem_IsEnabled == 1)
                {
                    offerStack.gemAmountText.text =
                        SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].gem_Amount
                            .ToString();
                    offerStack.gemBonusAmountText.text =
                        ((SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].gem_Amount *
                          SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex]
                              .gem_multiplier) / 100)
                        .ToString();
                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[offerDataIndex].gem_multiplier
                    )
                    {
                        case 100:
                            offerStack.gemMultiplierObjects[0].SetActive(false);
                            offerStack.gemMultiplierObjects[1].SetActive(false);
                            break;
                        case 200:
                            offerStack.gemMultiplierObjects[0].SetActive(true);
                            offerStack.gemMultiplierObjects[1].SetActive(false);
                            break;
                        case 300:
                            offerStack.gemMultiplierObjects[0].SetActive(false);
                            offerStack.gemMultiplierObjects[1].SetActive(true);
                            break;
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Starts buying the given sku. It records the payer type and starts the timeout timer once. It
    /// then either begins the purchase at once, or stores the sku and initializes the purchaser.
    /// Offline, it only plays the tap sound and clears the Added flag.
    /// </summary>
    public void PurchaseOffer(string sku)
    {
        // A non-empty skuToBuy marks a request made while the purchaser was still initializing,
        // and in that case no tap sound is played.
        if(string.IsNullOrEmpty(skuToBuy))
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        // The Added flag is cleared here and set again by PurchaseSuccess.
        PlayerPrefsX.SetBool("Added", false);

        if (MenuSystem.CheckInternetConnection())
        {
            previousTypeOfPayer = InAppPurchaseScript.typeOfPayer;

            // Only the first call starts the timer and shows the loading screen. Later calls made
            // while waiting keep the original start time, so the timeout counts from the first
            // tap.
            if (!isOperationTimerStart)
            {
                isOperationTimerStart = true;
                operationStartTime = SessionHandler.instance.currentTimeFromServer;
                InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(true);
                Debug.Log("IAP:: PurchaseCoinItem -> operationStartTime  : " + operationStartTime);
            }


            // With an initialized purchaser, any remembered sku is dropped and the purchase
            // coroutine starts on this component.
            if (CompleteProject.Purchaser.IsInitialized())
            {
                skuToBuy = string.Empty;
                StartCoroutine(ItemPurchaseEventTriggered(sku));
            }

            else
            {
                Debug.Log("IAP:: Initialising on purchase! -> Purchase Offer");
                // Otherwise the sku is kept for after initialization, and no purchase starts here.
                skuToBuy = sku;
                CompleteProject.Purchaser.instance.InitializePurchasing();
            }
        }
    }

    /// <summary>
    /// Coroutine that prepares the reward values for analytics and then asks the purchaser to buy
    /// the sku. It waits for the tap sound to finish first.
    /// </summary>
    private IEnumerator ItemPurchaseEventTriggered(string sku)
    {
        if (!Global.isTPInitialized)
        {
            global::TiltingPoint.TiltingPointSDK.Instance.Initialize();
        }

        // The purchase flow does not start until the sfx source has stopped playing.
        yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);

        // Any exception in this block, such as an index past the end of the config arrays, is
        // swallowed. In that case the purchase is not started, and the wait ends through the
        // timeout in Update.
        try
        {
            InAppPurchaseScript.productSKU = sku;
            // Known skus set Global.sKUGCValue and sKUPCValue to base plus bonus, where bonus =
            // base × multiplier / 100. For example, 5000 coins at 200 give 5000 + 10000 = 15000.
            // Skus not listed keep the previous values.
            switch (sku)
            {
                // All three non-payer combo skus read nonPayerData[0].
                case "combo_pack_npu_starter_offern":
                case "combo_pack_npu_fortnightly_offern":
                case "combo_pack_npu_monthly_offern":
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                    int gemMul = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                    int coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount *
                                         offerPercent / 100;
                    int GemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount *
                                         gemMul / 100;

                    Global.sKUGCValue =
                        (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.sKUPCValue =
                        (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount + GemsAmountPerc)
                        .ToString();
                    break;
                // Payer monthly and fortnightly offers 1, 2 and 3 read payerData entries 0, 1 and
                // 2.
                case "combo_pack_pu_monthly_offer1n":
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount *
                                     offerPercent / 100;
                    GemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount *
                                     gemMul / 100;

                    Global.sKUGCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.sKUPCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + GemsAmountPerc)
                        .ToString();
                    break;
                case "combo_pack_pu_monthly_offer2n":
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount *
                                     offerPercent / 100;
                    GemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * gemMul /
                                     100;

                    Global.sKUGCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.sKUPCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + GemsAmountPerc)
                        .ToString();
                    break;
                case "combo_pack_pu_monthly_offer3n":
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount *
                                     offerPercent / 100;
                    GemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount * gemMul /
                                     100;

                    Global.sKUGCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.sKUPCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + GemsAmountPerc)
                        .ToString();
                    break;
                case "combo_pack_pu_fortnightly_offer1n":
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount *
                                     offerPercent / 100;
                    GemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount *
                                     gemMul / 100;

                    Global.sKUGCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.sKUPCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + GemsAmountPerc)
                        .ToString();
                    break;
                case "combo_pack_pu_fortnightly_offer2n":
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount *
                                     offerPercent / 100;
                    GemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount * gemMul /
                                     100;

                    Global.sKUGCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.sKUPCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + GemsAmountPerc)
                        .ToString();
                    break;
                case "combo_pack_pu_fortnightly_offer3n":
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount *
                                     offerPercent / 100;
                    GemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount *
                                     offerPercent / 100;
                    Global.sKUGCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.sKUPCValue =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + GemsAmountPerc)
                        .ToString();
                    break;
                // Picnic packs use fixed amounts instead of config data. For example, a 15000 base
                // plus a 30000 bonus gives 45000 coins and no gems.
                case "coin_pack2_npu_picnic_offner":
                    offerPercent = 200;
                    coinAmountPerc = 30000;
                    GemsAmountPerc = 0;
                    Global.sKUGCValue =
                        (15000 + coinAmountPerc).ToString();
                    Global.sKUPCValue =
                        "0";
                    break;
                case "coin_pack3_npu_picnic_ofnfer":
                    offerPercent = 200;
                    coinAmountPerc = 70000;
                    GemsAmountPerc = 0;
                    Global.sKUGCValue =
                        (35000 + coinAmountPerc).ToString();
                    Global.sKUPCValue =
                        "0";
                    break;
                case "coin_pack4_pu_picnic_ofnfer":
                    offerPercent = 200;
                    coinAmountPerc = 200000;
                    GemsAmountPerc = 0;
                    Global.sKUGCValue =
                        (100000 + coinAmountPerc).ToString();
                    Global.sKUPCValue =
                        "0";
                    break;
                case "coin_pack6_pu_picnic_offner":
                    offerPercent = 300;
                    coinAmountPerc = 3000000;
                    GemsAmountPerc = 0;
                    Global.sKUGCValue =
                        (1000000 + coinAmountPerc).ToString();
                    Global.sKUPCValue =
                        "0";
                    break;
                case "gem_pack3_npu_picnic_ofnfer":
                    gemMul = 200;
                    GemsAmountPerc = 120;
                    coinAmountPerc = 0;
                    Global.sKUGCValue =
                        "0";
                    Global.sKUPCValue =
                        (60 + GemsAmountPerc).ToString();
                    break;
                case "gem_pack4_pu_picnic_offner":
                    gemMul = 200;
                    GemsAmountPerc = 600;
                    coinAmountPerc = 0;
                    Global.sKUGCValue =
                        "0";
                    Global.sKUPCValue =
                        (300 + GemsAmountPerc).ToString();
                    break;
                case "gem_pack5_npu_picnic_ofnfer":
                    gemMul = 200;
                    GemsAmountPerc = 250;
                    coinAmountPerc = 0;
                    Global.sKUGCValue =
                        "0";
                    Global.sKUPCValue =
                        (125 + GemsAmountPerc).ToString();
                    break;
                case "gem_pack6_pu_picnic_offner":
                    gemMul = 300;
                    GemsAmountPerc = 15000;
                    coinAmountPerc = 0;
                    Global.sKUGCValue =
                        "0";
                    Global.sKUPCValue =
                        (5000 + GemsAmountPerc).ToString();
                    break;
                // The picnic combo gives 100000 + 300000 = 400000 coins and 750 + 2250 = 3000
                // gems.
                case "combo_pack_pu_picnic_offner":
                    gemMul = 300;
                    GemsAmountPerc = 2250;
                    offerPercent = 300;
                    coinAmountPerc = 300000;
                    Global.sKUGCValue =
                        (100000 + coinAmountPerc).ToString();
                    Global.sKUPCValue =
                        (750 + GemsAmountPerc).ToString();
                    break;
            }

            // The tapped sku is kept in tapItemSKU, which the string PurchaseSuccess falls back to
            // when it receives a null sku.
            InAppPurchaseScript.tapItemSKU = InAppPurchaseScript.productSKU;
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_iap_tapped);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
            // Three analytics events mark the tap before BuyConsumable hands the sku to the
            // purchaser. Rewards are not credited here.
            CompleteProject.Purchaser.instance.BuyConsumable(sku);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Credits a completed purchase of a config-driven or event stack. It sets the granted amounts
    /// in Global and starts the coin animation from the bought stack. It then sends analytics and
    /// verification, updates spender segments, and closes the loading state and timer.
    /// </summary>
    public void PurchaseSuccess(string sku, string receipt)
    {
        // A null sku keeps the sku recorded when the purchase was tapped.
        if (sku != null)
        {
            InAppPurchaseScript.tapItemSKU = sku;
        }
        PlayerPrefsX.SetBool("Added", true);
        Global.sourceType = "IAP Purchase";
        Global.sourceName = "SKU_" + InAppPurchaseScript.tapItemSKU;
        if (InAppPurchaseScript.tapItemSKU != null)
        {
            // For the known combo skus, the granted total is base plus percentage bonus from the
            // same config entry used at purchase time. The animation starts from the stack whose
            // list index matches that entry, so offerStackList must hold at least that many
            // stacks.
            switch (InAppPurchaseScript.tapItemSKU)
            {
                case "combo_pack_npu_starter_offern":
                case "combo_pack_npu_fortnightly_offern":
                case "combo_pack_npu_monthly_offern":
                    InAppPurchaseScript.instance.isInApp = true;
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_multiplier;
                    int gemMul = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_multiplier;
                    int coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount *
                                         offerPercent / 100;
                    int gemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount *
                                         gemMul / 100;
                    Global.gcSourced =
                        (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.pcSourced = (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount +
                                        gemsAmountPerc).ToString();

                    Global.gcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].coin_Amount + coinAmountPerc);
                    Global.pcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].gem_Amount + gemsAmountPerc);
                    Global.noOfPurchasesDone++;

                    InAppPurchaseScript.instance.packRequested = PackRequested.npu_starter_offer;

                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    Global.pitchResult = "null";

                    // offerType decides what flies: gems only, coins only, or both for combo and
                    // bonus offers.
                    switch (SessionHandler.instance.serverDataConfigHandler.nonPayerData[0].offerType)
                    {
                        case (int) OfferType.GemGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[0].gameObject.transform.position, false, true);
                            break;
                        case (int) OfferType.CoinGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[0].gameObject.transform.position, true, false);
                            break;
                        case (int) OfferType.BothCoinAndGem:
                        case (int) OfferType.BonusGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[0].gameObject.transform.position, true, true);
                            break;
                    }

                    break;
                case "combo_pack_pu_monthly_offer1n":
                    InAppPurchaseScript.instance.isInApp = true;
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount *
                                     offerPercent / 100;
                    gemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount *
                                     gemMul / 100;
                    Global.gcSourced =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.pcSourced = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount +
                                        gemsAmountPerc).ToString();

                    Global.gcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinAmountPerc);
                    Global.pcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + gemsAmountPerc);
                    Global.noOfPurchasesDone++;

                    InAppPurchaseScript.instance.packRequested = PackRequested.pu_monthly_offer1;

                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    Global.pitchResult = "null";

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[0].offerType)
                    {
                        case (int) OfferType.GemGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[0].gameObject.transform.position, false, true);
                            break;
                        case (int) OfferType.CoinGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[0].gameObject.transform.position, true, false);
                            break;
                        case (int) OfferType.BothCoinAndGem:
                        case (int) OfferType.BonusGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[0].gameObject.transform.position, true, true);
                            break;
                    }
                    break;
                case "combo_pack_pu_monthly_offer2n":
                    InAppPurchaseScript.instance.isInApp = true;
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount *
                                     offerPercent / 100;
                    gemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount *
                                     gemMul / 100;
                    Global.gcSourced =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.pcSourced = (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount +
                                        gemsAmountPerc).ToString();
                    Global.gcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinAmountPerc);
                    Global.pcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + gemsAmountPerc);
                    Global.noOfPurchasesDone++;

                    InAppPurchaseScript.instance.packRequested = PackRequested.pu_monthly_offer2;

                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    Global.pitchResult = "null";

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[1].offerType)
                    {
                        case (int) OfferType.GemGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[1].gameObject.transform.position, false, true);
                            break;
                        case (int) OfferType.CoinGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[1].gameObject.transform.position, true, false);
                            break;
                        case (int) OfferType.BothCoinAndGem:
                        case (int) OfferType.BonusGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[1].gameObject.transform.position, true, true);
                            break;
                    }
                    break;
                case "combo_pack_pu_monthly_offer3n":
                    InAppPurchaseScript.instance.isInApp = true;
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount *
                                     offerPercent / 100;
                    gemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount *
                                     gemMul / 100;
                    Global.gcSourced =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.pcSourced = (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount +
                                        gemsAmountPerc).ToString();
                    Global.gcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinAmountPerc);
                    Global.pcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + gemsAmountPerc);
                    Global.noOfPurchasesDone++;

                    InAppPurchaseScript.instance.packRequested = PackRequested.pu_monthly_offer3;

                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    Global.pitchResult = "null";

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[2].offerType)
                    {
                        case (int) OfferType.GemGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[2].gameObject.transform.position, false, true);
                            break;
                        case (int) OfferType.CoinGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[2].gameObject.transform.position, true, false);
                            break;
                        case (int) OfferType.BothCoinAndGem:
                        case (int) OfferType.BonusGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[2].gameObject.transform.position, true, true);
                            break;
                    }
                    break;
                case "combo_pack_pu_fortnightly_offer1n":
                    InAppPurchaseScript.instance.isInApp = true;
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount *
                                     offerPercent / 100;
                    gemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount *
                                     gemMul / 100;
                    Global.gcSourced =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.pcSourced = (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount +
                                        gemsAmountPerc).ToString();
                    Global.gcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].coin_Amount + coinAmountPerc);
                    Global.pcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[0].gem_Amount + gemsAmountPerc);
                    Global.noOfPurchasesDone++;

                    InAppPurchaseScript.instance.packRequested = PackRequested.pu_fortnightly_offer1;

                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    Global.pitchResult = "null";

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[0].offerType)
                    {
                        case (int) OfferType.GemGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[0].gameObject.transform.position, false, true);
                            break;
                        case (int) OfferType.CoinGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[0].gameObject.transform.position, true, false);
                            break;
                        case (int) OfferType.BothCoinAndGem:
                        case (int) OfferType.BonusGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[0].gameObject.transform.position, true, true);
                            break;
                    }
                    break;
                case "combo_pack_pu_fortnightly_offer2n":
                    InAppPurchaseScript.instance.isInApp = true;
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_multiplier;
                    gemMul = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount *
                                     offerPercent / 100;
                    gemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount *
                                     gemMul / 100;
                    Global.gcSourced =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.pcSourced = (SessionHandler.instance.serverDataConfigHandler.payerData[1]
                        .gem_Amount + gemsAmountPerc).ToString();
                    Global.gcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].coin_Amount + coinAmountPerc);
                    Global.pcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[1].gem_Amount + gemsAmountPerc);
                    Global.noOfPurchasesDone++;

                    InAppPurchaseScript.instance.packRequested = PackRequested.pu_fortnightly_offer2;

                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    Global.pitchResult = "null";

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[1].offerType)
                    {
                        case (int) OfferType.GemGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[1].gameObject.transform.position, false, true);
                            break;
                        case (int) OfferType.CoinGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[1].gameObject.transform.position, true, false);
                            break;
                        case (int) OfferType.BothCoinAndGem:
                        case (int) OfferType.BonusGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[1].gameObject.transform.position, true, true);
                            break;
                    }
                    break;
                case "combo_pack_pu_fortnightly_offer3n":
                    InAppPurchaseScript.instance.isInApp = true;
                    offerPercent = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_multiplier;
                    coinAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount *
                                     offerPercent / 100;
                    gemsAmountPerc = SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount *
                                     offerPercent / 100;
                    Global.gcSourced =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinAmountPerc)
                        .ToString();
                    Global.pcSourced =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2]
                            .gem_Amount + gemsAmountPerc).ToString();
                    Global.gcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].coin_Amount + coinAmountPerc);
                    Global.pcSourcedDouble =
                        (SessionHandler.instance.serverDataConfigHandler.payerData[2].gem_Amount + gemsAmountPerc);
                    Global.noOfPurchasesDone++;

                    InAppPurchaseScript.instance.packRequested = PackRequested.pu_fortnightly_offer3;

                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    Global.pitchResult = "null";

                    switch (SessionHandler.instance.serverDataConfigHandler.payerData[2].offerType)
                    {
                        case (int) OfferType.GemGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[2].gameObject.transform.position, false, true);
                            break;
                        case (int) OfferType.CoinGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[2].gameObject.transform.position, true, false);
                            break;
                        case (int) OfferType.BothCoinAndGem:
                        case (int) OfferType.BonusGold:
                            InAppPurchaseScript.instance.CoinLerpAnim(
                                offerStackList[2].gameObject.transform.position, true, true);
                            break;
                    }
                    break;
            }

            // Stacks whose sku matches are credited from what they display: the active badge gives
            // the multiplier and the amount texts give the base. Skus containing "starter" are
            // skipped. A sku also handled by the switch above gets its values recomputed here and
            // its animation started again.
            for (int i = 0; i < offerStackList.Count; i++)
            {
                if (offerStackList[i].sku == sku)
                {
                    if (!sku.Contains("starter"))
                    {
                        InAppPurchaseScript.instance.isInApp = true;
                        int coinMul = 100;
                        int gemMul = 100;
                        int coinAmountPerc = 0;
                        int gemsAmountPerc = 0;

                        // The 3X badge is checked first: 3X gives 300, 2X gives 200, and no badge
                        // gives 100. Coin badges are read with activeSelf, gem badges with
                        // activeInHierarchy.
                        if (offerStackList[i].coinMultiplierObjects.Length > 0)
                        {
                            if (offerStackList[i].coinMultiplierObjects[1].activeSelf)
                            {
                                coinMul = 300;
                            }
                            else if (offerStackList[i].coinMultiplierObjects[0].activeSelf)
                            {
                                coinMul = 200;
                            }
                            else
                            {
                                coinMul = 100;
                            }
                        }

                        if (offerStackList[i].gemMultiplierObjects.Length > 0)
                        {
                            if (offerStackList[i].gemMultiplierObjects[1].activeInHierarchy)
                            {
                                gemMul = 300;
                            }
                            else if (offerStackList[i].gemMultiplierObjects[0].activeInHierarchy)
                            {
                                gemMul = 200;
                            }
                            else
                            {
                                gemMul = 100;
                            }
                        }

                        int coinAmount = 0;
                        int gemAmount = 0;

                        // Commas are stripped before parsing, so "10,000" reads as 10000. A
                        // missing or empty text counts as 0.
                        if (offerStackList[i].coinAmountText
                            && offerStackList[i].coinAmountText.text.Replace(",", string.Empty) != string.Empty)
                        {
                            coinAmount = int.Parse(offerStackList[i].coinAmountText.text.Replace(",", string.Empty));
                        }

                        if (offerStackList[i].gemAmountText
                            && offerStackList[i].gemAmountText.text.Replace(",", string.Empty) != string.Empty)
                        {
                            gemAmount = int.Parse(offerStackList[i].gemAmountText.text.Replace(",", string.Empty));
                        }

                        // For example, 10000 coins under the 3X badge give 10000 + 30000 = 40000.
                        coinAmountPerc = coinAmount * coinMul / 100;
                        gemsAmountPerc = gemAmount * gemMul / 100;

                        Global.gcSourced = (coinAmount + coinAmountPerc).ToString();
                        Global.pcSourced = (gemAmount + gemsAmountPerc).ToString();

                        Global.gcSourcedDouble = (coinAmount + coinAmountPerc);
                        Global.pcSourcedDouble = (gemAmount + gemsAmountPerc);
                        Global.noOfPurchasesDone++;

                        bool giveCoins = false;
                        bool giveGems = false;


                        // The sku text decides what is granted: "coin" gives coins, otherwise
                        // "gem" gives gems, and anything else gives both.
                        if (sku.Contains("coin"))
                        {
                            giveCoins = true;
                        }

                        else if (sku.Contains("gem"))
                        {
                            giveGems = true;
                        }

                        else
                        {
                            giveCoins = true;
                            giveGems = true;
                        }

                        // Enum.Parse needs the sku to be a PackRequested member name and throws
                        // ArgumentException otherwise.
                        InAppPurchaseScript.instance.packRequested =
                            (PackRequested) Enum.Parse(typeof(PackRequested), sku);
                        InAppPurchaseScript.instance.CoinLerpAnim(
                            offerStackList[i].gameObject.transform.position, giveCoins, giveGems);
                    }
                }
            }
        }

        // The offer and pitch markers are reset for every successful purchase, matched or not.
        Global.offerID = "null";
        Global.pitchResult = "null";
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_succesful);
        #region validate receipt Adjust
        // Verification runs only when a price string has been recorded. Any exception from it is
        // swallowed, so the rest of the success handling still runs.
        if (!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
        {
            try
            {
                Double revenue = InAppPurchaseScript.instance.CurrencyToDouble(Global.IAPPrice);

                Dictionary<string, string> customPurchaseParameters = new Dictionary<string, string>();
                customPurchaseParameters.Add("Sku", InAppPurchaseScript.purchasedSKU);
                customPurchaseParameters.Add("OrderID", InAppPurchaseScript.transaction_id);

                // The stored sku, token and payload are sent for verification, with
                // VerificationInfoDelegate as the callback.
                com.adjust.sdk.purchase.AdjustPurchase.VerifyPurchaseAndroid(InAppPurchaseScript.purchasedSKU, InAppPurchaseScript.purchaseToken, InAppPurchaseScript.payLoad, new System.Action<com.adjust.sdk.purchase.ADJPVerificationInfo>(InAppPurchaseScript.instance.VerificationInfoDelegate),
                    "AdjustPurchase");

                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_double_verification_initiated);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        // The purchase count already includes this purchase. Exactly 1, 2 or 5 purchases set the
        // matching segment flag once and report it to the analytics manager and the SDK's custom
        // event tracker; other counts send nothing.
        switch (Global.noOfPurchasesDone)
        {
            case 1:
                if (!Global.seg_container[15])
                {
                    Global.seg_container[15] = true;
                    Global.seg_temp_container[15] = true;

                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender);
                    global::TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender.ToString(),
                            null);
                }

                break;
            case 2:
                if (!Global.seg_container[16])
                {
                    Global.seg_container[16] = true;
                    Global.seg_temp_container[16] = true;

                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender);
                    global::TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender.ToString(),
                            null);
                }

                break;
            case 5:
                if (!Global.seg_container[17])
                {
                    Global.seg_container[17] = true;
                    Global.seg_temp_container[17] = true;

                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender);
                    global::TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender.ToString(),
                            null);
                }

                break;
        }

        // Clearing the timer flag here stops Update from reporting a timeout for this purchase.
        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
        isOperationTimerStart = false;
        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
        MainMenuState.instance.UpdateTreasury();
        // tapItemSKU is emptied, so a later success without a sku has nothing to fall back to.
        InAppPurchaseScript.tapItemSKU = string.Empty;
    }


    /// <summary>
    /// Credits a purchase of a cascade stack. It takes amounts from the parsed element and uses
    /// index to find the animation's start point in offerStackElements. The closing steps are the
    /// same as in the string overload.
    /// </summary>
    public void PurchaseSuccess(int index, string receipt, OfferStackElement element)
    {
        if (element.skuName != null)
        {
            InAppPurchaseScript.tapItemSKU = element.skuName;
        }

        PlayerPrefsX.SetBool("Added", true);
        Global.sourceType = "IAP Purchase";
        Global.sourceName = "SKU_" + InAppPurchaseScript.tapItemSKU;

        int gemMul = 0;
        if (InAppPurchaseScript.tapItemSKU != null)
        {
            InAppPurchaseScript.instance.isInApp = true;
            // Here the multiplier is a plain factor, not a percentage, and no separate bonus is
            // added. For example, coinRewarded 1000 with multiplier 3 gives 3000.
            offerPercent = int.Parse(element.offerCoinMultipier);
            gemMul = int.Parse(element.offerGemMultipier);
            int coinAmountPerc = int.Parse(element.coinRewarded) * offerPercent;
            int gemsAmountPerc = int.Parse(element.gemRewarded) * gemMul;

            Global.gcSourced = coinAmountPerc.ToString();
            Global.pcSourced = gemsAmountPerc.ToString();

            Global.gcSourcedDouble = (coinAmountPerc);
            Global.pcSourcedDouble = (gemsAmountPerc);
            Global.noOfPurchasesDone++;

            bool giveCoins = false;
            bool giveGems = false;


            // Coins and gems are animated only when their base amount is positive.
            if (int.Parse(element.coinRewarded) > 0)
            {
                giveCoins = true;
            }

            if (int.Parse(element.gemRewarded) > 0)
            {
                giveGems = true;
            }

            // PackRequested.cascade marks the pack as server-driven, and the element is handed to
            // InAppPurchaseScript with it.
            InAppPurchaseScript.instance.packRequested = PackRequested.cascade;
            InAppPurchaseScript.instance.purchasedElement = element;
            InAppPurchaseScript.instance.CoinLerpAnim(
                offerStackElements[index].gameObject.transform.position, giveCoins, giveGems);
            Global.pitchResult = "null";
        }

        Global.offerID = "null";
        Global.pitchResult = "null";
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_succesful);

        string offerDescription = string.Empty;

        if (offerPercent > 0)
        {
            offerDescription += string.Empty + offerPercent + "x Coins ";
        }

        if (gemMul > 0)
        {
            offerDescription += string.Empty + gemMul + "x Gems";
        }


        // The source name is set again from the element's own sku, which replaces the one taken
        // from tapItemSKU above.
        Global.sourceType = "IAP Purchase";
        Global.sourceName = "SKU_" + element.skuName;

        #region validate receipt Adjust
        if (!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
        {
            try
            {
                Double revenue = InAppPurchaseScript.instance.CurrencyToDouble(Global.IAPPrice);

                Dictionary<string, string> customPurchaseParameters = new Dictionary<string, string>();
                customPurchaseParameters.Add("Sku", InAppPurchaseScript.purchasedSKU);
                customPurchaseParameters.Add("OrderID", InAppPurchaseScript.transaction_id);

                com.adjust.sdk.purchase.AdjustPurchase.VerifyPurchaseAndroid(InAppPurchaseScript.purchasedSKU, InAppPurchaseScript.purchaseToken, InAppPurchaseScript.payLoad, new System.Action<com.adjust.sdk.purchase.ADJPVerificationInfo>(InAppPurchaseScript.instance.VerificationInfoDelegate),
                    "AdjustPurchase");

                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_double_verification_initiated);
            }
            catch (Exception)
            {

            }
        }
        #endregion

        switch (Global.noOfPurchasesDone)
        {
            case 1:
                if (!Global.seg_container[15])
                {
                    Global.seg_container[15] = true;
                    Global.seg_temp_container[15] = true;

                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender);
                    global::TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender.ToString(),
                            null);
                }

                break;
            case 2:
                if (!Global.seg_container[16])
                {
                    Global.seg_container[16] = true;
                    Global.seg_temp_container[16] = true;

                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender);
                    global::TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender.ToString(),
                            null);
                }

                break;
            case 5:
                if (!Global.seg_container[17])
                {
                    Global.seg_container[17] = true;
                    Global.seg_temp_container[17] = true;

                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender);
                    global::TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender.ToString(),
                            null);
                }

                break;
        }


        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
        isOperationTimerStart = false;
        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
        MainMenuState.instance.UpdateTreasury();
        InAppPurchaseScript.tapItemSKU = string.Empty;
    }


    /// <summary>
    /// Drives the purchase timeout. Once the timer reaches operationTimeOutValue it ends the
    /// waiting state and shows the server issue popup.
    /// </summary>
    void Update()
    {
        // The timer advances only while the app has focus, so time spent in the background does
        // not count toward the timeout.
        if (Application.isFocused)
        {
            if (isOperationTimerStart)
            {
                // This fires at most once per unscaled second: unscaleTime moves to now and tick
                // grows by one.
                if (unscaleTime + 1 <= Time.unscaledTime)
                {
                    unscaleTime = Time.unscaledTime;
                    tick++;

                    // operationTimer minus operationStartTime is exactly tick seconds, so with the
                    // default value the timeout triggers on the 60th tick.
                    operationTimer = operationStartTime.AddSeconds(tick);

                    if ((operationTimer - operationStartTime).TotalSeconds >= operationTimeOutValue)
                    {
                        // On timeout, the pending-purchase markers below are reset, the
                        // purchaser's initializing flag is cleared, and no-response and concluded
                        // analytics are sent.
                        tick = 0;
                        isOperationTimerStart = false;
                        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
                        MainMenuState.instance.ShowIAPServerIssuePopUp();
                        InAppPurchaseScript.itemToBuy = InAppPurchaseScript.ItemToBuy.None;

                        InAppPurchaseScript.itemIndexToBuy = -1;
                        OfferStack.gemBonusAmount=OfferStack.coinBonusAmount=OfferStack.skuToBuy= string.Empty;
                        MiniStoreScript.valToBuy = -1;
                        skuToBuy = string.Empty;
                        PersistentStarterPackSystem.skuToBuy = string.Empty;
                        CompleteProject.Purchaser.isInitialising = false;

                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_no_response);
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_process_concluded);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resets the grid to its anchored origin and enables scrolling only when four or more slots
    /// are active; for example, three active slots leave the scroll rect disabled. A missing
    /// reference or an inactive object makes it return without changes.
    /// </summary>
    public void SetGrid()
    {
        if (InAppPurchaseScript.instance == null)
        {
            return;
        }

        if (InAppPurchaseScript.instance.iAPMenuUIElements == null)
        {
            return;
        }

        if (!gameObject.activeSelf)
        {
            return;
        }

        if (gridSpecialOfferPack == null)
        {
            return;
        }

        if (gridSpecialOfferPack.GetComponent<RectTransform>() == null)
        {
            return;
        }

        // The scroll content goes back to its anchored origin on every call, so a rebuilt grid
        // starts at its first slot.
        gridSpecialOfferPack.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        int childCount = 0;

        int packsCount = gridSpecialOfferPack.transform.childCount;
        for (int i = 0; i < packsCount; i++)
        {
            if (gridSpecialOfferPack.transform.GetChild(i).gameObject.activeSelf)
                childCount += 1;
        }

        // Fewer than four active slots disable scrolling.
        if (childCount < 4)
        {
            specialOfferScrollRect.enabled = false;
        }
        else
        {
            specialOfferScrollRect.enabled = true;
        }
    }

    /// <summary>
    /// Entry point for new cascade data. It restarts the single offer-watch coroutine, then
    /// evaluates the data unless the splash scene is active.
    /// </summary>
    public void SetCascadeData(JSONNode node, List<Sprite> sprites)
    {
        if (ServerIAPHandler.Instance)
        {
            try
            {
                // The coroutine runs on the ServerIAPHandler's MonoBehaviour and its handle is
                // static, so stopping the old loop first keeps exactly one running. Exceptions
                // while doing so are ignored.
                if (offerCoroutine == null)
                    offerCoroutine = ServerIAPHandler.Instance.GetMonoBehaviour().StartCoroutine(CheckOfferChanges());
                else
                {
                    ServerIAPHandler.Instance.GetMonoBehaviour().StopCoroutine(offerCoroutine);
                    offerCoroutine = ServerIAPHandler.Instance.GetMonoBehaviour().StartCoroutine(CheckOfferChanges());
                }
            }
            catch (Exception)
            {
            }
        }

        // In the splash scene only the watch loop starts, and that loop waits for the scene to
        // change before its first check.
        if(!SceneManager.GetActiveScene().name.Equals("Splash"))
        CheckCascadeData(node, sprites, true);
    }

    /// <summary>
    /// Chooses the offer list to show: the lowest priority level whose entries all pass
    /// ValidateList. Along the way it marks stored offers as expired and may show the event-end
    /// popup. When the chosen list differs from the previous one, it resets or schedules popups and
    /// rebuilds the grid; it then updates the persistent starter pack.
    /// </summary>
    public void CheckCascadeData(JSONNode node, List<Sprite> sprites, bool instantiate)
    {
        // While the handler defers offers to the next session, nothing is evaluated.
        if (ServerIAPHandler.checkOfferInNextSession)
        {
            return;
        }

        if (node == null)
        {
            return;
        }

        // Evaluation goes on only when the offerData entry's Value string is empty and the entry
        // exists.
        if (!string.IsNullOrEmpty(node["offerData"].Value))
        {
            return;
        }

        if (node["offerData"] == null)
        {
            return;
        }

        // Whatever the caller passed, the list below is rebuilt whenever it differs from
        // prevFinalList.
        instantiate = true;

        JSONNode offerData = node["offerData"];

        // Entries with id starterPack are removed unless the old starter pack variant is active. A
        // failure is logged and the data used as it stands.
        if (SwrveManager.GetInstance().starterPackType != StarterPackType.var_old_starter_pack)
        {
            try
            {
                for (int i = 0; i < offerData.AsArray.Count; i++)
                {
                    if (offerData[i]["id"].Equals("starterPack"))
                        offerData.Remove(i);
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Exception in removing starter pack  : " + e.Message);
            }
        }

        // Levels run from 0 up to the highest priority present, inclusive, and the first level
        // whose list validates is taken. If no level validates, finalList stays empty and
        // priorityVal ends one above the highest level; with levels 0 to 2, it ends at 3.
        int priorityVal = 0;
        int noOfPriors = GetNoOfPriorities(offerData);

        List<JSONNode> finalList = new List<JSONNode>();

        for (; priorityVal <= noOfPriors; priorityVal++)
        {
            JSONNode priorityData = offerData;
            List<JSONNode> presentPriority = GetPriorityList(priorityVal, priorityData);

            if (ValidateList(presentPriority, priorityVal))
            {
                finalList = presentPriority;
                break;
            }

            // finalList is still empty whenever this line runs, so All returns true and every
            // stored record is checked for expiry.
            List<IAPElementData> presentlyPresentElements = elementDataList.list.FindAll(x => finalList.All(y => y["id"] == x.id));
            for (int i = 0; i < presentlyPresentElements.Count; i++)
            {
                if (!presentlyPresentElements[i].isExpired)
                {
                    for (int m = 0; m < priorityData.AsArray.Count; m++)
                    {
                        if (priorityData[m]["id"] == presentlyPresentElements[i].id)
                        {
                            // The end is endDate when set, otherwise startDate plus validDays.
                            // When both are "-1", the end keeps DateTime's default minimum value
                            // and the offer counts as ended.
                            DateTime endDate= new DateTime();
                            if (!priorityData[m]["endDate"].ToString().Contains("-1"))
                            {
                                endDate = DateTime.Parse(priorityData[m]["endDate"]);
                            }
                            else if (!priorityData[m]["startDate"].ToString().Contains("-1"))
                            {
                                endDate = DateTime.Parse(priorityData[m]["startDate"]);
                                endDate = endDate.AddDays(int.Parse(priorityData[m]["validDays"]));
                            }
                            
                            // An expired record is flagged once. If it still had purchases left,
                            // its id is kept in isItemExpired for the end-popup check below.
                            if (endDate <=SessionHandler.instance.currentTimeFromServer)
                            {
                                presentlyPresentElements[i].isExpired = true;

                                if (int.Parse(presentlyPresentElements[i].maxCount) > 0)
                                {
                                    isItemExpired = presentlyPresentElements[i].id;
                                }
                            }
                        }
                    }
                }
            }

            // For the kept id, the end popup is shown only if the offer defines one, the event
            // offer has been shown and the end popup has not been shown yet. Offer data is saved
            // and the id cleared in every case.
            if (!string.IsNullOrEmpty(isItemExpired))
            {
                for (int m = 0; m < priorityData.AsArray.Count; m++)
                {
                    if (priorityData[m]["id"] == isItemExpired)
                    {
                        if (!priorityData[m]["offerEndPopup"].ToString().Contains("-1")
                            && ChineseNewYearEvent.IsChineseEventOfferShownOnce && !ChineseNewYearEvent.ChineseOfferEventOverPopupShown)
                        {
                            Debug.LogWarning(">>><<< CheckOfferCompletedPopup >>><<<");

                            ChineseNewYearEvent.instance.chineseOfferEventEndPopup.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = ServerControlLocalization.Get(priorityData[m]["offerEndPopup"].Value.ToString());
                            ChineseNewYearEvent.instance.EnableEventOverPopUp();
                        }

                        Playblazer.PBManager.instance.SaveOfferData();
                        isItemExpired = string.Empty;
                        break;
                    }
                }
            }

        }


        // A second pass over the full server data can show the end popup for any offer whose end
        // has passed.
        CheckOfferCompletedPopup();

        // A list equal to prevFinalList leaves popups and grid as they are.
        if (!CheckLists(finalList, prevFinalList))
        {
            if (instantiate)
            {
                // A new priority level first closes the current popup and hides the offer icons,
                // so the new level's popup can show in this session.
                if (CascadePriority != priorityVal)
                {
                    ResetPopupData();
                }

                // Popups are scheduled before the grid is rebuilt, and the level is stored before
                // InstantiateCascadeList runs.
                CheckPopupData(finalList);
                CascadePriority = priorityVal;
                InstantiateCascadeList(finalList);
            }

            else
            {
                //don't refresh Auto popup density!!!
                if (CascadePriority != priorityVal)
                {
                    ResetPopupData();
                }

                CheckPopupData(finalList);

                if (CascadePriority != priorityVal)
                {
                    CascadePriority = priorityVal;
                    InstantiateCascadeList(finalList);
                }
            }
        }

        // The persistent starter pack check runs only in the new starter pack variant; in every
        // other variant its stacks are destroyed and the offer disabled.
        if (SwrveManager.GetInstance().starterPackType == StarterPackType.var_new_starter_pack)
        {
            if (PersistentStarterPackSystem.instance != null)
                PersistentStarterPackSystem.instance.CheckPersistentOfferTrigger();
        }
        else
        {
            if (PersistentStarterPackSystem.instance != null)
            {
                PersistentStarterPackSystem.instance.DestroyAllPersistentOfferStacks();
                PersistentStarterPackSystem.instance.DisableOffer();
            }
        }


        // Stored last, so the next run compares against the list evaluated now, even when nothing
        // was rebuilt.
        prevFinalList = finalList;
    }

    /// <summary>
    /// Scans the raw server offer data for the first offer whose end has passed and shows the
    /// event-end popup for it. The popup appears only if the event offer was shown and no end popup
    /// has been shown yet.
    /// </summary>
    public void CheckOfferCompletedPopup()
    {
        // Parses the raw server string with the JSONNode type from the purchase namespace,
        // separate from the SimpleJSON nodes used elsewhere here.
        com.adjust.sdk.purchase.JSONNode offerDataNode = com.adjust.sdk.purchase.JSONNode.Parse(
            ServerIAPHandler.serverControlJSONData)[
            "offerData"];

        for (int k = 0; k < offerDataNode.AsArray.Count; k++)
        {
            DateTime endDate;

            // Offers with validDays or maxCount of -1, or with "-1" in offerEndPopup or startDate,
            // are skipped. Both counts must be integer strings.
            if (int.Parse(offerDataNode[k]["validDays"]) == -1 || int.Parse(offerDataNode[k]["maxCount"]) == -1 ||
                offerDataNode[k]["offerEndPopup"].ToString().Contains("-1") ||
                offerDataNode[k]["startDate"].ToString().Contains("-1"))
                continue;

            // The end is endDate when set, otherwise startDate plus validDays, so a start with 7
            // valid days ends exactly seven days later.
            if (!offerDataNode[k]["endDate"].ToString().Contains("-1"))
            {
                endDate = DateTime.Parse(offerDataNode[k]["endDate"]);
            }
            else
            {
                endDate = DateTime.Parse(offerDataNode[k]["startDate"]);
                endDate = endDate.AddDays(int.Parse(offerDataNode[k]["validDays"]));
            }


            if (endDate <= SessionHandler.instance.currentTimeFromServer
                && ChineseNewYearEvent.IsChineseEventOfferShownOnce && !ChineseNewYearEvent.ChineseOfferEventOverPopupShown)
            {
                Debug.LogWarning(">> CheckOfferCompletedPopup 2 <<");

                ChineseNewYearEvent.instance.chineseOfferEventEndPopup.transform.GetChild(0).GetChild(1)
                    .GetComponent<Text>().text = ServerControlLocalization.Get(
                        offerDataNode[k]["offerEndPopup"].Value.ToString());
                ChineseNewYearEvent.instance.EnableEventOverPopUp();
                Playblazer.PBManager.instance.SaveOfferData();
                // At most one popup per call, because the loop stops after showing it.
                break;
            }
        }
    }

    /// <summary>
    /// Compares the 2 JSON lists.here is no supported JSON lists comapring operation in c# so build this
    /// </summary>
    /// <returns><c>true</c>, if both lists hold the same values in the same order, <c>false</c> otherwise.</returns>
    /// <param name="listOne">Offer list.</param>
    /// <param name="listTwo">Old offer list.</param>
    private bool CheckLists(List<JSONNode> listOne, List<JSONNode> listTwo)
    {
        bool matchExists = true;

        // Lists of different lengths never match. Otherwise entries are compared pairwise by their
        // Value text in order, so the same offers in another order count as a change.
        if (listOne.Count != listTwo.Count)
        {
            return false;
        }

        for (int i = 0; i < listOne.Count; i++)
        {
            if (listOne[i].Value.ToString() != listTwo[i].Value.ToString())
            {
                matchExists = false;
            }
        }

        return matchExists;
    }

    /// <summary>
    /// Schedules the popup of the first entry that names a popup id and has showPopUp true; later
    /// entries get none. showPopUp must be a boolean string.
    /// </summary>
    private void CheckPopupData(List<JSONNode> finalList)
    {
        for (int posindex = 0; posindex < finalList.Count; posindex++)
        {
            /////---------------POPUPS-----------------///////////
            if (finalList[posindex]["popUpId"] != "-1")
            {
                if (ServerIAPHandler.Instance &&
                    bool.Parse(finalList[posindex]["showPopUp"]))
                {
                    // The popup coroutine runs on the handler's MonoBehaviour, so it is not tied
                    // to this object being active.
                    ServerIAPHandler.Instance.GetMonoBehaviour()
                        .StartCoroutine(DisplayPopup(finalList[posindex], finalList[posindex]["popUpId"]));
                    break;
                }
            }
            /////---------------POPUPS-----------------///////////
        }
    }

    /// <summary>
    /// Replaces every cascade stack. It destroys the old stacks and hides their slots, then
    /// instantiates one stack per entry into slot i and fills it. Finally it re-evaluates scrolling
    /// and the stack layout.
    /// </summary>
    private void InstantiateCascadeList(List<JSONNode> finalList)
    {
        // Slot j is hidden for each old stack j, and the slots the new list needs are shown again
        // below.
        for (int j = 0; j < offerStackElements.Count; j++)
        {
            if (offerStackElements[j] != null)
            {
                if (offerStackElements[j].gameObject != null)
                {
                    Destroy(offerStackElements[j].gameObject);
                }
            }

            if (gridSpecialOfferPack != null)
            {
                if (gridSpecialOfferPack.childCount > j && gridSpecialOfferPack.GetChild(j) != null)
                {
                    gridSpecialOfferPack.GetChild(j).gameObject.SetActive(false);
                }
            }
        }

        // The list is emptied here, so after the loop below it holds only the new stacks, in entry
        // order.
        offerStackElements.Clear();

        for (int i = 0; i < finalList.Count; i++)
        {
            GameObject currentObject = null;
            
            // type selects the prefab: bonus, gemAndCoin, gem or coin. Any other type leaves
            // currentObject null, and the positioning line below throws.
            if (finalList[i]["type"] == "bonus")
            {
                currentObject = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferBonusObject,Vector3.zero, Quaternion.identity);
            }

            if (finalList[i]["type"] == "gemAndCoin")
            {
                currentObject = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferComboObject,Vector3.zero, Quaternion.identity);
            }

            if (finalList[i]["type"] == "gem")
            {
                currentObject = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferGemObject,Vector3.zero, Quaternion.identity);
            }

            if (finalList[i]["type"] == "coin")
            {
                currentObject = Instantiate(SessionHandler.instance.serverDataConfigHandler.specialOfferCoinObject,Vector3.zero, Quaternion.identity);
            }
            
            if (gridSpecialOfferPack != null)
            {
                // With more entries than slots, the stack is still created and listed but is not
                // parented into the grid.
                if (gridSpecialOfferPack.childCount > i && gridSpecialOfferPack.GetChild(i) != null)
                {
                    gridSpecialOfferPack.GetChild(i).gameObject.SetActive(true);
                    if (gridSpecialOfferPack.GetChild(i).GetComponent<Image>())
                        gridSpecialOfferPack.GetChild(i).GetComponent<Image>().enabled = false;

                    currentObject.transform.SetParent(gridSpecialOfferPack.GetChild(i));
                }
            }
            
            // The same fixed anchored position and unit scale as on the other paths, applied after
            // parenting so the slot's layout does not move it.
            currentObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(79, 140.45f, 1);
            currentObject.transform.localScale = Vector3.one;

            offerStackElements.Add(currentObject.GetComponent<OfferStack>());

            // Passing i keeps offerStackElementData in step, because SetEventStackValues clears it
            // at index 0.
            SetEventStackValues(currentObject.GetComponent<OfferStack>(), i, finalList[i]);
        }

        // Layout is refreshed after all stacks exist, because SetGrid counts the active slots.
        SetGrid();
        ReArrangeIAPStack((int) SwrveManager.GetInstance().iAP_Type);
    }
    /// <summary>
    /// Id of an offer that CheckCascadeData found expired with purchases left. It is cleared once
    /// that offer's end-popup check has run.
    /// </summary>
    private string isItemExpired = string.Empty;

    /// <summary>
    /// Waits for the launch delay, for the daily reward to close and for this component to be
    /// registered on InAppPurchaseScript, then shows the popup.
    /// </summary>
    private IEnumerator DisplayPopup(JSONNode node, string popUpID)
    {
        // launchTime is 1 only until the first ShowPopup call sets it to 0.
        yield return new WaitForSeconds(launchTime);
        yield return new WaitUntil(() => !Global.isShowingDailyReward);
        yield return new WaitUntil(() => InAppPurchaseScript.instance.iAPMenuUIElements != null);
        ShowPopup(node, popUpID);
    }

    /// <summary>
    /// Shows the event offer button with the named asset-bundle sprite and rewires its click
    /// handler. A click either opens the store on tab 3 or re-runs the cascade check so the popup
    /// can show again.
    /// </summary>
    public void ShowIcon(string sprite, bool showPopup)
    {
        ChineseNewYearEvent.instance.chineseOfferButton.transform.GetChild(4).GetChild(0).GetComponent<Image>()
            .sprite =
            ServerIAPHandler.AssetBundleSprites.Find(x => x.name == sprite);
        ChineseNewYearEvent.instance.chineseOfferButton.SetActive(true);

        // Listeners are removed first, so repeated calls do not stack several handlers.
        ChineseNewYearEvent.instance.chineseOfferButton.GetComponent<Button>().onClick.RemoveAllListeners();

        // When the icon should not reopen the popup, a click only switches to the store state and
        // its in-app tab 3, and only if the store state exists.
        if (!showPopup)
        {
            ChineseNewYearEvent.instance.chineseOfferButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (StoreMenuState.instance)
                {
                    StoreMenuState.instance.OnClickStoreState();
                    StoreMenuState.instance.OnClickChooseInApp(3);
                }
            });
        }
        else
        {
            ChineseNewYearEvent.instance.chineseOfferButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                // Clearing the session flag and prevFinalList makes the next CheckCascadeData see
                // a changed list and schedule the popup again.
                OfferShownOnce = false;
                prevFinalList = new List<JSONNode>();
                CheckCascadeData(JSON.Parse(ServerIAPHandler.serverControlJSONData),
                    ServerIAPHandler.AssetBundleSprites, false);
            });
        }
    }

    /// <summary>
    /// Shows the auto popup for an offer. It first swaps the offer node for its localized popup
    /// entry and sets up the offer icon and HUD tags. It then applies the onboarding, once-ever and
    /// once-per-session limits before displaying.
    /// </summary>
    public void ShowPopup(JSONNode node, string popUpID)
    {
        // Later popups skip the initial delay in DisplayPopup.
        launchTime = 0;

        if (popUpData == null)
        {
            popUpData = ChineseNewYearEvent.instance.chineseOfferPopUp.GetComponent<ServerAutoPopup>();
        }

        // The localized popup entry with this id replaces node; if that entry's startDate is "-1",
        // it first takes the offer's start date. If no entry matches, node stays the offer node
        // and still needs the keys read below.
        JSONNode popDataNode = JSON.Parse(ServerIAPHandler.serverControlLocalizedJSON)["autoPopupData"];

        for (int i = 0; i < popDataNode.AsArray.Count; i++)
        {
            if (popDataNode[i]["id"] == popUpID)
            {
                if (popDataNode[i]["startDate"].Value.Contains("-1"))
                {
                    popDataNode[i]["startDate"] = node["startDate"];
                }

                // From here on node is the popup entry, so showOnLaunch and id below come from the
                // popup data.
                node = popDataNode[i];

                if (bool.Parse(popDataNode[i]["showIcon"]))
                {
                    bool pop = bool.Parse(popDataNode[i]["showWhenIconClicked"]);
                    string sprite = (string) popDataNode[i]["iconImage"];
                    ShowIcon(sprite, pop);
                    // Ids containing "Offer" or "offer" also show the coin and gem offer tags in
                    // the menu HUD and, if present, the slot machine HUD.
                    if (node["id"].Value.Contains("Offer") || node["id"].Value.Contains("offer"))
                    {
                        if (ChineseNewYearEvent.instance != null)
                        {
                            ChineseNewYearEvent.instance.menuHUDCoinOffer.SetActive(true);
                            ChineseNewYearEvent.instance.menuHUDGemOffer.SetActive(true);
                        }

                        if (MenuSystem.instance.GetComponent<SlotMachineState>())
                        {
                            MenuSystem.instance.GetComponent<SlotMachineState>().menuHUDCoinOfferTag
                                .SetActive(true);
                            MenuSystem.instance.GetComponent<SlotMachineState>().menuHUDGemOfferTag.SetActive(true);
                        }
                    }
                }
            }
        }

        // Nothing is shown during onboarding, and the shown flags below stay unset.
        if (OnBoarding.instance.onBoardingPlaying)
            return;

        // A saved purchase count fills in the current one while the current one is still 0.
        if (Global.tempPurchasesDone != 0)
            if (Global.noOfPurchasesDone == 0)
                Global.noOfPurchasesDone = Global.tempPurchasesDone;

        // Pitch id: first popup this session with no currency shortfall gives Special Offer Cta;
        // after a popup this session it is Auto Popup Pitch; otherwise Not Enough Currency Pitch.
        if (!OfferShownOnce && !MainMenuState.instance.isNotEnoughCurrencyPitch)
            Global.pitchID = "Special Offer Cta";
        else if (OfferShownOnce)
            Global.pitchID = "Auto Popup Pitch";
        else Global.pitchID = "Not Enough Currency Pitch";

        // Popups not marked showOnLaunch show at most once per id ever, tracked under a
        // PlayerPrefs key built from the id. showOnLaunch must be a boolean string.
        if (!bool.Parse(node["showOnLaunch"]))
        {
            if (isOfferShown(node["id"]))
            {
                return;
            }

            PlayerPrefs.SetString("isOfferShown_" + node["id"], true.ToString());
        }

        // Every popup shows at most once per session.
        if (OfferShownOnce)
            return;

        OfferShownOnce = true;
        presentPopupDetails = JsonUtility.FromJson<PopupDetails>(node.ToString());

        // The popup appears only while this store object is inactive and the game is not in play.
        // Otherwise it is marked as shown without being displayed.
        if (!gameObject.activeSelf && MenuSystem.instance.CurrentStateID != StateID.InGameState)
        {
            popUpData.DisplayPopUp(node, ServerIAPHandler.AssetBundleSprites);
        }
    }

    /// <summary>
    /// Reads the stored flag as a boolean string. A missing key gives "False", so the offer counts
    /// as not shown.
    /// </summary>
    private bool isOfferShown(string id)
    {
        return bool.Parse(PlayerPrefs.GetString("isOfferShown_" + id, false.ToString()));
    }

    /// <summary>
    /// Closes the auto popup if it is open, clears the session flag, and hides the offer button and
    /// HUD offer tags. A newly chosen priority level then starts without leftover popup state.
    /// Nothing happens when the event instance is missing.
    /// </summary>
    public void ResetPopupData()
    {
        if (ChineseNewYearEvent.instance != null)
        {
            ServerAutoPopup garageIAPPopUp = ChineseNewYearEvent.instance.chineseOfferPopUp.GetComponent<ServerAutoPopup>();
            if (garageIAPPopUp.gameObject.activeSelf)
            {
                garageIAPPopUp.DisablePopup();
            }

            OfferShownOnce = false;

            ChineseNewYearEvent.instance.chineseOfferButton.SetActive(false);
            ChineseNewYearEvent.instance.menuHUDCoinOffer.SetActive(false);
            ChineseNewYearEvent.instance.menuHUDGemOffer.SetActive(false);

            if (MenuSystem.instance.GetComponent<SlotMachineState>())
            {
                MenuSystem.instance.GetComponent<SlotMachineState>().menuHUDCoinOfferTag.SetActive(false);
                MenuSystem.instance.GetComponent<SlotMachineState>().menuHUDGemOfferTag.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Collects the entries whose priority equals val, in server order. Every entry needs an
    /// integer priority, or int.Parse throws.
    /// </summary>
    private List<JSONNode> GetPriorityList(int val, JSONNode node)
    {
        List<JSONNode> presentPriority = new List<JSONNode>();

        for (int i = 0; i < node.AsArray.Count; i++)
        {
            if (int.Parse(node[i]["priority"]) == val)
            {
                presentPriority.Add(node[i]);
            }
        }

        return presentPriority;
    }

    /// <summary>
    /// Highest priority present, starting from 0, so negative priorities give 0. For example,
    /// priorities 2, 0 and 1 give 2.
    /// </summary>
    private int GetNoOfPriorities(JSONNode node)
    {
        int max = 0;
        for (int i = 0; i < node.AsArray.Count; i++)
        {
            if (int.Parse(node[i]["priority"]) > max)
            {
                max = int.Parse(node[i]["priority"]);
            }
        }

        return max;
    }

    /// <summary>
    /// Returns true only when the list is not empty and every entry passes the start window, level,
    /// count and frequency checks. Along the way it creates missing records in elementDataList,
    /// fills in "-1" start dates and saves offer data.
    /// </summary>
    private bool ValidateList(List<JSONNode> presentPriority, int priorityVal)
    {
        int correctVal = 0;
        DateTime timeToCheck =SessionHandler.instance.currentTimeFromServer;

        for (int i = 0; i < presentPriority.Count; i++)
        {
            int minLevel = int.Parse(presentPriority[i]["minLevel"]);

            DateTime startDate = new DateTime();
            // TryParse writes 0 when maxCount is missing or not a number, so this 1 never survives
            // a failed parse.
            int maxCount = 1; //-1 Check With Data

            int.TryParse(presentPriority[i]["maxCount"], out maxCount);


            // A start date of "-1" means the offer starts when first seen. An existing record's
            // start is used. Otherwise a record starting now is created for players at or above
            // minLevel, and the node gets the current time either way.
            if (presentPriority[i]["startDate"] == "-1")
            {
                IAPElementData presentData =
                    elementDataList.list.Find(x => x.id == presentPriority[i]["id"]);

                if (presentData == null)
                {
                    if (PlayerExperience.PL >= minLevel)
                    {
                        IAPElementData _data = new IAPElementData();
                        _data.id = presentPriority[i]["id"];
                        _data.startDate = timeToCheck.ToString();
                        _data.maxCount = setPlayerPrefValues(_data.id, int.Parse(presentPriority[i]["maxCount"]))
                            .ToString();
                        _data.isExpired = false;
                        Debug.LogWarning("_data.id  : "+_data.id);
                        // A starter pack that has already expired is stored with no purchases
                        // left, so it fails the count check below.
                        if (_data.id.Contains("starterPack"))
                        {
                            if (ServerDataConfigHandler.IsStarterPackExpired)
                            {
                                _data.maxCount = "0";
                                maxCount = 0;
                            }
                        }
                        
                        elementDataList.list.Add(_data);
                        Playblazer.PBManager.instance.SaveOfferData();
                    }

                    // Stored as text in the node, so the parse below reads the same time back.
                    presentPriority[i]["startDate"] = timeToCheck.ToString();
                }
                else
                {
                    presentPriority[i]["startDate"] = presentData.startDate;
                }
            }

            // Parsed with DateTime.Parse, so server dates must be in a format the current culture
            // accepts.
            if (!presentPriority[i]["startDate"].Equals("-1"))
            {
                startDate = DateTime.Parse(presentPriority[i]["startDate"]);
            }

            int validDays = -1;

            if (!string.IsNullOrEmpty(presentPriority[i]["validDays"]))
            {
                validDays = int.Parse(presentPriority[i]["validDays"]);
            }

            // Whole days since the start, so 6 days and 20 hours count as 6.
            int timeDifference = (timeToCheck - startDate).Days;
            int frequencyDays = int.Parse(presentPriority[i]["frequency"]);

            // validDays of -1, or a missing value, means no end: 1,000,000 days are allowed.
            if (validDays == -1)
            {
                validDays = 1000000;
            }

            // maxCount -1 means unlimited. Otherwise the stored remaining count is used, or a new
            // record is created whose expired flag comes from endDate, or from startDate plus
            // validDays.
            if (maxCount == -1)
            {
                maxCount = 100000000;
            }
            else
            {
                IAPElementData presentData =
                    elementDataList.list.Find(x => x.id == presentPriority[i]["id"]);


                // A record with an empty count string counts as one purchase left.
                if (presentData != null)
                {
                    if (!string.IsNullOrEmpty(presentData.maxCount))
                    {
                        maxCount = int.Parse(presentData.maxCount);
                    }

                    else
                    {
                        maxCount = 1;
                    }
                }

                else
                {
                    if (PlayerExperience.PL >= minLevel)
                    {
                        IAPElementData _data = new IAPElementData();
                        _data.id = presentPriority[i]["id"];
                        _data.startDate = presentPriority[i]["startDate"];
                        _data.maxCount = setPlayerPrefValues(_data.id, int.Parse(presentPriority[i]["maxCount"]))
                            .ToString();
                        _data.isExpired = false;


                        {
                            DateTime endDate = new DateTime();
                            if (!presentPriority[i]["endDate"].ToString().Contains("-1"))
                            {
                                endDate = DateTime.Parse(presentPriority[i]["endDate"]);
                            }
                            else
                            {
                                endDate = DateTime.Parse(presentPriority[i]["startDate"]);
                                endDate = endDate.AddDays(int.Parse(presentPriority[i]["validDays"]));
                            }


                            if (endDate <= SessionHandler.instance.currentTimeFromServer)
                            {
                                _data.isExpired = true;
                            }
                        }

                        
                        elementDataList.list.Add(_data);
                        Playblazer.PBManager.instance.SaveOfferData();
                    }
                }
            }


            // An entry passes when now lies between start and start plus validDays, the player
            // level is high enough, purchases remain, and the day offset is a multiple of
            // frequency. For example, frequency 3 passes on days 0, 3 and 6 but not on day 7.
            // frequency must be non-zero, or the modulo throws.
            if (startDate <= timeToCheck && timeToCheck <= startDate.AddDays(validDays) &&
                PlayerExperience.PL >= minLevel && maxCount > 0 && timeDifference >= 0 &&
                (timeDifference % frequencyDays) == 0)
            {
                correctVal++;
            }
        }


        // An empty list is never valid, so an empty priority level is passed over.
        if (presentPriority.Count == correctVal)
        {
            if (presentPriority.Count == 0)
                return false;
            modifiedList = presentPriority;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the remaining offer count kept in Global, resetting it to val only when a different
    /// offer id arrives. For example, with current id A, calling with B and 5 sets and returns 5; a
    /// second call with B and 9 returns the unchanged 5.
    /// </summary>
    private int setPlayerPrefValues(string _offerID, int val)
    {
        if (!Global.CurrentOfferID.Equals(_offerID))
        {
            Global.CurrentOfferID = _offerID;
            Global.TotalOffersRemaining = val;
        }

        return Global.TotalOffersRemaining;
    }

    /// <summary>
    /// Endless loop that re-checks cascade data each time the player comes back to the menu. It
    /// waits out the splash scene and, after the demo level, gameplay and the level result screen.
    /// It then waits for the level-up screens to close and one more second before running
    /// CheckCascadeData.
    /// </summary>
    private IEnumerator CheckOfferChanges()
    {
        while (true)
        {
            yield return new WaitUntil(() => SceneManager.GetActiveScene().name != "Splash");
            yield return new WaitUntil(() => MenuSystem.instance != null);
            // Only after the demo level and while in gameplay does it wait for the player to leave
            // gameplay and then the result screen.
            if (Global.IsDemoLevelCompleted)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                {
                    if (InAppPurchaseScript.instance && MenuSystem.instance
                        && InAppPurchaseScript.instance.iAPMenuUIElements != null)
                    {
                        yield return new WaitUntil(() => MenuSystem.instance != null);
                        yield return new WaitUntil(() =>
                            MenuSystem.instance.CurrentStateID != StateID.InGameState);

                        if (MenuSystem.instance)
                        {
                            yield return new WaitUntil(() =>
                                MenuSystem.instance.CurrentStateID != StateID.LevelResultState);
                        }
                    }
                }
            }

            // With a main menu present, the check waits until both level-up screens are closed.
            if (MainMenuState.instance)
            {
                yield return new WaitUntil(() => MainMenuState.instance != null);
                if (MenuSystem.instance)
                {
                    yield return new WaitUntil(() => !MainMenuState.instance.playerLevelUpScreen.activeSelf);
                }

                if (MenuSystem.instance)
                {
                    yield return new WaitUntil(() => !MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf);
                }
            }

            // One second of pause between checks, so the loop does not re-evaluate every frame
            // while the menu is idle.
            yield return new WaitForSeconds(1f);
            yield return new WaitUntil(() => ServerIAPHandler.Instance != null);

            if (ServerIAPHandler.Instance)
            {
                // The server JSON is parsed fresh each time, so updates to it are picked up on the
                // next pass.
                CheckCascadeData(JSON.Parse(ServerIAPHandler.serverControlJSONData),
                    ServerIAPHandler.AssetBundleSprites, false);
            }
        }
    }
}
