using UnityEngine;

/// <summary>
/// What the kitchen managers of every city share: the kitchen's cooking slots (FryingPanDetails),
/// its storage and the items that a level unlocks. Each city's manager derives from it and adds its
/// own instance, sprites and clean-up.
/// </summary>
public abstract class CityKitchen : MonoBehaviour
{
	// Every cooking slot of the kitchen.
	public FryingPanDetails[] fryingPan = new FryingPanDetails[0];

	// Items that a level introduces, with the level (1-based in the city) that unlocks each.
	// Entry i also sets the unlock flag i of the upgrade screen (see UnlockFlag).
	public GameObject[] unlockableItems = new GameObject[0];
	public int[] unlockLevel = new int[0];

	// The ingredients the kitchen's storage offers, each named by the dish it cooks into
	// (IngredientDetails.ID); the customers order among them.
	public IngredientDetails[] ingredients = new IngredientDetails[0];

	/// <summary>The pan whose cooked dish the player carries, or null.</summary>
	public static FryingPanDetails panInHand;

	/// <summary>
	/// Clears the kitchen for a new level: every pan is emptied with its cooking stopped.
	/// </summary>
	public virtual void ResetProgress()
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
	}

	/// <summary>
	/// Puts the raw item of dish on the first free pan, looking as the city's pans expect it, and
	/// starts it cooking. With every pan busy the tap does nothing.
	/// </summary>
	public void PutOnPan(int dish)
	{
		for (int i = 0; i < fryingPan.Length; i++)
		{
			FryingPanDetails pan = fryingPan[i];
			if (pan != null && pan.isEmpty && !pan.isIngredientInHand)
			{
				Transform item = pan.transform.GetChild(0);
				item.gameObject.SetActive(true);
				// Not a dish until it is cooked.
				item.GetComponent<IngredientDetails>().ID = -1;
				LayRaw(item, dish);
				pan.isEmpty = false;
				pan.enabled = true;
				pan.startNow();
				return;
			}
		}
	}

	/// <summary>
	/// Takes the cooked or burnt dish of pan in hand; a raw item stays where it is.
	/// </summary>
	public void Take(FryingPanDetails pan)
	{
		if (pan.isEmpty || (pan.transform.GetChild(0).GetComponent<IngredientDetails>().ID < 0 && !IsBurnt(pan)))
			return;
		if (panInHand != null && panInHand != pan)
			panInHand.ResetAfterPuttingInWrongPlace();
		pan.isIngredientInHand = true;
		panInHand = pan;
	}

	/// <summary>
	/// The kitchen's dustbin: the dish in hand, cooked or burnt, is thrown away and its pan emptied to
	/// cook again. The burnt sauce of the burnt-sauce tutorial ends that tutorial.
	/// </summary>
	public void ThrowAway()
	{
		FryingPanDetails pan = panInHand;
		if (pan == null)
			return;
		panInHand = null;
		bool burnt = IsBurnt(pan);
		pan.ResetAfterPuttingInRightPlace();
		if (burnt)
			OnBoarding.instance.EndBurntSauceTutorial();
	}

	// The cooking steps name a burnt item "..._Burn..." ("Ingredient1_Burn0", "Quesadilla_Burnt").
	private static bool IsBurnt(FryingPanDetails pan)
	{
		return pan.transform.GetChild(0).name.Contains("_Burn");
	}

	/// <summary>
	/// The sprite sets of the city's dishes, by dish, where the cooking step finds a dish by its
	/// sprite and each dish is cooked from the ingredient slot of the same number.
	/// </summary>
	protected virtual FryingPanCombination[][] Looks { get { return null; } }

	/// <summary>
	/// Gives the raw item of dish on a pan the name or sprite that the city's cooking step looks for.
	/// </summary>
	protected virtual void LayRaw(Transform item, int dish)
	{
		item.GetComponent<SpriteRenderer>().sprite = RawLook(Looks[dish], dish);
	}

	/// <summary>The raw sprite (sprite 0) of looks at the upgrade level of the city's ingredient slot.</summary>
	protected static Sprite RawLook(FryingPanCombination[] looks, int ingredient)
	{
		return looks[UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[ingredient].upgradeLevel].sprite[0];
	}

	/// <summary>
	/// Unlocks the items that the given level introduces.
	/// </summary>
	public void CheckForItemUnlocking(int nextLevel)
	{
		for (int i = 0; i < unlockLevel.Length; i++)
		{
			if (unlockLevel[i] == nextLevel)
			{
				UnlockFlag(i);
				if (i < unlockableItems.Length && unlockableItems[i] != null)
				{
					unlockableItems[i].SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Marks item i as unlocked for the upgrade screen, in the flags that the city's lock code reads.
	/// </summary>
	protected virtual void UnlockFlag(int i)
	{
	}
}
