using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One special-offer card of the store (prefabs specialOffer*Object of ServerDataConfigHandler):
/// multiplier badges, amounts, price, remaining count, timer and the SKU it sells. A tap buys it;
/// the statics hold the card purchase that waits for the store to initialise (Purchaser.OnInitialized
/// resumes it).
/// </summary>
public class OfferStack : MonoBehaviour, IPointerClickHandler
{
	/// <summary>SKU of a card purchase waiting for store initialisation ("" = none).</summary>
	public static string skuToBuy = string.Empty;
	/// <summary>Coins and gems (whole numbers as text) of the card being bought.</summary>
	public static string coinBonusAmount = string.Empty;
	public static string gemBonusAmount = string.Empty;

	public string sku;
	public GameObject[] coinMultiplierObjects = new GameObject[0];
	public GameObject[] gemMultiplierObjects = new GameObject[0];
	public Text coinBonusAmountText;
	public Text gemBonusAmountText;
	public Text coinAmountText;
	public Text gemAmountText;
	public Text buyPrice;
	public Text offerLimit;
	public Text timerText;
	public GameObject limit;

	/// <summary>
	/// The card's tap: its bonus coins and gems (the amounts it shows) for the purchase to read, then
	/// the purchase, or its wait for the store to initialise.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData)
	{
		coinBonusAmount = coinBonusAmountText != null ? coinBonusAmountText.text : "0";
		gemBonusAmount = gemBonusAmountText != null ? gemBonusAmountText.text : "0";
		if (CompleteProject.Purchaser.IsInitialized())
			InAppPurchaseScript.instance.PurchaseOfferIapOfOfferStack(sku);
		else
		{
			skuToBuy = sku;
			CompleteProject.Purchaser.instance.InitializePurchasing();
		}
	}
}
