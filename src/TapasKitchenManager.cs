using UnityEngine;

/// <summary>
/// The kitchen of the tapas city. Its fryers (FryingPanDetails ID 0-2), frying pans (3-5), food
/// warmers (6-8) and microwave ovens (9-11) cook the calamari, the patatas bravas, the chicken
/// chorizo and the padron peppers. Items of the kitchen unlock as the player reaches the level
/// that introduces them.
/// </summary>
public class TapasKitchenManager : MonoBehaviour
{
	public static TapasKitchenManager instance;

	/// <summary>
	/// Rows of this city's appliance table in UpgradeManager.
	/// </summary>
	public enum Appliances
	{
		Fryer,
		FryingPan,
		FreezerAndWarmer,
		MicrowaveOven
	}

	/// <summary>
	/// Rows of this city's ingredient table in UpgradeManager.
	/// </summary>
	public enum Ingredients
	{
		Calamari,
		PatatasBravas,
		ChickenChrorico,
		PadronPepper
	}

	/// <summary>
	/// The IngredientDetails.ID a dish gets once cooked (the chicken chorizo is
	/// ChikenSchnitzel_type).
	/// </summary>
	public enum IngredientsType
	{
		Calamari_type,
		PatatasBravas_type,
		ChikenSchnitzel_type,
		PadronPepper_type
	}

	// The sprites each dish goes through on a pan, one set per ingredient upgrade level (0-3).
	public FryingPanCombination[] fryingPanCalamariCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanPatatasBravasCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanChickenChorizoCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanPadronPepperCombination = new FryingPanCombination[4];

	// Every cooking slot of the kitchen.
	public FryingPanDetails[] fryingPan = new FryingPanDetails[0];

	// What the kitchen's stations, plates and counters hold during a level (a dish or ingredient
	// put there): active while it is there.
	public GameObject[] stationItems = new GameObject[0];

	// Items that a level introduces, with the level (1-based in the city) that unlocks each.
	public GameObject[] unlockableItems = new GameObject[0];
	public int[] unlockLevel = new int[0];

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Clears the kitchen for a new level: every pan is emptied with its cooking stopped, and
	/// whatever sits on the plates and counters is put away.
	/// </summary>
	public void ResetProgress()
	{
		for (int i = 0; i < fryingPan.Length; i++)
		{
			if (fryingPan[i] != null)
			{
				fryingPan[i].ResetAfterPuttingInRightPlace();
				fryingPan[i].fryingParticle.Stop();
				fryingPan[i].fryingParticle.gameObject.SetActive(false);
			}
		}
		for (int i = 0; i < stationItems.Length; i++)
		{
			if (stationItems[i] != null)
			{
				stationItems[i].SetActive(false);
			}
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
				PlayerPrefs.SetInt("TapasItemUnlocked" + i, 1);
				if (unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}
}
