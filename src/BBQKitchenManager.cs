using UnityEngine;

/// <summary>
/// The kitchen of the BBQ city (city 6): its grills (FryingPanDetails) and the pork chop sprites
/// they show. Items of the kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class BBQKitchenManager : MonoBehaviour
{
	/// <summary>
	/// Slot of the city's appliance table that times every grill.
	/// </summary>
	public enum Appliances
	{
		BBQClassic
	}

	/// <summary>
	/// Slot of the city's ingredient table: its level picks the pork chop sprites and its price is
	/// what a pork chop earns.
	/// </summary>
	public enum Ingredients
	{
		PorkChop
	}

	/// <summary>
	/// The IngredientDetails.ID a cooked pork chop carries.
	/// </summary>
	public enum IngredientTypes
	{
		PorkChop
	}

	public static BBQKitchenManager instance;

	public FryingPanDetails[] fryingPan = new FryingPanDetails[0];

	// Pork chop sprites by ingredient upgrade level (levels 0 to 3).
	public Sprite[] porkChopsSpritesCooked = new Sprite[4];
	public Sprite[] porkChopsSpritesBurnt = new Sprite[4];

	// Items that a level introduces, with the level (1-based in the city) that unlocks each.
	public GameObject[] unlockableItems = new GameObject[0];
	public int[] unlockLevel = new int[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Clears the kitchen for a new run: every grill is emptied and its effects are off.
	/// </summary>
	public void ResetProgress()
	{
		for (int i = 0; i < fryingPan.Length; i++)
		{
			fryingPan[i].ResetAfterPuttingInRightPlace();
			fryingPan[i].fryingParticle.Stop();
			fryingPan[i].fryingParticle.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Unlocks the items that the given level introduces (kept in PlayerPrefs).
	/// </summary>
	public void CheckForItemUnlocking(int nextLevel)
	{
		for (int i = 0; i < unlockableItems.Length && i < unlockLevel.Length; i++)
		{
			if (unlockLevel[i] == nextLevel)
			{
				PlayerPrefs.SetInt("BBQItemUnlocked" + i, 1);
				if (unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}
}
