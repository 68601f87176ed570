using UnityEngine;

/// <summary>
/// The kitchen of the alpine (sausage) city. Its fire stoves (FryingPanDetails ID 0-2) and
/// microwave ovens (3-5) cook the sausage and the rosti; cheese is melted onto a cooked rosti.
/// Items of the kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class AlpineKitchenManager : MonoBehaviour
{
	public static AlpineKitchenManager instance;

	/// <summary>
	/// Rows of this city's appliance table in UpgradeManager.
	/// </summary>
	public enum Appliances
	{
		FireStoveSausageCity,
		MicrowaveOvenSausageCity
	}

	/// <summary>
	/// Rows of this city's ingredient table in UpgradeManager. The cooked sausage also takes
	/// Sausage as its IngredientDetails.ID.
	/// </summary>
	public enum Ingredients
	{
		RawSausage,
		Sausage,
		Rosti,
		Cheese
	}

	/// <summary>
	/// The IngredientDetails.ID a dish gets once cooked. It follows the numbering of Ingredients,
	/// from which the cooked sausage takes its ID, so the two cooked dishes never share one.
	/// </summary>
	public enum IngredientTypes
	{
		Rosti = (int)Ingredients.Rosti
	}

	// The sprites each dish goes through on a stove, one set per ingredient upgrade level (0-3).
	// A rosti set holds the raw, cooked, cheese-topped and burnt looks (sprite 0-3).
	public FryingPanCombination[] fryingPanSausageCombination = new FryingPanCombination[4];
	public FryingPanCombination[] fryingPanRostiCombination = new FryingPanCombination[4];

	// The cheese put on a rosti, by cheese upgrade level (0-3).
	public Sprite[] cheeseDeliverySprite = new Sprite[4];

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
				PlayerPrefs.SetInt("AlpineItemUnlocked" + i, 1);
				if (unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}
}
