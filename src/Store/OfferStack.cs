using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One special-offer card of the store (prefabs specialOffer*Object of ServerDataConfigHandler):
/// multiplier badges, amounts, price, remaining count, timer and the SKU it sells. The statics
/// hold the card purchase that waits for the store to initialise (Purchaser.OnInitialized resumes
/// it; nothing in the scripts queues one).
/// </summary>
public class OfferStack : MonoBehaviour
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
}
