using UnityEngine;

/// <summary>
/// The kitchen of the ramen city. Its pots (FryingPanDetails) boil the noodles. Items of the
/// kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class RamenStreetKitchenManager : MonoBehaviour
{
	public static RamenStreetKitchenManager instance;

	/// <summary>
	/// Rows of this city's appliance table in UpgradeManager.
	/// </summary>
	public enum Appliances
	{
		Pan
	}

	/// <summary>
	/// Rows of this city's ingredient table in UpgradeManager.
	/// </summary>
	public enum Ingredients
	{
		Pasta
	}

	/// <summary>
	/// The IngredientDetails.ID the noodles get once cooked.
	/// </summary>
	public enum IngredientTypes
	{
		pasta
	}

	// The cooked and the burnt noodles, by noodle upgrade level (0-3).
	public Sprite[] noodlesSpritesCooked = new Sprite[4];
	public Sprite[] noodlesSpritesBurnt = new Sprite[4];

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
				PlayerPrefs.SetInt("RamenStreetItemUnlocked" + i, 1);
				if (unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}
}
