using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A coin pile left on the counter by a served customer: its coins, its XP and the counter place
/// it lies on (-1 when the place is free). A tap collects it.
/// </summary>
public class CoinValue : MonoBehaviour, IPointerClickHandler
{
	public int amount;
	public int XP;
	public int placeID = -1;
	/// <summary>The CustomerDetail.Id of the customer who left it, -1 when none.</summary>
	public int customerID = -1;

	public void OnPointerClick(PointerEventData eventData)
	{
		GameManager.coinsCollected += amount;
		PlayerExperience.PX += XP;
		Global.totalXPEarned += XP;
		if (customerID >= 0)
			CustomerHandler.instance.customerDetails[customerID].IsCoinCollected = true;
		amount = 0;
		XP = 0;
		placeID = -1;
		customerID = -1;
		gameObject.SetActive(false);
		if (transform.parent != null)
			transform.parent.gameObject.SetActive(false);
		SoundManager.instance.PlaySFX(SoundState.SFX_COIN_PICK);
	}
}
