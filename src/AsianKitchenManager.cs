using UnityEngine;

/// <summary>
/// The kitchen of the oriental city (city 5): its woks (FryingPanDetails) and the sprite sets
/// they step through for each dish. Items of the kitchen unlock as the player reaches the level
/// that introduces them.
/// </summary>
public class AsianKitchenManager : MonoBehaviour
{
	/// <summary>
	/// Slots of the city's appliance table. Woks 0-3 cook at the Wok's time, 4-7 at the
	/// FreezerAndWarmer's and 8-11 at the MicrowaveOven's.
	/// </summary>
	public enum Appliances
	{
		Wok,
		FreezerAndWarmer,
		MicrowaveOven
	}

	/// <summary>
	/// Slots of the city's ingredient table: their levels pick the dishes' sprite sets and their
	/// prices are what the dishes earn.
	/// </summary>
	public enum Ingredients
	{
		Tofu,
		Fish,
		Steak
	}

	/// <summary>
	/// The IngredientDetails.ID a cooked dish carries.
	/// </summary>
	public enum IngredientTypes
	{
		Tofu,
		Fish,
		Steak
	}

	public static AsianKitchenManager instance;

	public FryingPanDetails[] fryingPan = new FryingPanDetails[0];

	// One sprite set per ingredient upgrade level (levels 0 to 3).
	public FryingPanCombination[] fryingPanTofuCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanFishCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanSteakCombination = new FryingPanCombination[4];

	// Items that a level introduces, with the level (1-based in the city) that unlocks each.
	public GameObject[] unlockableItems = new GameObject[0];
	public int[] unlockLevel = new int[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Clears the kitchen for a new run: every wok is emptied and its effects are off.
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
				PlayerPrefs.SetInt("AsianItemUnlocked" + i, 1);
				if (unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}
}
