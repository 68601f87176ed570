/*
 * The city scenes "City1".."City17": the level being played. Each holds the menu system (starting
 * in InGameState, with the pause and result screens), GameManager with the level's HUD (coins,
 * stars, timer), CustomerHandler with the customers that walk to the counter, and the city's
 * kitchen manager; each kitchen that cooks on pans (FryingPanDetails) has its pans and the
 * ingredients of its storage.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class CityScene
{
	/// <summary>The kitchen manager of each city, by city id.</summary>
	private static readonly Type[] Kitchens = { typeof(KitchenManager), typeof(PizzaKitchenManager), typeof(MaxiconKitchenManager),
		typeof(BakeryKitchenManager), typeof(SandwichKitchenManager), typeof(AsianKitchenManager), typeof(BBQKitchenManager),
		typeof(BreakfastKitchenManager), typeof(WaffleKitchenManager), typeof(IcecreamKitchenManager), typeof(BubbleTeaKitchenManager),
		typeof(FishAndChipsKitchenManager), typeof(AlpineKitchenManager), typeof(TapasKitchenManager), typeof(SpaceStreetKitchenManager),
		typeof(RamenStreetKitchenManager), typeof(TacoKitchenManager) };

	/// <summary>The dishes of each kitchen that cooks on plain pans, by its kitchen manager.</summary>
	private static readonly Dictionary<Type, Type> PanDishes = new Dictionary<Type, Type> {
		{ typeof(MaxiconKitchenManager), typeof(MaxiconKitchenManager.IngredientTypes) }, { typeof(AsianKitchenManager), typeof(AsianKitchenManager.IngredientTypes) },
		{ typeof(BBQKitchenManager), typeof(BBQKitchenManager.IngredientTypes) }, { typeof(BreakfastKitchenManager), typeof(BreakfastKitchenManager.IngredientTypes) },
		{ typeof(FishAndChipsKitchenManager), typeof(FishAndChipsKitchenManager.IngredientsType) }, { typeof(TapasKitchenManager), typeof(TapasKitchenManager.IngredientsType) },
		{ typeof(SpaceStreetKitchenManager), typeof(SpaceStreetKitchenManager.IngredientType) }, { typeof(RamenStreetKitchenManager), typeof(RamenStreetKitchenManager.IngredientTypes) } };

	private const int CustomerSlots = 3;

	public static void Build(int cityID)
	{
		SceneServices.Build();
		MenuSystem menu = MenuObjects.Build(StateID.InGameState);
		InGameState inGame = menu.GetComponent<InGameState>();
		GameObject hud = inGame.inGameHUD;
		// The demo level's result hand: tapping it leaves the demo (LevelResultState.ExitInGame).
		GameObject hand = SceneServices.onBoarding.inGameOnBoardingObjs[(int)InGameBoardingIDs.LevelResultHandOnBoarding];
		SceneKit.Obj<Button>("ResultHandButton", hand).onClick.AddListener(menu.GetComponent<LevelResultState>().ExitInGame);
		// The level map, where the result's Next leaves to.
		MainMenuScene.LevelMap(menu.GetComponent<LevelSelection>());

		// The pause button opens the pause menu; its buttons are resume, restart, settings, quit
		// and the dimmer behind it (OnClickPauseScreenEvents 0-4).
		PauseMenuState pause = menu.GetComponent<PauseMenuState>();
		SceneKit.Add<Animator>(pause.pauseMenu);
		inGame.pauseBtn.GetComponent<Button>().onClick.AddListener(() => menu.changeState(StateID.PauseMenuState, true));
		string[] pauseButtons = { "ResumeButton", "RestartButton", "SettingsButton", "QuitButton", "PauseDimmer" };
		for (int i = 0; i < pauseButtons.Length; i++)
		{
			int index = i;
			SceneKit.Obj<Button>(pauseButtons[i], pause.pauseMenu).onClick.AddListener(() => pause.OnClickPauseScreenEvents(index));
		}

		// The street: customers walk from the street to the counter and leave by the exit.
		GameObject street = SceneKit.Obj("Street");
		Transform counter = SceneKit.Obj("Counter", street).transform;
		Transform exit = SceneKit.Obj("Exit", street).transform;
		exit.position = new Vector3(10f, 0f, 0f);
		GameObject[] customers = new GameObject[CustomerSlots];
		for (int i = 0; i < CustomerSlots; i++)
		{
			GameObject customer = SceneKit.Obj("Customer" + (i + 1), street, false);
			customer.transform.position = new Vector3(-10f, 0f, 0f);
			SceneKit.Obj<SpriteRenderer>("Body", customer);
			SceneKit.Obj<Text>("Order", customer);
			MoveCustomer walk = customer.AddComponent<MoveCustomer>();
			walk.customerGoingTarget = new Transform[] { counter, exit };
			walk.enabled = false;
			customers[i] = customer;
		}
		CustomerHandler handler = SceneKit.Obj<CustomerHandler>("CustomerHandler");
		handler.Customers = customers;

		// The level's HUD: timer, earnings, customers left, the star bar and its three stars.
		GameManager game = SceneKit.Obj<GameManager>("GameManager");
		game.customersObj = customers;
		game.customerSpriteHandler = new CustomerSpriteHandler[CustomerSlots];
		for (int i = 0; i < CustomerSlots; i++)
			game.customerSpriteHandler[i] = new CustomerSpriteHandler();
		game.remainingTimeLabel = SceneKit.Label("Timer", hud);
		game.currentEarnLabel = SceneKit.Label("Earning", hud);
		game.totalCustomerRemainingLabel = SceneKit.Label("CustomersLeft", hud);
		game.progressBar = SceneKit.Obj<Image>("StarBar", hud);
		game.goldStar = new GameObject[3];
		for (int i = 0; i < game.goldStar.Length; i++)
			game.goldStar[i] = SceneKit.WithParticle("GoldStar" + (i + 1), game.progressBar.gameObject, false);
		game.goldTicketEnable = SceneKit.WithParticle("GoldTicketEnabled", game.progressBar.gameObject, false);
		game.goldTicketDisable = SceneKit.Obj("GoldTicketDisabled", game.progressBar.gameObject);
		// Coin piles on the counter, left by served customers.
		GameObject coins = SceneKit.Obj("CoinPlaces", street);
		game.coins = new GameObject[CustomerSlots];
		for (int i = 0; i < CustomerSlots; i++)
		{
			GameObject place = SceneKit.Obj("CoinPlace" + (i + 1), coins, false);
			game.coins[i] = SceneKit.Obj<CoinValue>("Coin", place, false).gameObject;
		}

		// The result screen's bonus help button opens the bonus info popup; its close button shuts it.
		LevelResultState result = menu.GetComponent<LevelResultState>();
		result.bonusHelpButton.GetComponent<Button>().onClick.AddListener(() => result.OnClickBonusHelp(1));
		SceneKit.Obj<Button>("BonusInfoCloseButton", result.bonusInfoPopup).onClick.AddListener(() => result.OnClickBonusHelp(0));
		// The space street's reward screen, closed until all its levels are done.
		result.city15RewardScreen = SceneKit.Screen("City15RewardScreen");

		SceneKit.Obj<BoostUIHandler>("BoostUIHandler").BoostPopUp = SceneKit.Screen("BoostPopUp");
		SceneKit.Obj<SpecialItem2>("SpecialItem2");

		Component kitchen = SceneKit.Obj("Kitchen").AddComponent(Kitchens[cityID]);
		// The kitchen's dustbin (UpgradeMenuState's specialItemDustBin): a tap throws the dish in hand away.
		GameObject dustbin = SceneKit.Obj("Dustbin", kitchen.gameObject);
		SceneKit.Add<BoxCollider>(dustbin);
		SceneKit.Add<Button>(dustbin).onClick.AddListener(((CityKitchen)kitchen).ThrowAway);
		menu.GetComponent<UpgradeMenuState>().specialItemDustBin = dustbin;
		if (kitchen is KitchenManager)
			PastaKitchen((KitchenManager)kitchen);
		else if (kitchen is TacoKitchenManager)
			TacoKitchen((TacoKitchenManager)kitchen);
		else if (kitchen is SandwichKitchenManager)
			SandwichKitchen((SandwichKitchenManager)kitchen);
		else if (kitchen is AlpineKitchenManager)
			AlpineKitchen((AlpineKitchenManager)kitchen);
		else if (PanDishes.ContainsKey(kitchen.GetType()))
		{
			Pans((CityKitchen)kitchen, "Pan");
			Type dishes = PanDishes[kitchen.GetType()];
			Storage((CityKitchen)kitchen, Enum.GetNames(dishes), (int[])Enum.GetValues(dishes));
		}
	}

	// Two cooking slots named name1, name2: each one's child 0 is the item it cooks, away while the
	// slot is empty. Each sprite set of the kitchen's dishes gets its art, named apart from the
	// others: the cooking steps tell the dishes by sprite name.
	private static void Pans(CityKitchen kitchen, string name)
	{
		kitchen.fryingPan = new FryingPanDetails[2];
		for (int i = 0; i < kitchen.fryingPan.Length; i++)
		{
			GameObject panObject = SceneKit.Obj(name + (i + 1), kitchen.gameObject);
			GameObject item = SceneKit.Obj("Cooking Ingredient", panObject, false);
			SceneKit.Add<SpriteRenderer>(item);
			item.AddComponent<IngredientDetails>();
			kitchen.fryingPan[i] = Pan(panObject, i, item);
			kitchen.fryingPan[i].isEmpty = true;
		}
		foreach (FieldInfo field in kitchen.GetType().GetFields())
		{
			if (field.FieldType != typeof(FryingPanCombination[]))
				continue;
			FryingPanCombination[] looks = (FryingPanCombination[])field.GetValue(kitchen);
			for (int level = 0; level < looks.Length; level++)
			{
				looks[level] = new FryingPanCombination();
				for (int s = 0; s < looks[level].sprite.Length; s++)
					looks[level].sprite[s] = Resources.Load<Sprite>("Kitchen/" + field.Name + level + "_" + s);
			}
		}
	}

	// A cooking slot on panObject: its number, the item it cooks, and its look, collider and animation.
	private static FryingPanDetails Pan(GameObject panObject, int i, GameObject item)
	{
		FryingPanDetails pan = panObject.AddComponent<FryingPanDetails>();
		pan.ID = i;
		pan.item = item.transform;
		pan.fryingPanRenderer = SceneKit.Add<SpriteRenderer>(panObject);
		pan.panCollider = SceneKit.Add<BoxCollider>(panObject);
		pan.fryingAnimation = SceneKit.Add<Animator>(panObject);
		return pan;
	}

	// The kitchen's storage ("Ingredients"): one ingredient a dish, named names[i], cooking into dishes[i].
	private static void Storage(CityKitchen kitchen, string[] names, int[] dishes)
	{
		GameObject storage = SceneKit.Obj("Ingredients", kitchen.gameObject);
		kitchen.ingredients = new IngredientDetails[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			kitchen.ingredients[i] = SceneKit.Obj<IngredientDetails>(names[i], storage);
			kitchen.ingredients[i].ID = dishes[i];
		}
	}

	// Two stoves: each stove's child 0 is the sausage or rosti it cooks, with the cheese that melts
	// on a rosti above it.
	private static void AlpineKitchen(AlpineKitchenManager kitchen)
	{
		Pans(kitchen, "Stove");
		foreach (FryingPanDetails pan in kitchen.fryingPan)
			pan.cheese = SceneKit.Obj<SpriteRenderer>("Cheese", pan.item.gameObject, false).gameObject;
		Storage(kitchen, new[] { "Sausage", "Rosti" }, new[] { (int)AlpineKitchenManager.Ingredients.Sausage, (int)AlpineKitchenManager.IngredientTypes.Rosti });
	}

	// Two grills: each grill's item is the sandwich, eight layers stacked from child 7 (the bottom
	// bread) up to child 0 (the top bread), each layer's IngredientDetails.ID naming it.
	private static void SandwichKitchen(SandwichKitchenManager kitchen)
	{
		int[] layers = { (int)SandwichKitchenManager.Ingredients.Bread, (int)SandwichKitchenManager.Ingredients.Onion,
			(int)SandwichKitchenManager.Ingredients.Ham, (int)SandwichKitchenManager.Ingredients.Lettuce,
			(int)SandwichKitchenManager.Ingredients.Tomato, (int)SandwichKitchenManager.Ingredients.Avocado,
			(int)SandwichKitchenManager.Ingredients.Cheese, (int)SandwichKitchenManager.Ingredients.DownBread };
		kitchen.fryingPan = new FryingPanDetails[2];
		for (int i = 0; i < kitchen.fryingPan.Length; i++)
		{
			GameObject grill = SceneKit.Obj("Grill" + (i + 1), kitchen.gameObject);
			GameObject item = SceneKit.Obj("Item", grill, false);
			SceneKit.Add<SpriteRenderer>(item);
			SceneKit.Add<BoxCollider>(item).enabled = false;
			item.AddComponent<ProductManager>();
			for (int j = 0; j < layers.Length; j++)
			{
				GameObject layer = SceneKit.Obj(((SandwichKitchenManager.Ingredients)layers[j]).ToString(), item, false);
				SceneKit.Add<SpriteRenderer>(layer);
				layer.AddComponent<IngredientDetails>().ID = layers[j];
			}
			kitchen.fryingPan[i] = Pan(grill, i, item);
		}
	}

	// The taco makers: four hard-shell and four bowl makers, and the auto cooker whose children
	// 1 and 2 cook too.
	private static void TacoKitchen(TacoKitchenManager kitchen)
	{
		kitchen.appliance_HardShellTacoMaker = new GameObject[4];
		kitchen.appliance_BowlTacoMaker = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			kitchen.appliance_HardShellTacoMaker[i] = SceneKit.Obj<TacoCooking>("HardShellTacoMaker" + (i + 1), kitchen.gameObject).gameObject;
			kitchen.appliance_BowlTacoMaker[i] = SceneKit.Obj<TacoCooking>("BowlTacoMaker" + (i + 1), kitchen.gameObject).gameObject;
		}
		kitchen.autoCooker = SceneKit.Obj("AutoCooker", kitchen.gameObject, false);
		for (int i = 0; i < 3; i++)
			SceneKit.Obj<TacoCooking>("AutoCooker" + i, kitchen.autoCooker);
	}

	// Two sauce pans: each pan's child 0 is the sauce it cooks, with the red and white sauce
	// looks and the garnish slots.
	private static void PastaKitchen(KitchenManager kitchen)
	{
		Pans(kitchen, "Pan");
		foreach (FryingPanDetails pan in kitchen.fryingPan)
		{
			foreach (string look in new[] { "RedSauce", "WhiteSauce", "Garnish", "Steam" })
				SceneKit.Obj<SpriteRenderer>(look, pan.item.gameObject);
		}
		Storage(kitchen, new[] { "RedSauce", "WhiteSauce" }, new[] { (int)PastaKitchenManager.Ingredients.Ingredient1, (int)PastaKitchenManager.Ingredients.Ingredient5 });
		kitchen.storage = SceneKit.Many("Storage", 2, kitchen.gameObject);
		foreach (GameObject storage in kitchen.storage)
			SceneKit.Add<BoxCollider>(storage);
		// The special items: the bruschetta's plate, and a piece on the cheesecake tray for each of the most it holds.
		SceneKit.Obj<Button>("Bruschetta", kitchen.gameObject).onClick.AddListener(() => kitchen.TakeSpecialItem(Products.SpecialItem1));
		SceneKit.Many("CheeseCake", UpgradeManager.maxSI2, GameObject.Find("SpecialItem2"));
	}
}
