/*
 * The city scenes "City1".."City17": the level being played. Each holds the menu system (starting
 * in InGameState, with the pause and result screens), GameManager with the level's HUD (coins,
 * stars, timer), CustomerHandler with the customers that walk to the counter, and the city's
 * kitchen manager; the pasta city's kitchen has its sauce pans (FryingPanDetails).
 */
using System;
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
		if (kitchen is KitchenManager)
			PastaKitchen((KitchenManager)kitchen);
		else if (kitchen is TacoKitchenManager)
			TacoKitchen((TacoKitchenManager)kitchen);
		else if (kitchen is SandwichKitchenManager)
			SandwichKitchen((SandwichKitchenManager)kitchen);
		else if (kitchen is AlpineKitchenManager)
			AlpineKitchen((AlpineKitchenManager)kitchen);
	}

	// Two stoves: each stove's child 0 is the sausage or rosti it cooks, with the cheese that melts
	// on a rosti above it.
	private static void AlpineKitchen(AlpineKitchenManager kitchen)
	{
		kitchen.fryingPan = new FryingPanDetails[2];
		for (int i = 0; i < kitchen.fryingPan.Length; i++)
		{
			GameObject stove = SceneKit.Obj("Stove" + (i + 1), kitchen.gameObject);
			GameObject item = SceneKit.Obj("Cooking Ingredient", stove, false);
			SceneKit.Add<SpriteRenderer>(item);
			item.AddComponent<IngredientDetails>();
			FryingPanDetails pan = stove.AddComponent<FryingPanDetails>();
			pan.ID = i;
			pan.item = item.transform;
			pan.cheese = SceneKit.Obj<SpriteRenderer>("Cheese", item, false).gameObject;
			pan.fryingPanRenderer = SceneKit.Add<SpriteRenderer>(stove);
			pan.panCollider = SceneKit.Add<BoxCollider>(stove);
			pan.fryingAnimation = SceneKit.Add<Animator>(stove);
			kitchen.fryingPan[i] = pan;
		}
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
			FryingPanDetails pan = grill.AddComponent<FryingPanDetails>();
			pan.ID = i;
			pan.item = item.transform;
			pan.fryingPanRenderer = SceneKit.Add<SpriteRenderer>(grill);
			pan.panCollider = SceneKit.Add<BoxCollider>(grill);
			pan.fryingAnimation = SceneKit.Add<Animator>(grill);
			kitchen.fryingPan[i] = pan;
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
		kitchen.fryingPan = new FryingPanDetails[2];
		for (int i = 0; i < kitchen.fryingPan.Length; i++)
		{
			GameObject panObject = SceneKit.Obj("Pan" + (i + 1), kitchen.gameObject);
			GameObject item = SceneKit.Obj("Sauce", panObject);
			SceneKit.Add<SpriteRenderer>(item);
			item.AddComponent<IngredientDetails>();
			SceneKit.Obj<SpriteRenderer>("RedSauce", item);
			SceneKit.Obj<SpriteRenderer>("WhiteSauce", item);
			SceneKit.Obj<SpriteRenderer>("Garnish", item);
			SceneKit.Obj<SpriteRenderer>("Steam", item);
			FryingPanDetails pan = panObject.AddComponent<FryingPanDetails>();
			pan.ID = i;
			pan.item = item.transform;
			pan.fryingPanRenderer = SceneKit.Add<SpriteRenderer>(panObject);
			pan.panCollider = SceneKit.Add<BoxCollider>(panObject);
			pan.fryingAnimation = SceneKit.Add<Animator>(panObject);
			kitchen.fryingPan[i] = pan;
		}
		kitchen.storage = SceneKit.Many("Storage", 2, kitchen.gameObject);
		foreach (GameObject storage in kitchen.storage)
			SceneKit.Add<BoxCollider>(storage);
	}
}
