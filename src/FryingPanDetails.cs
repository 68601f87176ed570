using UnityEngine;
using System.Collections.Generic;

public class FryingPanDetails : MonoBehaviour
{
	/// <summary>
	/// ID picks which appliance's preparation time applies in the per-city cook methods. Its ranges
	/// differ by city.
	/// </summary>
	public int ID;
	
	/// <summary>
	/// This counts the one-second ticks in the current phase: first toward preparation time, then
	/// toward Global.dishBurnTime.
	/// </summary>
	private int counter;
	
	public bool isEmpty;
	public bool isUnlocked;
	public bool isIngredientInHand;
	public Animator fryingAnimation;
	public ParticleSystem fryingParticle;
	public ParticleSystem friedParticle;
	public ParticleSystem burntParticle;
	public ParticleSystem flameParticle;
	public Transform item;
	public BoxCollider panCollider;
	public SpriteRenderer fryingPanRenderer;
	private float startTime;
	
	/// <summary>
	/// init is true while the item is still cooking and false once it is cooked and the burn
	/// countdown has taken over.
	/// </summary>
	private bool init;
	/// <summary>
	/// updateNow gates both phases. It is cleared when the item burns or the pan is emptied.
	/// </summary>
	private bool updateNow;
	
	private bool resumeFriedParticle;
	private bool resumeBurntParticle;
	
	private bool isItemBurnt;
	
	/// <summary>
	/// This holds the time of the last burnt-minute tick. 0 means not counting.
	/// </summary>
	private float burntTime;
	
	/// <summary>
	/// This counts seconds spent burnt on the pan, toward the 60 that set
	/// Global.leaveBurntMealMoreThanAMinute.
	/// </summary>
	private int burntTimeCounterInSec;

    //for the adding cheese in alpine city use case only:
    public GameObject cheese;
    /// <summary>
    /// This holds the comma-separated ingredient IDs for the sandwich being grilled. It is cleared
    /// when the pan is emptied.
    /// </summary>
    public string spriteKeyForSandwich;

    public FryingPanDetails () {
	}

	public bool IsEmpty
	{
		get
		{
			return isEmpty;
		}
		set
		{
			isEmpty = value;
		}
	}
	
	public bool IsUnlocked
	{
		get
		{
			return isUnlocked;
		}
		set
		{
			isUnlocked = value;
		}
	}

	/// <summary>
	/// The subscription is tied to the enabled state. Setting this.enabled to false, as
	/// ResetAfterPuttingInRightPlace does, stops all cooking and burn ticks for this pan.
	/// </summary>
	void OnEnable()
	{
		MenuSystem.OnUpdate += FryingPanDetailsUpdate;
	}
	
	void OnDisable()
	{
		MenuSystem.OnUpdate -= FryingPanDetailsUpdate;
	}

	/// <summary>
	/// This is driven by MenuSystem.OnUpdate rather than Unity's Update, so it ticks only while
	/// this component is enabled and MenuSystem raises the event. A city ID with no case here does
	/// nothing.
	/// </summary>
	private void FryingPanDetailsUpdate()
	{
		// GrillSandwich never sets isItemBurnt, so a burnt sandwich never counts toward this
		// minute.
		if(!Global.leaveBurntMealMoreThanAMinute)
		{
			// The one-minute burnt counter runs only while the burnt item sits on the pan, outside
			// tutorials. burntTime of 0 means no burn has been stamped since the last reset.
			if(isItemBurnt && !isIngredientInHand && burntTime != 0 && !OnBoarding.instance.onBoardingPlaying)
			{
				// Ticks are at least a second apart, and the base is reset to the current time.
				// Example: 60 ticks need at least 60 seconds, and more if frames stall.
				if(burntTime + 1 <= Time.time)
				{
					burntTime = Time.time;
					burntTimeCounterInSec ++;
					// The global flag latches at 60. After any pan reaches it, this whole block is
					// skipped for every pan, so the achievement check runs once.
					if(burntTimeCounterInSec >= 60)
					{
						Global.leaveBurntMealMoreThanAMinute = true;
						CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.leaveBurntMeal);
					}
				}
			}
		}
		switch(Global.cityID)
		{
			case (int)City.Main:
				// The pan sprite is hidden while its ingredient is being carried, in the main city
				// only.
				fryingPanRenderer.enabled = !isIngredientInHand;
				CookingIng();
				break;
			case (int)City.Maxicon:
				CookingIngMaxiconCity();
				break;
			case (int)City.Sandwich:
				GrillSandwich();
				break;
			case (int)City.Asian:
				CookingInAsianCity();
				break;
			case (int)City.Breakfast:
				CookingIngBreakfastStreet();
				break;
			case (int)City.BBQ:
				CookingBBQ();
				break;
			case (int) City.FishAndChips:
				CookingIngCodFishAndChips();
				break;
			case (int) City.Sausage:
				CookingIngSausage();
				break;
			case (int) City.Tapas:
				CookingIngTapasCity();
				break;
			case (int) City.SpaceStreet:
				CookingIngSpaceStreet();
				break;
			case (int)City.RamenStreet:
				CookingRamenNoodles();
				break;
		}
	}
	
	/// <summary>
	/// This begins a cooking cycle. It resets the one-second tick counter and particles so that the
	/// next dispatched update starts counting toward the preparation time.
	/// </summary>
	public void startNow ()
	{
		init = true;
		updateNow = true;
		startTime = Time.time;
		counter = 0;
		// Not every pan has a flame. It is optional, and ResetParticles checks it the same way.
		if(flameParticle != null)
		{
			flameParticle.gameObject.SetActive(true);
			flameParticle.Play();
		}
		fryingParticle.gameObject.SetActive(true);
		
		fryingAnimation.enabled = false;
		friedParticle.gameObject.SetActive(false);
		burntParticle.gameObject.SetActive(false);
		
		resumeFriedParticle = false;
		resumeBurntParticle = false;
		
		// Sounds play only in the in-game state, but the timing and particles start in any state.
		if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			switch(Global.cityID)
			{
				case (int)City.Main:
					SoundManager.instance.PlaySFX(SoundState.SFX_BOILING);
					break;
				case (int)City.Maxicon:
					SoundManager.instance.PlaySFX(SoundState.SFX_FRY_MEX);
					break;
				case (int)City.Asian:
					SoundManager.instance.PlaySFX(SoundState.SFX_ASIAN_FRY);
					break;
				case (int)City.Breakfast:
					SoundManager.instance.PlaySFX(SoundState.SFX_FRY_BREAKFAST);
					break;
				case (int)City.BBQ:
					// The pan stops taking input while the item cooks. For BBQ,
					// ResetAfterPuttingInRightPlace turns it back on.
					panCollider.enabled = false;
					SoundManager.instance.PlaySFX(SoundState.SFX_BBQ_CHICKEN_GRILLING);
					break;
				case (int)City.FishAndChips:
					SoundManager.instance.PlaySFX(SoundState.SFX_FRY_BREAKFAST);
					break;
				case (int)City.Sausage:
					SoundManager.instance.PlaySFX(SoundState.SFX_CORN_DOG_FRY);
					break;
				case (int)City.SpaceStreet:
					SoundManager.instance.PlaySFX(SoundState.SFX_FRY_MEX);
					break;
				case (int)City.RamenStreet:
					panCollider.enabled = false;
					SoundManager.instance.PlaySFX(SoundState.SFX_NOODLES_COOKING);
					break;
			}
		}
			
		fryingParticle.Play();
	}

	/// <summary>
	/// This starts a grill cycle for one sandwich. It resets the timing state like startNow and
	/// then builds the stacked sandwich under item from a comma-separated ingredient key.
	/// </summary>
	public void StartSandwichGrill(string spriteName)
	{
		init = true;
		updateNow = true;
		startTime = Time.time;
		counter = 0;
		//show process particle
		fryingParticle.gameObject.SetActive(true);

		//hide stop particle
		friedParticle.gameObject.SetActive(false);
		burntParticle.gameObject.SetActive(false);
		resumeFriedParticle = false;
		resumeBurntParticle = false;

		//disable box collider so that one grill gets works in one time
		panCollider.enabled = false;
		spriteKeyForSandwich = spriteName;

		if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			switch(Global.cityID)
			{
				case (int)City.Sandwich:
					SoundManager.instance.PlaySFX(SoundState.SFX_FRY_SANDWICH);
					break;
			}
		}

		//play the particle animation
		fryingParticle.Play();

		//parent transform
		item.gameObject.SetActive(true);

		// spriteKeyForSandwich is a comma-separated list of ingredient IDs. The loop below stops
		// one short of the array length, so the final element is never read. With a trailing
		// comma, as in "0,1,3,", the empty tail is the part dropped and three IDs are used.
		// Without it, the last ID is lost. Every element that is read must parse as an int, or
		// int.Parse throws.
		string[] ingredientTypes = spriteKeyForSandwich.Split(',');
		Transform parentItemTransform = item;
		IngredientUpgrade ingredientUpgrade;

		float OffsetY = 0;
		float OffsetX = 0;
		int prepSandwichCounter = 0;
		for (int i = 0; i < ingredientTypes.Length-1; i++) 
		{
			for(int j = 0; j < parentItemTransform.childCount;j++)
			{
				// Any child whose IngredientDetails ID is -1 is always shown with the bottom-bread
				// sprite at the current bread level. This happens on every pass of the outer loop.
				if(parentItemTransform.GetChild (j).GetComponent<IngredientDetails>().ID == -1)
				{
					parentItemTransform.GetChild (j).gameObject.SetActive(true);
					// Bread, cheese, avocado, tomato, lettuce, ham and onion use fixed slots 0 to
					// 6 in this city's ingredient upgrade table. GrillSandwich relies on the same
					// mapping.
					ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0];
					parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.downBreadSprites[ingredientUpgrade.upgradeLevel];
					parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().color = SandwichKitchenManager.instance.normalColor;
				}

				// A child is shown only if its ID appears in the key. Children left inactive are
				// skipped by the layout pass below.
				if(int.Parse(ingredientTypes[i]) == parentItemTransform.GetChild (j).GetComponent<IngredientDetails>().ID)
				{
					parentItemTransform.GetChild (j).gameObject.SetActive(true);
					switch(int.Parse(ingredientTypes[i]))
					{
						case (int)SandwichKitchenManager.Ingredients.Bread:
							ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.breadSprites[ingredientUpgrade.upgradeLevel];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().color = SandwichKitchenManager.instance.normalColor;

							prepSandwichCounter++;
							break;
						case (int)SandwichKitchenManager.Ingredients.Cheese:
							ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.cheeseSprites[ingredientUpgrade.upgradeLevel];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().color = SandwichKitchenManager.instance.normalColor;

							prepSandwichCounter++;
							break;

						case (int)SandwichKitchenManager.Ingredients.Avocado:
							ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.avocadoSprites[ingredientUpgrade.upgradeLevel];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().color = SandwichKitchenManager.instance.normalColor;

							prepSandwichCounter++;
							break;

						case (int)SandwichKitchenManager.Ingredients.Tomato:
							ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.tomatoSprites[ingredientUpgrade.upgradeLevel];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().color = SandwichKitchenManager.instance.normalColor;

							prepSandwichCounter++;
							break;

						case (int)SandwichKitchenManager.Ingredients.Lettuce:
							ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.lettuceSprites[ingredientUpgrade.upgradeLevel];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().color = SandwichKitchenManager.instance.normalColor;

							prepSandwichCounter++;
							break;

						case (int)SandwichKitchenManager.Ingredients.Ham:
							ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.hamSprites[ingredientUpgrade.upgradeLevel];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().color = SandwichKitchenManager.instance.normalColor;

							prepSandwichCounter++;
							break;

						case (int)SandwichKitchenManager.Ingredients.Onion:
							ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.onionSprites[ingredientUpgrade.upgradeLevel];
							parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().color = SandwichKitchenManager.instance.normalColor;

							prepSandwichCounter++;
							break;
					}		
				}
			}
		}

		// The layout walks children 7 down to 0, so item needs at least eight children. Y offsets
		// build up across active children only, which stacks them. X is reset every pass, so each
		// child gets only its own X offset. Example: if children 7 and 5 are active with Y offsets
		// 0.1 and 0.2, child 7 sits at y 0.1 and child 5 at y 0.3.
		for(int s = 7; s >= 0 ;s--)
		{
			OffsetX = 0;
			if(parentItemTransform.GetChild (s).gameObject.activeInHierarchy)
			{
				OffsetY = OffsetY + SandwichKitchenManager.instance.sandwich_Item_OffsetForY[s];
				OffsetX = OffsetX + SandwichKitchenManager.instance.sandwich_Item_OffsetForX[s];
				parentItemTransform.GetChild (s).transform.localPosition = new Vector3(OffsetX,OffsetY,0);
			}
		}
	}
	
	public void CookingIng()
	{
		StopFromPlaying();
		
		//Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
		RestartParticlePlaying();
		
		if(updateNow)
		{
			// init is true while the item is still cooking. Once it is cleared, the branch below
			// counts down toward burning. updateNow being false means neither phase runs.
			if(init)
			{
				// Ticks are spaced at least one second apart, and startTime is reset to the
				// current time instead of being advanced by one. A three-second frame hitch
				// therefore counts as a single tick, so counter tracks ticks rather than exact
				// elapsed seconds.
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter ++;
					ApplianceUpgrade applianceUpgrade = null;
					float preparationTime = 0f;
					
					applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)PastaKitchenManager.Appliances.Pan];
					// On the demo level the pan always uses the top-level preparation time,
					// whatever upgrade the player owns.
					if(ServerDataHandler.OpenDemoLevel)
					{
						preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.maxUpgradeLevel];
					}
					else
					{
						preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
					}
					
					// ID picks which appliance's preparation time applies: 0–3 use the pan and 4–7
					// use the FreezerAndWarmer. Any other ID keeps the pan time set above.
					switch(ID)
					{
						case 0://tomato sauce 
						case 1:
						case 2:
						case 3:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)PastaKitchenManager.Appliances.Pan];
							if(ServerDataHandler.OpenDemoLevel)
							{
								preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.maxUpgradeLevel];
							}
							else
							{
								preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							}
							break;
						
						case 4://white sauce
						case 5:
						case 6:
						case 7:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)PastaKitchenManager.Appliances.FreezerAndWarmer];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
					}
					
					// Example: with a preparation time of 5, the item cooks on the fifth tick,
					// about five seconds after startNow. counter is then reset, so the burn
					// countdown in the else branch starts from zero.
					if(counter >= preparationTime)
					{
						int potUpgradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)PastaKitchenManager.Appliances.Pan].upgradeLevel;
						int fridgeUpgradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)PastaKitchenManager.Appliances.FreezerAndWarmer].upgradeLevel;
						int redSauceUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)PastaKitchenManager.Ingredients.raw_redSauce].upgradeLevel;
						int whiteSauceUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)PastaKitchenManager.Ingredients.raw_whiteSauce].upgradeLevel;
						
						//for Ingredient1 i.e Tomato Sauce
						for(int i = 0 ; i < 3; i++)
						{
							// The match is by object name, not by sprite. Whatever places the raw
							// sauce must name it "Ingredient1_Raw" + level + "Cooking" for the
							// current red-sauce level, or the sauce never cooks.
							if(transform.GetChild(0).name.Equals("Ingredient1_Raw" + redSauceUpgradeLevel + "Cooking"))
							{
								transform.GetChild(0).Find("RedSauce").GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.redSauceCooked[redSauceUpgradeLevel];
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int) PastaKitchenManager.Ingredients.Ingredient1;
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int) PastaKitchenManager.Ingredients.Ingredient1];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								// The burn branch looks for exactly this name, so the two must
								// stay in step.
								transform.GetChild(0).name = "Ingredient1_Cooked" + redSauceUpgradeLevel;
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

                                // The flag is set once, the first time a red sauce finishes
                                // cooking.
                                if (!Global.IsFTUECustomer01SauceWaitCompletedEventRegistered)
                                {
                                    Global.IsFTUECustomer01SauceWaitCompletedEventRegistered = true;
                                }
                                if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
                                }
								
								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								// Both tutorial effects need orderedPastaFirstTime. Since the
								// analytics event is sent inside this branch, it fires each time a
								// red sauce finishes while that flag is set.
								if(OnBoarding.instance.onBoardingPlaying)
								{
									if(OnBoarding.instance.orderedPastaFirstTime)
									{
										AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_sauce_cooked);
									}
									
									if(OnBoarding.instance.orderedPastaFirstTime)
									{
										OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.sauceWillNeedSomeTimeMsg);
										OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapNPourRedSauceMsg);
									}
								}

								break;
							}
						}


						//for Ingredient5 i.e White Sauce
						for(int i = 4 ; i < 7; i++)
						{
							// The raw white-sauce name carries a fixed "_0" where the cooked name
							// further down carries the current fridge level. Whatever names the
							// object on placement must produce exactly this form.
							if(transform.GetChild(0).name.Equals("Ingredient5_Raw"+ whiteSauceUpgradeLevel + "_0" + "Cooking"))
							{
								transform.GetChild(0).Find("WhiteSauce").GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.whiteSauceCooked[whiteSauceUpgradeLevel];
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int) PastaKitchenManager.Ingredients.Ingredient5;
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int) PastaKitchenManager.Ingredients.Ingredient5];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Ingredient5_Cooked" + whiteSauceUpgradeLevel + "_" +  fridgeUpgradeLevel;
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

                                if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
                                }
								
								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();

								if(OnBoarding.instance.onBoardingPlaying)
								{
									// This fires only during the two white-sauce tutorial steps.
									// isWhiteSauceOnBoardingPart1Done decides whether this is the
									// first cook or the extra one.
									if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.whiteSauceIsCooking ||
									   OnBoarding.instance.currentBoardingID == InGameBoardingIDs.extraWhiteSauce)
									{
										if(!KitchenManager.instance.isWhiteSauceOnBoardingPart1Done)
										{
											OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.whiteSauceIsCooking);
											OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.whiteSauceIsReady);

											// During the first white-sauce lesson every storage
											// collider is off, so the player cannot use storage
											// yet. The second lesson turns them all back on.
											for(int j = 0; j < KitchenManager.instance.storage.Length; j++)
											{
												KitchenManager.instance.storage[j].GetComponent<BoxCollider>().enabled = false;
											}
										}
										else
										{
											OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.extraWhiteSauce);
											OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.savedByFoodWarmer);

											for(int j = 0; j < KitchenManager.instance.storage.Length; j++)
											{
												KitchenManager.instance.storage[j].GetComponent<BoxCollider>().enabled = true;
											}
										}	
									}
								}
								break;
							}
						}
					}
				}
			}
			else 
			{
				// startTime is refreshed only when a tick is counted. While the pan is held,
				// timers are disabled, or a tutorial step blocks the check, counter stays frozen.
				// The first tick after the block lifts fires at once.
				if (startTime + 1 <= Time.time && !isIngredientInHand && !OnBoarding.instance.disableTimer )
				{
					// The burn countdown stays paused through the white-sauce tutorial steps and
					// while orderedPastaFirstTime is set, so a sauce cannot burn while the player
					// is being walked through it.
					if(OnBoarding.instance.currentBoardingID != InGameBoardingIDs.whiteSauceIsReady
					   && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.pourWhiteSauceHere
					   && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.extraWhiteSauce
					   && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.savedByFoodWarmer
					   && !OnBoarding.instance.orderedPastaFirstTime
					   && MenuSystem.instance.CurrentStateID == StateID.InGameState)
					{
						startTime = Time.time;
						counter ++;
						// Example: with Global.dishBurnTime at 10, a cooked sauce left alone burns
						// on the tenth counted tick after it finished cooking.
						if(counter >= Global.dishBurnTime)
						{
							int potUpgradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)PastaKitchenManager.Appliances.Pan].upgradeLevel;
							int fridgeUpgradeLevel = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)PastaKitchenManager.Appliances.FreezerAndWarmer].upgradeLevel;
							int redSauceUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)PastaKitchenManager.Ingredients.raw_redSauce].upgradeLevel;
							int whiteSauceUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)PastaKitchenManager.Ingredients.raw_whiteSauce].upgradeLevel;

							//for Ingredient1 i.e Tomato Sauce
							for(int i = 0 ; i < 3; i++)
							{
								SpriteRenderer tomatoSauceSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
								// The burn only applies to an object whose name is exactly the one
								// set when cooking finished. The red name carries the current
								// red-sauce upgrade level, so changing that level in between means
								// no match and no burn on this tick.
								if(tomatoSauceSpriteRenderer.sprite != null && transform.GetChild(0).name.Equals("Ingredient1_Cooked" + redSauceUpgradeLevel))
								{
									transform.GetChild(0).Find("RedSauce").GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.redSauceBurnt[redSauceUpgradeLevel];
									// An ID of -1 marks the item as burnt. The price is still
									// written from the ingredient's upgrade table.
									transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
									IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int) PastaKitchenManager.Ingredients.Ingredient1];
									transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
									transform.GetChild(0).name = "Ingredient1_Burn" + redSauceUpgradeLevel;
									updateNow = false;
									fryingAnimation.enabled = false;
									friedParticle.Stop(true);
									friedParticle.gameObject.SetActive(false);
									burntParticle.gameObject.SetActive(true);
									
									isItemBurnt = true;
									burntTime = Time.time;
									
									burntTimeCounterInSec = 0;
									// Lifetime and streak statistics only change when
									// GameManager.canGoInside is set. The achievement check below
									// runs either way.
									if(GameManager.canGoInside)
									{
										Global.totalNoOfDishesBurned ++;
										// Red-sauce burns also add to their own per-ingredient
										// counter, which white sauce does not.
										Global.totalNumberOfRedPastaSauceBurnt++;
										Global.isDishBurned = true;
										Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
									}
									GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
									// Only the main city rechecks missions after a burnt red
									// sauce. The white-sauce burn does not.
									switch(Global.cityID)
									{
										case (int)City.Main:
											MissionSystemManager.instance.CheckMissions();
											break;
									}
									SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
									burntParticle.Play();
									//if not done, then ask for the tutorial
									if(!OnBoarding.instance.onBoardingPlaying && 
									   !Global.isBurnedPastaOnBoardingDone && 
									   !OnBoarding.instance.inGameOnBoardingObjs[(int)InGameBoardingIDs.tapOnImproveCounter].activeInHierarchy)
									{
										// The analytics event is sent only the first time this
										// prompt appears, guarded by the global flag.
										if(!Global.IsFTUENonLinear_SauceBurntPromptShown)
										{
											Global.IsFTUENonLinear_SauceBurntPromptShown = true;
											AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_nonLinear_sauce_burnt_prompt_shown);
										}	
										
										// These flags pause every pan's burn timer, since each
										// city's burn check tests onBoardingPlaying or
										// disableTimer. The tutorial must clear them for cooking
										// to carry on.
										OnBoarding.instance.onBoardingPlaying = true;
										OnBoarding.instance.disableTimer = true;
										OnBoarding.instance.burnedPastaFirstTime = true;
										OnBoarding.instance.DisplayBurntSauceTutorial(ID);
										OnBoarding.instance.timeBeforeOnBoarding = Time.time;
									}
									break;
								}
							}

							//for Ingredient5 i.e White Sauce
							for(int i = 4 ; i < 7; i++)
							{
								SpriteRenderer whiteSauceSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
								if(whiteSauceSpriteRenderer.sprite != null && 
								   transform.GetChild(0).name.Equals("Ingredient5_Cooked" + whiteSauceUpgradeLevel + "_" + fridgeUpgradeLevel))
								{
									transform.GetChild(0).Find("WhiteSauce").GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.whiteSauceBurnt[whiteSauceUpgradeLevel];
									transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
									IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int) PastaKitchenManager.Ingredients.Ingredient1];
									transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
									transform.GetChild(0).name = "Ingredient5_Burn" + whiteSauceUpgradeLevel + "_" + fridgeUpgradeLevel;
									updateNow = false;
									fryingAnimation.enabled = false;
									friedParticle.Stop(true);
									friedParticle.gameObject.SetActive(false);
									burntParticle.gameObject.SetActive(true);

									isItemBurnt = true;
									burntTime = Time.time;
									
									burntTimeCounterInSec = 0;
									if(GameManager.canGoInside)
									{
										Global.totalNoOfDishesBurned ++;
										Global.isDishBurned = true;
										Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
									}
									GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
									SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
									burntParticle.Play();
									//if not done, then ask for the tutorial
									if(!OnBoarding.instance.onBoardingPlaying && 
									   !Global.isBurnedPastaOnBoardingDone && 
									   !OnBoarding.instance.inGameOnBoardingObjs[(int)InGameBoardingIDs.tapOnImproveCounter].activeInHierarchy)
									{
										if(!Global.IsFTUENonLinear_SauceBurntPromptShown)
										{
											Global.IsFTUENonLinear_SauceBurntPromptShown = true;
											AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_nonLinear_sauce_burnt_prompt_shown);
										}	
										
										OnBoarding.instance.onBoardingPlaying = true;
										OnBoarding.instance.disableTimer = true;
										OnBoarding.instance.burnedPastaFirstTime = true;
										OnBoarding.instance.DisplayBurntSauceTutorial(ID);
										OnBoarding.instance.timeBeforeOnBoarding = Time.time;
									}
									break;
								}
							}
						}
					}
				}	
			}
		}
	}
	
	/// <summary>
	/// This runs after the cooked or burnt item has been taken to a valid place. It empties the pan
	/// and stops its ticks by disabling the component, which unsubscribes from MenuSystem.OnUpdate.
	/// </summary>
	public void ResetAfterPuttingInRightPlace()
	{
		isEmpty = true;
		isIngredientInHand = false;
		this.enabled = false;
		updateNow = false;

		if(Global.cityID != (int)City.Sandwich)
		{
			fryingPanRenderer.enabled = true;
			
			transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = null;
			transform.GetChild(0).gameObject.SetActive(false);
			if(Global.cityID == (int)City.BBQ || Global.cityID == (int)City.RamenStreet)
			{
				panCollider.enabled = true;
			}
			
			if(Global.cityID == (int)City.Main)
			{
				// In the main city, the fourth grandchild of the item holds its own sprite, which
				// is cleared along with the item.
				transform.GetChild(0).GetChild(3).GetComponent<SpriteRenderer>().sprite = null;
				transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
			}
			
			
			// Any pending cheese melt is cancelled so it cannot rename an item that has already
			// been handed off.
			if(Global.cityID == (int)City.Sausage)
			{
				StopMeltingCheese();
			}
			
			// The generic name means no cook or burn name check matches until a new item is placed
			// and renamed.
			transform.GetChild(0).gameObject.name = "Cooking Ingredient";
			
			// The burnt-minute state is cleared so a later burn starts counting from zero.
			if(isItemBurnt)
			{
				isItemBurnt = false;
				burntTime = 0;
				burntTimeCounterInSec = 0;
			}
		}
		else
		{
			// The sandwich layers are hidden but keep their renderers enabled, so the next
			// StartSandwichGrill only has to activate them.
			item.gameObject.SetActive(false);
			item.GetComponent<SpriteRenderer>().enabled = false;
			for(int i = 0; i < item.childCount ;i++)
			{
				item.GetChild (i).gameObject.SetActive(false);
				item.GetChild (i).GetComponent<SpriteRenderer>().enabled = true;
				for(int j = 0; j < item.GetChild (i).childCount ;j++)
				{
					item.GetChild (i).GetChild(j).gameObject.SetActive(false);
					item.GetChild (i).GetChild(j).GetComponent<SpriteRenderer>().enabled = true;
				}
			}
			item.gameObject.SetActive(false);
			item.gameObject.name = "Item";
			panCollider.enabled = true;
			// The item's collider stays off until GrillSandwich turns it back on once the sandwich
			// finishes cooking.
			item.GetComponent<BoxCollider>().enabled = false;
			spriteKeyForSandwich = string.Empty;
			item.gameObject.SetActive(false);
		}
		
		ResetParticles();
	}
	
	/// <summary>
	/// This runs when a carried item is dropped somewhere invalid. The pan keeps its item and its
	/// timing state. Only the carry flag and the visuals are restored.
	/// </summary>
	public void ResetAfterPuttingInWrongPlace ()
	{
		isIngredientInHand = false;
		if(Global.cityID == (int)City.Sandwich)//Sandwich city
		{
			// Only layers that are still active get their renderers turned back on. Inactive
			// layers, and inactive children of active layers, are left untouched.
			for(int i = 0; i < item.childCount ;i++)
			{
				if(item.GetChild(i).gameObject.activeSelf)
				{
					Transform child = item.GetChild (i);
					child.GetComponent<SpriteRenderer>().enabled = true;
					for(int j = 0; j < child.childCount ;j++)
					{
						if(child.GetChild(j).gameObject.activeSelf)
						{
							child.GetChild(j).GetComponent<SpriteRenderer>().enabled = true;
						}
					}
				}
			}
		}
		ResetParticles();
	}
	
	/// <summary>
	/// This turns off the animation, the fried and burnt particles and the optional flame. It does
	/// not touch the cooking particle or the resume flags.
	/// </summary>
	private void ResetParticles()
	{
		fryingAnimation.enabled = false;
		friedParticle.Stop();
		burntParticle.Stop();

		friedParticle.gameObject.SetActive(false);
		burntParticle.gameObject.SetActive(false);
		
		if(flameParticle != null)
		{
			flameParticle.gameObject.SetActive(false);
			flameParticle.Stop();
		}
	}
	
	/// <summary>
	/// While the item is carried, any fried or burnt effect that is playing is stopped and flagged
	/// so RestartParticlePlaying can bring it back. Effects that were not playing stay off.
	/// </summary>
	private void StopFromPlaying()
	{
		if(isIngredientInHand)
		{
			if(friedParticle != null && friedParticle.gameObject.activeSelf)
			{
				if(friedParticle.isPlaying)
				{
					fryingAnimation.enabled = false;
					friedParticle.Stop(true);
					friedParticle.gameObject.SetActive(false);
					
					//Flags on 
					resumeFriedParticle = true;
				}
			}
			
			if(burntParticle != null && burntParticle.gameObject.activeSelf)
			{
				
				if(burntParticle.isPlaying)
				{
					burntParticle.Stop(true);
					burntParticle.gameObject.SetActive(false);
					
					//Flags on
					resumeBurntParticle = true;
				}
			}
		}
	}
	
	/// <summary>
	/// After the item is back in place, flagged effects are restarted once. Each flag is cleared
	/// only when its particle is not already playing.
	/// </summary>
	private void RestartParticlePlaying()
	{
		if(!isIngredientInHand)
		{
			if(resumeFriedParticle)
			{
				if(!friedParticle.isPlaying)
				{
					resumeFriedParticle = false;
					
					fryingAnimation.enabled = true;
					friedParticle.gameObject.SetActive(true);
					friedParticle.Play();
				}
			}
			
			if(resumeBurntParticle)
			{
				if(!burntParticle.isPlaying)
				{
					resumeBurntParticle = false;
					
					
					burntParticle.gameObject.SetActive(true);
					burntParticle.Play();
				}
			}
		}
	}
	
	/// <summary>
	/// This reads the burn delay from server JSON into Global.dishBurnTime. The value is shared by
	/// every pan and every city. Each element of "BurnTime" must be a JSON object. If several
	/// elements carry "ingredient_burntime", the last one wins, and other keys are ignored.
	/// </summary>
	public static void ParseDishBurnTime(string jsonString)
	{
		Dictionary<string,object> dict = MiniJSON.Json.Deserialize(jsonString) as Dictionary<string,object>;
		List<object> burnTimeList = new List<object>();
		if(dict["BurnTime"] != null )
		{
			burnTimeList = dict["BurnTime"] as List<object>;
		}
		int counter = 0;
		if(dict["BurnTime"] != null )
		{
			foreach(object obj in burnTimeList)
			{
				Dictionary<string, object> itemDict = obj as Dictionary<string, object>;
				foreach (KeyValuePair<string, object> entry in itemDict)
				{
					switch(entry.Key)
					{
						case "ingredient_burntime":
							// Example: {"BurnTime":[{"ingredient_burntime":12}]} sets 12. MiniJSON
							// gives whole numbers as long, so ToString yields "12". A decimal such
							// as 12.5 would make int.Parse throw.
							Global.dishBurnTime = int.Parse (entry.Value.ToString ());
							break;
					}
					
				}
				
				counter ++;
			}
		}
	}
	public void CookingIngMaxiconCity()
	{
		StopFromPlaying();
		
		//Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
		RestartParticlePlaying();
		
		if(updateNow)
		{
			if(init)
			{
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter ++;
					
					ApplianceUpgrade applianceUpgrade = null;
					float preparationTime = 0f;
					
					applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)MaxiconKitchenManager.Appliances.Pan];
					preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
					
					// ID picks the appliance whose preparation time applies: 0–3 pan, 4–7
					// FreezerAndWarmer, 8–11 MicrowaveOven. Other IDs keep the pan time.
					switch(ID)
					{
						case 0:
						case 1:
						case 2:
						case 3:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)MaxiconKitchenManager.Appliances.Pan];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 4:
						case 5:
						case 6:
						case 7:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)MaxiconKitchenManager.Appliances.FreezerAndWarmer];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 8:
						case 9:
						case 10:
						case 11:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)MaxiconKitchenManager.Appliances.MicrowaveOven];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
					}
					
					if(counter >= preparationTime)
					{
						int quesadillaUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.QesadillaShell].upgradeLevel;
						int fajitaUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.FajitaShell].upgradeLevel;
						int tacoUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.TacoShell].upgradeLevel;
						// The three loops run one after another on the same child. Once one loop
						// advances the sprite, the next loop compares against the new name. Sprite
						// names must therefore differ across the quesadilla, chicken steak and
						// chimichanga combinations, or one tick could advance the item two steps.
						for(int i = 0; i < 3; i++)
						{
							// The sprite is read without a null check. In the cooking phase the
							// child must already hold a sprite, or this throws. The burn branch
							// below does check for null.
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[quesadillaUpgradeLevel].sprite[i].name))
							{
								// Each phase moves exactly one index forward in the combination. A
								// raw sprite at index i becomes i+1 here, and the burn branch
								// moves it on to i+2. With i at most 2, every combination needs at
								// least four sprites. A raw sprite found at index 2 therefore
								// cooks to index 3, and its burn step reads index 4.
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[quesadillaUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)MaxiconKitchenManager.IngredientTypes.Quesadilla;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.QesadillaShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Quesadilla";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}
								
								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}
						
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[fajitaUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[fajitaUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)MaxiconKitchenManager.IngredientTypes.ChickenSteak;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.FajitaShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "ChickenSteak";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}

						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[tacoUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[tacoUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)MaxiconKitchenManager.IngredientTypes.Chimichanga;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.TacoShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Chimichanga";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}
					}
				}
			}
			else 
			{
				if (startTime + 1 <= Time.time && !isIngredientInHand && !OnBoarding.instance.disableTimer && MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					startTime = Time.time;
					counter ++;
					if(counter >= Global.dishBurnTime)
					{
						int quesadillaUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.QesadillaShell].upgradeLevel;
						int fajitaUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.FajitaShell].upgradeLevel;
						int tacoUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.TacoShell].upgradeLevel;

						for(int i = 0; i < 3; i++)
						{
							
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							// The sprite matched here is the cooked one set by the cook branch, so
							// burning moves one more index along the same combination. For
							// example, raw at 0 cooks to 1 and burns to 2.
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[quesadillaUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[quesadillaUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.QesadillaShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Quesadilla_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								
								break;
							}
						}
						
						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[fajitaUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[fajitaUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.FajitaShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "ChickenSteak_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}

						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[tacoUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[tacoUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)MaxiconKitchenManager.Ingredients.TacoShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Chimichanga_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}
					}
				}
			}
		}
	}

	public void CookingIngSpaceStreet ()
	{
		StopFromPlaying();
		
		//Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
		RestartParticlePlaying();
		
		if(updateNow)
		{
			if(init)
			{
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter ++;
					ApplianceUpgrade applianceUpgrade = null;
					float preparationTime = 0f;
					
					applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)SpaceStreetKitchenManager.Appliances.Pan];
					preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
					
					switch(ID)
					{
						case 0:
						case 1:
						case 2:
						case 3:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)SpaceStreetKitchenManager.Appliances.Pan];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 4:
						case 5:
						case 6:
						case 7:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)SpaceStreetKitchenManager.Appliances.FreezerAndWarmer];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 8:
						case 9:
						case 10:
						case 11:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)SpaceStreetKitchenManager.Appliances.MicrowaveOven];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
					}
					
					if(counter >= preparationTime)
					{
						int steakUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.SteakShell].upgradeLevel;
						int crabUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.CrabShell].upgradeLevel;
						int burritoUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.BurritoShell].upgradeLevel;
						
						// The rule from the Maxicon cook branch holds here too: the steak, crab
						// and burrito combinations must not share sprite names, or one tick could
						// advance the sprite twice in a row.
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(SpaceStreetKitchenManager.instance.fryingPanStarSteakCombination[steakUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpaceStreetKitchenManager.instance.fryingPanStarSteakCombination[steakUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)SpaceStreetKitchenManager.IngredientType.StarSteak;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.SteakShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "StarSteak";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}
								
								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();

								// The hint moves on only when the pan finishes cooking while
								// waitForStarSteakToCook is the current tutorial step.
								if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.waitForStarSteakToCook &&
								   OnBoarding.instance.onBoardingPlaying)
								{
									OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.waitForStarSteakToCook);
									OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapOnSpacePlate);
								}
								
								break;
							}
						}
						
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(SpaceStreetKitchenManager.instance.fryingPanGrilledSpaceCrabCombination[crabUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpaceStreetKitchenManager.instance.fryingPanGrilledSpaceCrabCombination[crabUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)SpaceStreetKitchenManager.IngredientType.GrilledSpaceCrab;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.CrabShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "GrilledSpaceCrab";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}
						
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(SpaceStreetKitchenManager.instance.fryingPanAstroBurritoCombination[burritoUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpaceStreetKitchenManager.instance.fryingPanAstroBurritoCombination[burritoUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)SpaceStreetKitchenManager.IngredientType.AstroBurrito;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.BurritoShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "AstroBurrito";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}
					}
				}
			}
			else 
			{
				// Outside the main city, the burn check needs only the in-game state, an un-held
				// pan and enabled timers. No per-step tutorial exclusions apply here.
				if (startTime + 1 <= Time.time && !isIngredientInHand && !OnBoarding.instance.disableTimer && MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					startTime = Time.time;
					counter ++;
					if(counter >= Global.dishBurnTime)
					{
						int steakUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.SteakShell].upgradeLevel;
						int crabUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.CrabShell].upgradeLevel;
						int burritoUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.BurritoShell].upgradeLevel;
						
						for(int i = 0; i < 3; i++)
						{
							
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(SpaceStreetKitchenManager.instance.fryingPanStarSteakCombination[steakUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = SpaceStreetKitchenManager.instance.fryingPanStarSteakCombination[steakUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.SteakShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "StarSteak_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								
								break;
							}
						}
						
						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							// A separate null check wraps the name comparison here, with the same
							// effect as the combined test used in the other loops.
							if(fryingPanDetailsSpriteRenderer.sprite != null)
							{
								if(fryingPanDetailsSpriteRenderer.sprite.name.Equals(SpaceStreetKitchenManager.instance.fryingPanGrilledSpaceCrabCombination[crabUpgradeLevel].sprite[i].name))
								{
									fryingPanDetailsSpriteRenderer.sprite = SpaceStreetKitchenManager.instance.fryingPanGrilledSpaceCrabCombination[crabUpgradeLevel].sprite[i+1];
								
									transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
									IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.CrabShell];
									transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
									transform.GetChild(0).name = "GrilledSpaceCrab_Burnt";
									updateNow = false;
									fryingAnimation.enabled = false;
									friedParticle.Stop(true);
									friedParticle.gameObject.SetActive(false);
									burntParticle.gameObject.SetActive(true);
								
									isItemBurnt = true;
									burntTime = Time.time;
								
									burntTimeCounterInSec = 0;
									if(GameManager.canGoInside)
									{
										Global.totalNoOfDishesBurned ++;
										Global.isDishBurned = true;
										Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
									}
									GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
									SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
									burntParticle.Play();
								
									break;
								}
							}
						}
						
						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(SpaceStreetKitchenManager.instance.fryingPanAstroBurritoCombination[burritoUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = SpaceStreetKitchenManager.instance.fryingPanAstroBurritoCombination[burritoUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)SpaceStreetKitchenManager.Ingredients.BurritoShell];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "AstroBurrito_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								
								break;
							}
						}
					}
				}
			}
		}
	}

	
	public void CookingIngBreakfastStreet()
	{
		StopFromPlaying();
		
		//Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
		RestartParticlePlaying();
		
		if(updateNow)
		{
			if(init)
			{
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter ++;
					ApplianceUpgrade applianceUpgrade = null;
					float preparationTime = 0f;
					
					applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)BreakfastKitchenManager.Appliances.Pan];
					preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
					
					switch(ID)
					{
						case 0:
						case 1:
						case 2:
						case 3:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)BreakfastKitchenManager.Appliances.Pan];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 4:
						case 5:
						case 6:
						case 7:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)BreakfastKitchenManager.Appliances.FreezerAndWarmer];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 8:
						case 9:
						case 10:
						case 11:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)BreakfastKitchenManager.Appliances.MicrowaveOven];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
					}
					
					if(counter >= preparationTime)
					{
						int baconUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Bacon].upgradeLevel;
						int eggUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Egg].upgradeLevel;
						int sausageUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Sausage].upgradeLevel;
						
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(BreakfastKitchenManager.instance.fryingPanBaconCombination[baconUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.fryingPanBaconCombination[baconUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)BreakfastKitchenManager.IngredientTypes.Bacon;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Bacon];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Bacon";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}

						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(BreakfastKitchenManager.instance.fryingPanEggCombination[eggUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.fryingPanEggCombination[eggUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)BreakfastKitchenManager.IngredientTypes.Egg;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Egg];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Eggs";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}

						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(BreakfastKitchenManager.instance.fryingPanSausageCombination[sausageUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.fryingPanSausageCombination[sausageUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)BreakfastKitchenManager.IngredientTypes.Sausage;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Sausage];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Sausage";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}
					}
				}
			}
			else 
			{
				// Breakfast follows the same two-phase pattern. The bacon, egg and sausage
				// combinations must keep distinct sprite names for a single tick to advance only
				// one of them.
				if (startTime + 1 <= Time.time && !isIngredientInHand && !OnBoarding.instance.disableTimer && MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					startTime = Time.time;
					counter ++;
					if(counter >= Global.dishBurnTime)
					{
						int baconUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Bacon].upgradeLevel;
						int eggUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Egg].upgradeLevel;
						int sausageUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Sausage].upgradeLevel;
						
						for(int i = 0; i < 3; i++)
						{
							
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(BreakfastKitchenManager.instance.fryingPanBaconCombination[baconUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = BreakfastKitchenManager.instance.fryingPanBaconCombination[baconUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Bacon];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Bacon_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								
								break;
							}
						}
						
						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(BreakfastKitchenManager.instance.fryingPanEggCombination[eggUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = BreakfastKitchenManager.instance.fryingPanEggCombination[eggUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Egg];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Egg_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}
						
						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(BreakfastKitchenManager.instance.fryingPanSausageCombination[sausageUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = BreakfastKitchenManager.instance.fryingPanSausageCombination[sausageUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BreakfastKitchenManager.Ingredients.Sausage];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Sausage_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}
					}
				}
			}
		}
	}
	
	public void GrillSandwich ()
	{

		StopFromPlaying();
		
		//Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
		RestartParticlePlaying();
		
		if(updateNow)
		{
			if(init)
			{
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter ++;
					ApplianceUpgrade applianceUpgrade = null;
					float preparationTime = 0f;

					// The sandwich grill reads its preparation time through the pasta kitchen's
					// Pan index into this city's appliance table.
					applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)PastaKitchenManager.Appliances.Pan];
					preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];

					if(counter >= preparationTime)
					{


						int breadUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;
						

						for(int i = 0; i < SandwichKitchenManager.instance.fryingPan.Length; i++)
						{
							// Reaching preparation time switches the sandwich to the cooked phase.
							// The burn countdown then starts from zero.
							counter = 0;
							init = false;
							fryingParticle.Stop();
							fryingParticle.gameObject.SetActive(false);

							resumeFriedParticle = false;
							friedParticle.gameObject.SetActive(true);
							friedParticle.Play();

							//Enable box Collider
							item.GetComponent<BoxCollider>().enabled = true;

							//enable the flag for isSandwichReady
							item.GetComponent<ProductManager>().isItemPrepared = true;
							// Both flags are set together when the sandwich finishes cooking. The
							// burn branch later clears only isItemPrepared.
							item.GetComponent<ProductManager>().isSandwichBurned = true;
							//change the sprites to Cooked sprites

							//Look for children and parents
							Transform parentItemTransform = item;
							if(parentItemTransform != null)
							{
								int ID;
								for(int j = 0; j < parentItemTransform.childCount;j++)
								{
									ID = parentItemTransform.GetChild (j).GetComponent<IngredientDetails>().ID;
									switch(ID)
									{
									case (int)SandwichKitchenManager.Ingredients.Bread:
										// Cooked sprites follow each ingredient's current upgrade
										// level through the same slot mapping StartSandwichGrill
										// uses. Slot 0 covers both top and bottom bread.
										int upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.breadSpritesCooked[upgradeLevel];
										break;
									case (int)SandwichKitchenManager.Ingredients.DownBread:
										upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0].upgradeLevel;
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.downBreadSpritesCooked[upgradeLevel];
										break;
									case (int)SandwichKitchenManager.Ingredients.Cheese:
										upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel;
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.cheeseSpritesCooked[upgradeLevel];
										break;
									case (int)SandwichKitchenManager.Ingredients.Onion:
										upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].upgradeLevel;
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.onionSpritesCooked[upgradeLevel];
										break;
									case (int)SandwichKitchenManager.Ingredients.Avocado:
										upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2].upgradeLevel;
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.avocadoSpritesCooked[upgradeLevel];
										break;
									case (int)SandwichKitchenManager.Ingredients.Ham:
										upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].upgradeLevel;
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.hamSpritesCooked[upgradeLevel];
										break;
									case (int)SandwichKitchenManager.Ingredients.Tomato:
										upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].upgradeLevel;
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.tomatoSpritesCooked[upgradeLevel];
										break;
									case (int)SandwichKitchenManager.Ingredients.Lettuce:
										upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].upgradeLevel;
										// Only one pass of this loop ever runs, because its body
										// always ends in a break. So the cook step happens once,
										// no matter how many pans SandwichKitchenManager lists.
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.lettuceSpritesCooked[upgradeLevel];
										break;
									}
								}
							}

							if(!Global.isMainDishMadeInKitchen)
							{
								Global.isMainDishMadeInKitchen = true;
							}
							//for Games Services New Achievement : sandwich with all ingredients
							ProductManager product = item.GetComponent<ProductManager>();
							// Only a FullHouse sandwich that has just been prepared marks the
							// all-ingredients flag and rechecks missions.
							if(product.productID == (int)SandwichKitchenManager.Sandwich.FullHouse 
								&& product.isItemPrepared == true)
							{
								Global.isSandwichMadewithAllIngredients = true;
								MissionSystemManager.instance.CheckMissions();
							}

							if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
							{
								SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
							}
								
							break;
						}
					}
				}

			}
			else 
			{
				if (startTime + 1 <= Time.time && !isIngredientInHand && !OnBoarding.instance.disableTimer && MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					startTime = Time.time;
					counter ++;
					if(counter >= Global.dishBurnTime)
					{
						// Only one pass of this loop ever runs, because its body always ends in a
						// break. The burn step is applied once per call.
						for(int i = 0; i < SandwichKitchenManager.instance.fryingPan.Length; i++)
						{
							IngredientUpgrade ingredientUpgrade = null;

							//Look for children and parents
							Transform parentItemTransform = item;
							if(parentItemTransform != null)
							{
								int ID;
								for(int j = 0; j < parentItemTransform.childCount;j++)
								{
									ID = parentItemTransform.GetChild (j).GetComponent<IngredientDetails>().ID;
									switch(ID)
									{
									case (int)SandwichKitchenManager.Ingredients.Bread:
									case (int)SandwichKitchenManager.Ingredients.DownBread:
										ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[0];
										// Burnt sprites always come from index 0, whatever the
										// ingredient's upgrade level. Both bread IDs share the
										// burnt bottom-bread sprite.
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.downBreadSpritesBurnt[0];
										break;
									case (int)SandwichKitchenManager.Ingredients.Cheese:
										ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1];
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.cheeseSpritesBurnt[0];
										break;
									case (int)SandwichKitchenManager.Ingredients.Avocado:
										ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[2];
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.avocadoSpritesBurnt[0];
										break;
									case (int)SandwichKitchenManager.Ingredients.Tomato:
										ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3];
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.tomatoSpritesBurnt[0];
										break;
									case (int)SandwichKitchenManager.Ingredients.Lettuce:
										ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4];
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.lettuceSpritesBurnt[0];
										break;
									case (int)SandwichKitchenManager.Ingredients.Ham:
										ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5];
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.hamSpritesBurnt[0];
										break;
									case (int)SandwichKitchenManager.Ingredients.Onion:
										ingredientUpgrade = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6];
										parentItemTransform.GetChild (j).GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.onionSpritesBurnt[0];
										break;
									}
								}
							}
							updateNow = false;
							// Clearing this flag means a burnt sandwich no longer counts as
							// prepared for serving.
							item.GetComponent<ProductManager>().isItemPrepared = false;
							friedParticle.Stop();
							friedParticle.gameObject.SetActive(false);
							burntParticle.gameObject.SetActive(true);
							burntParticle.Play();

							if(GameManager.canGoInside)
							{
								Global.totalNoOfDishesBurned ++;
								Global.isDishBurned = true;
								Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
							}
							GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
							// The sandwich burn uses its own sound effect, unlike the other
							// cities.
							SoundManager.instance.PlaySFX (SoundState.SFX_CAKE_BURNT);
							break;
						}
					}
				}
			}
		}
	}
	
	public void CookingInAsianCity()
	{
		StopFromPlaying();
		
		//Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
		RestartParticlePlaying();
		
		if(updateNow)
		{
			if(init)
			{
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter ++;
					ApplianceUpgrade applianceUpgrade = null;
					float preparationTime = 0f;
					
					applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)AsianKitchenManager.Appliances.Wok];
					preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
					
					switch(ID)
					{
						case 0:
						case 1:
						case 2:
						case 3:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)AsianKitchenManager.Appliances.Wok];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 4:
						case 5:
						case 6:
						case 7:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)AsianKitchenManager.Appliances.FreezerAndWarmer];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 8:
						case 9:
						case 10:
						case 11:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)AsianKitchenManager.Appliances.MicrowaveOven];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
					}
					
					if(counter >= preparationTime)
					{
						int tofuUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Tofu].upgradeLevel;
						int fishUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Fish].upgradeLevel;
						int steakUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Steak].upgradeLevel;
						
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(AsianKitchenManager.instance.fryingPanTofuCombination[tofuUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.fryingPanTofuCombination[tofuUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)AsianKitchenManager.IngredientTypes.Tofu;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Tofu];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Tofu";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}
						
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(AsianKitchenManager.instance.fryingPanFishCombination[fishUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.fryingPanFishCombination[fishUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)AsianKitchenManager.IngredientTypes.Fish;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Fish];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Fish";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}
						
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(AsianKitchenManager.instance.fryingPanSteakCombination[steakUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.fryingPanSteakCombination[steakUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)AsianKitchenManager.IngredientTypes.Steak;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Steak];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Steak";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}
					}
				}
			}
			else 
			{
				// The Asian kitchen follows the same two-phase pattern, with the wok as the
				// default appliance for timing.
				if (startTime + 1 <= Time.time && !isIngredientInHand && !OnBoarding.instance.disableTimer && MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					startTime = Time.time;
					counter ++;
					if(counter >= Global.dishBurnTime)
					{
						int tofuUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Tofu].upgradeLevel;
						int fishUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Fish].upgradeLevel;
						int steakUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Steak].upgradeLevel;
						
						for(int i = 0; i < 3; i++)
						{
							
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(AsianKitchenManager.instance.fryingPanTofuCombination[tofuUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = AsianKitchenManager.instance.fryingPanTofuCombination[tofuUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Tofu];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Tofu_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								
								break;
							}
						}
						
						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(AsianKitchenManager.instance.fryingPanFishCombination[fishUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = AsianKitchenManager.instance.fryingPanFishCombination[fishUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Fish];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Fish_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}
						
						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(AsianKitchenManager.instance.fryingPanSteakCombination[steakUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = AsianKitchenManager.instance.fryingPanSteakCombination[steakUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AsianKitchenManager.Ingredients.Steak];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Steak_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}
					}
				}
			}
		}
	}
	
	public void CookingBBQ()
	{
		StopFromPlaying();
		
		//Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
		RestartParticlePlaying();
		
		if(updateNow)
		{
			if(init)
			{
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter ++;
					ApplianceUpgrade applianceUpgrade = null;
					float preparationTime = 0f;
					
					// BBQ always times cooking with the BBQClassic appliance. ID does not change
					// it.
					applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)BBQKitchenManager.Appliances.BBQClassic];
					preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
					
					if(counter >= preparationTime)
					{
						int porkChopsUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BBQKitchenManager.Ingredients.PorkChop].upgradeLevel;
						for(int i = 0; i < 3; i++)
						{
							// BBQ matches by object name, not sprite. Whatever places the raw pork
							// chop must name it "PorkChops_Cooking", and the burn branch expects
							// the "PorkChops_Cooked" name set here.
							if(transform.GetChild(0).name.Equals("PorkChops_Cooking"))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.porkChopsSpritesCooked[porkChopsUpgradeLevel];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)BBQKitchenManager.IngredientTypes.PorkChop;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BBQKitchenManager.Ingredients.PorkChop];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "PorkChops_Cooked";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);

								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}

								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();

								// The hint moves on only when cooking completes during the
								// porkChopCooking step.
								if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.porkChopCooking &&
								   OnBoarding.instance.onBoardingPlaying)
								{
									OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.porkChopCooking);
									OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapOnPlate);
								}
								
								break;
							}
						}
					}
					
				}
			}
			else 
			{
				if (startTime + 1 <= Time.time && !isIngredientInHand && !OnBoarding.instance.disableTimer && MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					startTime = Time.time;
					counter ++;
					if(counter >= Global.dishBurnTime)
					{
						int porkChopsUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BBQKitchenManager.Ingredients.PorkChop].upgradeLevel;
						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							// Burning is held off during the tapOnPlate and dragPorkChopOnPlate
							// steps, but counter keeps counting past dishBurnTime. Once the step
							// ends, the pork chop burns on the very next tick.
							if(fryingPanDetailsSpriteRenderer.sprite != null && transform.GetChild(0).name.Equals("PorkChops_Cooked") 
							   && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.tapOnPlate
							   && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.dragPorkChopOnPlate)
							{
								fryingPanDetailsSpriteRenderer.sprite = BBQKitchenManager.instance.porkChopsSpritesBurnt[porkChopsUpgradeLevel];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)BBQKitchenManager.Ingredients.PorkChop];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "PorkChops_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								
								break;
							}
						}
					}
				}
			}
		}
	}
	
	
	public void CookingRamenNoodles()
	{
		StopFromPlaying();
		
		//Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
		RestartParticlePlaying();

		if(updateNow)
		{
			if(init)
			{
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter ++;
					ApplianceUpgrade applianceUpgrade = null;
					float preparationTime = 0f;
					
					// Ramen always times cooking with the pan. ID does not change it.
					applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)RamenStreetKitchenManager.Appliances.Pan];
					preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
					
					if(counter >= preparationTime)
					{
						int noodlesUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)RamenStreetKitchenManager.Ingredients.Pasta].upgradeLevel;
						for(int i = 0; i < 3; i++)
						{
							// The match is by object name. The raw noodles must be named
							// "Noodles_Cooking", and the burn branch expects "Noodles_Cooked".
							if(transform.GetChild(0).name.Equals("Noodles_Cooking"))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = RamenStreetKitchenManager.instance.noodlesSpritesCooked[noodlesUpgradeLevel];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)RamenStreetKitchenManager.IngredientTypes.pasta;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)RamenStreetKitchenManager.Ingredients.Pasta];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Noodles_Cooked";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);
								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									// Ramen plays the item-ready sound instead of the
									// item-prepared one used elsewhere.
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_READY);
								}
								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();

								// The hint moves on only when the noodles finish during the
								// waitForNoodlesToBoil step.
								if(OnBoarding.instance.currentBoardingID == InGameBoardingIDs.waitForNoodlesToBoil &&
								   OnBoarding.instance.onBoardingPlaying)
								{
									OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.waitForNoodlesToBoil);
									OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapOnBrothPot);
								}
								
								break;
							}
						}
					}
				}
			}
			else 
			{
				if (startTime + 1 <= Time.time && !isIngredientInHand && !OnBoarding.instance.disableTimer && MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					startTime = Time.time;
					counter ++;
					if(counter >= Global.dishBurnTime)
					{
						int noodlesUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)RamenStreetKitchenManager.Ingredients.Pasta].upgradeLevel;
						for(int i = 0 ; i < 3 ; i++ )
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
							
							// As with BBQ, counter keeps running during the tapOnBrothPot and
							// dragNoodles steps, so the noodles burn on the first tick after those
							// steps end.
							if(fryingPanDetailsSpriteRenderer.sprite != null && transform.GetChild(0).name.Equals("Noodles_Cooked") 
							   && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.tapOnBrothPot
							   && OnBoarding.instance.currentBoardingID != InGameBoardingIDs.dragNoodles)
							{
								fryingPanDetailsSpriteRenderer.sprite = RamenStreetKitchenManager.instance.noodlesSpritesBurnt[noodlesUpgradeLevel];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)RamenStreetKitchenManager.Ingredients.Pasta];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Noodles_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								
								break;
							}
						}
					}
				}
			}
		}
	}

    public void CookingIngCodFishAndChips()
    {
        StopFromPlaying();

        //Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
        RestartParticlePlaying();

        if (updateNow)
        {
            if (init)
            {
                if (startTime + 1 <= Time.time)
                {
                    startTime = Time.time;
                    counter++;
                    ApplianceUpgrade applianceUpgrade = null;
                    float preparationTime = 0f;

                    applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)FishAndChipsKitchenManager.Appliances.Pan];
                    preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];

                    // Every listed ID uses the pan, the same as the default above, so this city's
                    // preparation time always comes from the pan.
                    switch (ID)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)FishAndChipsKitchenManager.Appliances.Pan];
                            preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
                            break;
                    }

                    if (counter >= preparationTime)
                    {
                        int codUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)FishAndChipsKitchenManager.Ingredients.Cod].upgradeLevel;

                        for (int i = 0; i < 3; i++)
                        {
                            if (transform.GetChild(0).GetComponent<SpriteRenderer>().sprite
                            	.name.Equals(
                            		FishAndChipsKitchenManager.instance.fryingPanCodCombination[codUpgradeLevel].sprite[i].name))
                            {
                                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite =
                                	FishAndChipsKitchenManager.instance.fryingPanCodCombination[codUpgradeLevel].sprite[i + 1];

                                transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)FishAndChipsKitchenManager.IngredientsType.Cod_type;

                                IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)FishAndChipsKitchenManager.Ingredients.Cod];
                                transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];

                                transform.GetChild(0).name = "CodCooked";
                                counter = 0;
                                init = false;
                                fryingParticle.Stop(true);
                                fryingParticle.gameObject.SetActive(false);

                                if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                                {
                                    SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PREPARED);
                                }

                                fryingAnimation.enabled = true;
                                friedParticle.gameObject.SetActive(true);
                                friedParticle.Play();

                                break;
                            }
                        }

                        // The tutorial hand-off is checked outside the loop, so it runs on any
                        // cook completion while WaitForFryCod is the current step.
                        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.WaitForFryCod)
                        {
                            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.WaitForFryCod);
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.TapOnPlateFishAndChips);
                        }
                    }
                }
            }
            else
            {
                // In this city the burn countdown does not run while any tutorial is playing.
                if (!OnBoarding.instance.onBoardingPlaying && 
                	startTime + 1 <= Time.time && 
                	!isIngredientInHand && 
                	!OnBoarding.instance.disableTimer && 
                	MenuSystem.instance.CurrentStateID == StateID.InGameState)
                {
                    startTime = Time.time;
                    counter++;
                    if (counter >= Global.dishBurnTime)
                    {
                        int codUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)FishAndChipsKitchenManager.Ingredients.Cod].upgradeLevel;

                        for (int i = 0; i < 3; i++)
                        {
                            SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();

                            if (fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(FishAndChipsKitchenManager.instance.fryingPanCodCombination[codUpgradeLevel].sprite[i].name))
                            {
                                fryingPanDetailsSpriteRenderer.sprite = FishAndChipsKitchenManager.instance.fryingPanCodCombination[codUpgradeLevel].sprite[i + 1];

                                transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;

                                IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)FishAndChipsKitchenManager.Ingredients.Cod];
                                transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];

                                transform.GetChild(0).name = "Cod_Burnt";
                                updateNow = false;
                                fryingAnimation.enabled = false;
                                friedParticle.Stop(true);
                                friedParticle.gameObject.SetActive(false);
                                burntParticle.gameObject.SetActive(true);

                                isItemBurnt = true;
                                burntTime = Time.time;

                                burntTimeCounterInSec = 0;
                                if (GameManager.canGoInside)
                                {
                                    Global.totalNoOfDishesBurned++;
                                    Global.isDishBurned = true;
                                    Global.noOfLevelClearedWithoutBurningDishInARow = 0;
                                }
                                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
                                SoundManager.instance.PlaySFX(SoundState.SFX_BURNT);
                                burntParticle.Play();

                                break;
                            }
                        }
                    }
                }
            }
        }
    }

	public void CookingIngSausage()
    {
        StopFromPlaying();

        //Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
        RestartParticlePlaying();

        if (updateNow)
        {
            if (init)
            {
                if (startTime + 1 <= Time.time)
                {
                    startTime = Time.time;
                    counter++;
                    ApplianceUpgrade applianceUpgrade = null;
                    float preparationTime = 0f;

                    applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)AlpineKitchenManager.Appliances.FireStoveSausageCity];
                    preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];

                    // ID 0–2 times the item with the fire stove and 3–5 with the microwave. Other
                    // IDs keep the stove time.
                    switch (ID)
                    {
                        case 0:
                        case 1:
                        case 2:
                            applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)AlpineKitchenManager.Appliances.FireStoveSausageCity];
                            preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
                            break;
                        case 3:
                        case 4:
                        case 5:
                            applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)AlpineKitchenManager.Appliances.MicrowaveOvenSausageCity];
                            preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
                            break;
                    }

                    if (counter >= preparationTime)
                    {
                        int sausageUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.RawSausage].upgradeLevel;

                        for (int i = 0; i < 3; i++)
                        {
                            if (transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(AlpineKitchenManager.instance.fryingPanSausageCombination[sausageUpgradeLevel].sprite[i].name))
                            {
                                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AlpineKitchenManager.instance.fryingPanSausageCombination[sausageUpgradeLevel].sprite[i + 1];

                                // The cooked sausage takes its ID from the Ingredients enum,
                                // unlike the rosti below, which uses IngredientTypes.
                                transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)AlpineKitchenManager.Ingredients.Sausage;

                                IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.RawSausage];
                                transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];

                                transform.GetChild(0).name = "SausageCooked";
                                counter = 0;
                                init = false;
                                fryingParticle.Stop(true);
                                fryingParticle.gameObject.SetActive(false);

                                if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                                {
                                    SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PREPARED);
                                }

                                fryingAnimation.enabled = true;
                                friedParticle.gameObject.SetActive(true);
                                friedParticle.Play();

                                break;
                            }
                        }

                        // The rosti is tried after the sausage. Their combinations must not share
                        // sprite names, or one tick could move both.
                        int rosti = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.Rosti].upgradeLevel;
                        for (int i = 0; i < 3; i++)
                        {
                            if (transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(AlpineKitchenManager.instance.fryingPanRostiCombination[rosti].sprite[i].name))
                            {
                                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AlpineKitchenManager.instance.fryingPanRostiCombination[rosti].sprite[i + 1];

                                transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)AlpineKitchenManager.IngredientTypes.Rosti;

                                IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.Rosti];
                                transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];

                                transform.GetChild(0).name = "RostiCooked";
                                counter = 0;
                                init = false;
                                fryingParticle.Stop(true);
                                fryingParticle.gameObject.SetActive(false);

                                if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                                {
                                    SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PREPARED);
                                }

                                fryingAnimation.enabled = true;
                                friedParticle.gameObject.SetActive(true);
                                friedParticle.Play();

                                break;
                            }
                        }

                        // The tutorial hints are checked after both loops, whichever item cooked.
                        // Each advances only from its own step, and only while that lesson is not
                        // yet done.
                        if(OnBoarding.instance.onBoardingPlaying && !Global.TeachBratwurstDone && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.WaitUntilItIsRoasted)
                        {
                        	OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.WaitUntilItIsRoasted);
                        	OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.TapHereOnPlate);
                        }

                        if(OnBoarding.instance.onBoardingPlaying && !Global.TeachRostiDone && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.ItWillBeCookedInFewSeconds)
                        {
                        	OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.ItWillBeCookedInFewSeconds);
                        	OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.GratedPotatoIsReadyNowWeCanPutCheese);
                        }
                    }
                }
            }
            else
            {
                // In this city the burn countdown does not run while any tutorial is playing. A
                // tutorial-cooked sausage or rosti cannot burn until the tutorial ends.
                if (!OnBoarding.instance.onBoardingPlaying && 
                	startTime + 1 <= Time.time && 
                	!isIngredientInHand && 
                	!OnBoarding.instance.disableTimer && 
                	MenuSystem.instance.CurrentStateID == StateID.InGameState)
                {
                    startTime = Time.time;
                    counter++;
                    if (counter >= Global.dishBurnTime)
                    {
                        int sausageUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.RawSausage].upgradeLevel;
                        int rosti = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.Rosti].upgradeLevel;

                        for (int i = 0; i < 3; i++)
                        {
                            SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();

                            if (fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(AlpineKitchenManager.instance.fryingPanSausageCombination[sausageUpgradeLevel].sprite[i].name))
                            {
                                fryingPanDetailsSpriteRenderer.sprite = AlpineKitchenManager.instance.fryingPanSausageCombination[sausageUpgradeLevel].sprite[i + 1];

                                transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;

                                IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.RawSausage];
                                transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];

                                transform.GetChild(0).name = "Sausage_Burnt";
                                updateNow = false;
                                fryingAnimation.enabled = false;
                                friedParticle.Stop(true);
                                friedParticle.gameObject.SetActive(false);
                                burntParticle.gameObject.SetActive(true);

                                isItemBurnt = true;
                                burntTime = Time.time;

                                burntTimeCounterInSec = 0;
                                if (GameManager.canGoInside)
                                {
                                    Global.totalNoOfDishesBurned++;
                                    Global.isDishBurned = true;
                                    Global.noOfLevelClearedWithoutBurningDishInARow = 0;
                                }
                                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
                                SoundManager.instance.PlaySFX(SoundState.SFX_BURNT);
                                burntParticle.Play();

                                break;
                            }
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();

                            if (fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(AlpineKitchenManager.instance.fryingPanRostiCombination[rosti].sprite[i].name))
                            {
                                fryingPanDetailsSpriteRenderer.sprite = AlpineKitchenManager.instance.fryingPanRostiCombination[rosti].sprite[i + 1];

                                transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;

                                // The burnt rosti's price comes from the raw-sausage upgrade
                                // table, as the code stands.
                                IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.RawSausage];
                                transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];

                                // Any pending melt must be cancelled before burning. Otherwise the
                                // delayed WaitForCheeseMelting could still fire and rename the
                                // burnt rosti to "RostiReady" with a cooked sprite.
                                StopMeltingCheese();
                                //Change the gfx accoring to the cheese:
                                if (transform.GetChild(0).name.Equals("RostiReady"))
                                {
                                    //When there is cheese
                                    transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AlpineKitchenManager.instance.fryingPanRostiCombination[1].sprite[3];
                                }
                                else
                                {
                                    transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AlpineKitchenManager.instance.fryingPanRostiCombination[0].sprite[3];
                                }

								transform.GetChild(0).name = "Rosti_Burnt";
								updateNow = false;
                                fryingAnimation.enabled = false;
                                friedParticle.Stop(true);
                                friedParticle.gameObject.SetActive(false);
                                burntParticle.gameObject.SetActive(true);

                                isItemBurnt = true;
                                burntTime = Time.time;

                                burntTimeCounterInSec = 0;
                                if (GameManager.canGoInside)
                                {
                                    Global.totalNoOfDishesBurned++;
                                    Global.isDishBurned = true;
                                    Global.noOfLevelClearedWithoutBurningDishInARow = 0;
                                }
                                GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
                                SoundManager.instance.PlaySFX(SoundState.SFX_BURNT);
                                burntParticle.Play();
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// This shows the cheese over the rosti and, after 1.5 seconds, swaps in the cheese-topped
    /// sprite. Calling it again restarts the wait instead of stacking a second one.
    /// </summary>
    public void MeltCheese()
    {
        //stop the previous melting
        StopMeltingCheese();

        // The cheese is drawn one sorting step above its parent, so it always shows on top of the
        // rosti. Its parent must have a SpriteRenderer.
        int sortOrder = cheese.transform.parent.GetComponent<SpriteRenderer>().sortingOrder;
        cheese.GetComponent<SpriteRenderer>().sortingOrder = sortOrder + 1;

        int upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.Cheese].upgradeLevel;

        cheese.GetComponent<SpriteRenderer>().sprite = AlpineKitchenManager.instance.cheeseDeliverySprite[upgradeLevel];

        cheese.SetActive(true);

        // The method is invoked by name, so renaming WaitForCheeseMelting breaks the melt without
        // a compile error.
        Invoke("WaitForCheeseMelting", 1.5f);
    }

    /// <summary>
    /// When this finishes, the rosti is named "RostiReady", and the burn branch uses that name to
    /// choose the burnt-with-cheese sprite. Sprite 2 of the current rosti upgrade level is taken as
    /// the cheese-topped look.
    /// </summary>
    void WaitForCheeseMelting()
    {
        //deactivate the cheese
        cheese.SetActive(false);

        //change the ready name
        transform.GetChild(0).name = "RostiReady";

        int upgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)AlpineKitchenManager.Ingredients.Rosti].upgradeLevel;
        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = AlpineKitchenManager.instance.fryingPanRostiCombination[upgradeLevel].sprite[2];

		//TEACHING
        if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.PlaceCheeseHere)
        {
			OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.PlaceCheeseHere);
			OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.PlacePlateHere);
        }
    }

    /// <summary>
    /// cheese may be unassigned on pans outside the Alpine kitchen, so it is checked for null.
    /// CancelInvoke is harmless when nothing is pending.
    /// </summary>
    void StopMeltingCheese()
    {
        if (cheese != null)
        {
            cheese.SetActive(false);
        }
            
        CancelInvoke("WaitForCheeseMelting");
    }

	//Use Case of Tapas City Below:
	#region Cook Tapas City Items
	
	public void CookingIngTapasCity()
	{
		StopFromPlaying();
		
		//Restarting the particle playing after putting the fryingPanDetails in fryingPanHolder
		RestartParticlePlaying();
		
		if(updateNow)
		{
			if(init)
			{
				if(startTime + 1 <= Time.time)
				{
					startTime = Time.time;
					counter ++;
					ApplianceUpgrade applianceUpgrade = null;
					float preparationTime = 0f;
					
					applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)TapasKitchenManager.Appliances.Fryer];
					preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
					
					// ID picks the timing appliance: 0–2 fryer, 3–5 frying pan, 6–8
					// FreezerAndWarmer, 9–11 MicrowaveOven. Other IDs keep the fryer time.
					switch(ID)
					{
						case 0:
						case 1:
						case 2:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)TapasKitchenManager.Appliances.Fryer];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 3:
						case 4:
						case 5:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)TapasKitchenManager.Appliances.FryingPan];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 6:
						case 7:
						case 8:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)TapasKitchenManager.Appliances.FreezerAndWarmer];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
						case 9:
						case 10:
						case 11:
							applianceUpgrade = UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[(int)TapasKitchenManager.Appliances.MicrowaveOven];
							preparationTime = applianceUpgrade.preprationTime[applianceUpgrade.upgradeLevel];
							break;
					}
					
					if(counter >= preparationTime)
					{
						//Change the sprite
						int calamariUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.Calamari].upgradeLevel;
						int patatasBravasUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.PatatasBravas].upgradeLevel;
						int chickenShoricoUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.ChickenChrorico].upgradeLevel;
						int padronPepperUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.PadronPepper].upgradeLevel;
						
						// Four loops run in a row on the same child. Calamari, patatas bravas,
						// chorizo and padron pepper sprite names must stay distinct, or one cook
						// tick could advance the item through two stages.
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(TapasKitchenManager.instance.fryingPanCalamariCombination[calamariUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = TapasKitchenManager.instance.fryingPanCalamariCombination[calamariUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)TapasKitchenManager.IngredientsType.Calamari_type;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.Calamari];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Calamari";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);
								
								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}
								
								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
                                
                                break;
							}
						}
						
						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(TapasKitchenManager.instance.fryingPanPatatasBravasCombination[patatasBravasUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = TapasKitchenManager.instance.fryingPanPatatasBravasCombination[patatasBravasUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)TapasKitchenManager.IngredientsType.PatatasBravas_type;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.PatatasBravas];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "PatatasBravas";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);
								
								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}
								
								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
                                
                                break;
							}
						}

						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(TapasKitchenManager.instance.fryingPanChickenChorizoCombination[chickenShoricoUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite =TapasKitchenManager.instance.fryingPanChickenChorizoCombination[chickenShoricoUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)TapasKitchenManager.IngredientsType.ChikenSchnitzel_type;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.ChickenChrorico];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Chorizo";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);
								
								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}
								
								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}

						for(int i = 0; i < 3; i++)
						{
							if(transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name.Equals(TapasKitchenManager.instance.fryingPanPadronPepperCombination[padronPepperUpgradeLevel].sprite[i].name))
							{
								transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = TapasKitchenManager.instance.fryingPanPadronPepperCombination[padronPepperUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = (int)TapasKitchenManager.IngredientsType.PadronPepper_type;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.PadronPepper];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "PadronPepper";
								counter = 0;
								init = false;
								fryingParticle.Stop(true);
								fryingParticle.gameObject.SetActive(false);
								
								if(MenuSystem.instance.CurrentStateID == StateID.InGameState)
								{
									SoundManager.instance.PlaySFX (SoundState.SFX_ITEM_PREPARED);
								}
								
								fryingAnimation.enabled = true;
								friedParticle.gameObject.SetActive(true);
								friedParticle.Play();
								
								break;
							}
						}
					}
				}
			}
			else 
			{
				// As in the other cities, holding the item or disabling timers freezes the burn
				// counter without resetting it.
				if (startTime + 1 <= Time.time && !isIngredientInHand && !OnBoarding.instance.disableTimer && MenuSystem.instance.CurrentStateID == StateID.InGameState)
				{
					startTime = Time.time;
					counter ++;
					if(counter >= Global.dishBurnTime)
					{
						int calamariUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.Calamari].upgradeLevel;
						int patatasBravasUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.PatatasBravas].upgradeLevel;
						int chickenShoricoUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.ChickenChrorico].upgradeLevel;
						int padronPepperUpgradeLevel = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.PadronPepper].upgradeLevel;
						
						for(int i = 0; i < 3; i++)
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();

							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(TapasKitchenManager.instance.fryingPanCalamariCombination[calamariUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = TapasKitchenManager.instance.fryingPanCalamariCombination[calamariUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;

								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.Calamari];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Calamari_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}
						
						for(int i = 0; i < 3; i++)
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();

							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(TapasKitchenManager.instance.fryingPanPatatasBravasCombination[patatasBravasUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = TapasKitchenManager.instance.fryingPanPatatasBravasCombination[patatasBravasUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.PatatasBravas];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "PatatasBravas_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}
						
						for(int i = 0; i < 3; i++)
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();

							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(TapasKitchenManager.instance.fryingPanChickenChorizoCombination[chickenShoricoUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = TapasKitchenManager.instance.fryingPanChickenChorizoCombination[chickenShoricoUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.ChickenChrorico];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "Chorizo_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}
						
						for(int i = 0; i < 3; i++)
						{
							SpriteRenderer fryingPanDetailsSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();

							if(fryingPanDetailsSpriteRenderer.sprite != null && fryingPanDetailsSpriteRenderer.sprite.name.Equals(TapasKitchenManager.instance.fryingPanPadronPepperCombination[padronPepperUpgradeLevel].sprite[i].name))
							{
								fryingPanDetailsSpriteRenderer.sprite = TapasKitchenManager.instance.fryingPanPadronPepperCombination[padronPepperUpgradeLevel].sprite[i+1];
								
								transform.GetChild(0).GetComponent<IngredientDetails>().ID = -1;
								
								IngredientUpgrade ingredientUpgradeForPrice = UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[(int)TapasKitchenManager.Ingredients.PadronPepper];
								transform.GetChild(0).GetComponent<IngredientDetails>().price = ingredientUpgradeForPrice.price[ingredientUpgradeForPrice.upgradeLevel];
								
								transform.GetChild(0).name = "PadronPepper_Burnt";
								updateNow = false;
								fryingAnimation.enabled = false;
								friedParticle.Stop(true);
								friedParticle.gameObject.SetActive(false);
								burntParticle.gameObject.SetActive(true);
								
								isItemBurnt = true;
								burntTime = Time.time;
								
								burntTimeCounterInSec = 0;
								if(GameManager.canGoInside)
								{
									Global.totalNoOfDishesBurned ++;
									Global.isDishBurned = true;
									Global.noOfLevelClearedWithoutBurningDishInARow  = 0;
								}
								GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.burn100Dishes);
								SoundManager.instance.PlaySFX (SoundState.SFX_BURNT);
								burntParticle.Play();
								break;
							}
						}
					}
				}
			}
		}
	}
	#endregion
}
