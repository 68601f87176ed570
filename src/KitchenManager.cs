using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The kitchen of the pasta city (city 0): its sauce pans (FryingPanDetails), the sauce sprites
/// they show, the storage counters the white-sauce tutorial locks, the city's special items (the
/// bruschetta and the cheesecake, unlocked for gems on the upgrade screen) and the refill button of
/// the cheesecake. Items of the kitchen unlock as the player reaches the level that introduces them.
/// </summary>
public class KitchenManager : CityKitchen
{
	public static KitchenManager instance;

	// Sauce sprites by sauce upgrade level (levels 0 to 3).
	public Sprite[] redSauceCooked = new Sprite[4];
	public Sprite[] redSauceBurnt = new Sprite[4];
	public Sprite[] whiteSauceCooked = new Sprite[4];
	public Sprite[] whiteSauceBurnt = new Sprite[4];

	// Set by the tutorial once the first white sauce lesson is over; the second cook then
	// shows the food warmer lesson.
	public bool isWhiteSauceOnBoardingPart1Done;

	// Storage counters, each with a BoxCollider that the white-sauce tutorial turns off and on.
	public GameObject[] storage = new GameObject[0];

	public GameObject refillSpecialItem2;

	/// <summary>The special item the player carries (Products.SpecialItem1 or SpecialItem2), or -1.</summary>
	public static int specialItemInHand = -1;

	void Awake()
	{
		instance = this;
	}

	/// <summary>The special items unlocked on the upgrade screen, which customers order beside their dish.</summary>
	public static List<int> UnlockedSpecialItems()
	{
		List<int> items = new List<int>();
		if (Global.IsSpecialItem_1_Unlocked == 1)
			items.Add(Products.SpecialItem1);
		if (Global.IsSpecialItem_2_Unlocked == 1)
			items.Add(Products.SpecialItem2);
		return items;
	}

	/// <summary>
	/// Takes an unlocked special item in hand (a tap on its tray); a dish in hand goes back on its pan.
	/// </summary>
	public void TakeSpecialItem(int item)
	{
		if (!UnlockedSpecialItems().Contains(item))
			return;
		if (panInHand != null)
		{
			panInHand.ResetAfterPuttingInWrongPlace();
			panInHand = null;
		}
		specialItemInHand = item;
	}

	/// <summary>
	/// Clears the kitchen for a new run: every pan is emptied, its effects are off, and the
	/// storage counters take input again.
	/// </summary>
	public override void ResetProgress()
	{
		base.ResetProgress();
		for (int i = 0; i < storage.Length; i++)
		{
			storage[i].GetComponent<BoxCollider>().enabled = true;
		}
	}

	/// <summary>
	/// Stops every effect of the pans (level end): cooking, fried, burnt and flame.
	/// </summary>
	public void DisableAllParticles()
	{
		for (int i = 0; i < fryingPan.Length; i++)
		{
			FryingPanDetails pan = fryingPan[i];
			pan.fryingAnimation.enabled = false;
			StopParticle(pan.fryingParticle);
			StopParticle(pan.friedParticle);
			StopParticle(pan.burntParticle);
			if (pan.flameParticle != null)
			{
				StopParticle(pan.flameParticle);
			}
		}
	}

	void StopParticle(ParticleSystem particle)
	{
		particle.Stop();
		particle.gameObject.SetActive(false);
	}

	// A raw sauce cooks by its name, red (Ingredient1) or white (Ingredient5), at the raw sauce's
	// upgrade level; the pan shows the sauce.
	protected override void LayRaw(Transform item, int dish)
	{
		bool white = dish == (int)PastaKitchenManager.Ingredients.Ingredient5;
		int level = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)(white ? PastaKitchenManager.Ingredients.raw_whiteSauce : PastaKitchenManager.Ingredients.raw_redSauce)].upgradeLevel;
		item.name = white ? "Ingredient5_Raw" + level + "_0Cooking" : "Ingredient1_Raw" + level + "Cooking";
		item.GetComponent<SpriteRenderer>().sprite = white ? whiteSauceCooked[level] : redSauceCooked[level];
	}

	// The flags the upgrade screen reads for this city (UpgradeMenuState.CheckLockedItemsForPastaStreet).
	protected override void UnlockFlag(int i)
	{
		switch (i)
		{
			case 0:
				Global.Ingredient2Unlocked = 1;
				break;
			case 1:
				Global.Ingredient3Unlocked = 1;
				break;
			case 2:
				Global.WhiteSaucePastaUnlocked = 1;
				break;
			case 3:
				Global.isFoodWarmerUnlocked = true;
				break;
			case 4:
				Global.isBasilUnlocked = true;
				break;
			case 5:
				Global.isAppetizerUnlocked = true;
				break;
		}
	}
}
