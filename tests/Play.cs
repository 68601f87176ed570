using System;
using System.IO;
using StandIn;

// Runs the game as its start does: the start's scene builders, a fresh data folder, typed commands.
static class Play
{
	static bool registered;

	/// <summary>A new player on a fresh (or the given) data folder, the scenes registered as the start registers them.</summary>
	public static string Fresh(string dataPath = null)
	{
		dataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataPath);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
		if (!registered) { GameStart.RegisterScenes(); registered = true; }
		Player.Reset();
		// The upgrade tables and levels are read once a process, from the data folder.
		typeof(UpgradeManager).GetMethod("LoadUpgradeData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
		// The splash loads the next scene once per process: a new player starts without that flag.
		ServerDataHandler.sceneLoadCalled = false;
		// Nor in a level, nor bound for a screen: the main menu opens the city map by itself only
		// outside gameplay and with no load flag left by a level.
		Global.isGamePlayState = false;
		// And in the first city, as a new process starts (the challenge announcement shows that city's reward).
		Global.cityID = 0;
		// The challenge city needs no reset: it is saved in the data folder, so a new folder has none
		// and a given one keeps its player's.
		Global.loadCitySelectionStateFromIngame = false;
		Global.loadLevelSelectionScreen = false;
		Global.loadInteriorUpgradeScreen = false;
		Global.loadExteriorUpgradeScreen = false;
		// No scene-load timing left from another player.
		Global.loadTimeScenario = string.Empty;
		Global.previousSceneName = string.Empty;
		return dataPath;
	}

	/// <summary>
	/// A returning player logged in as a guest (the city map, unless setup routes elsewhere): demo level and
	/// welcome tutorial done, the starter pack seen and its daily surfacing not due (else it opens over the
	/// map). setup runs on the profile before the boot; a data folder given is that player's next session.
	/// The data folder is Application.persistentDataPath.
	/// </summary>
	public static string ReturningPlayer(Action setup = null, string dataPath = null)
	{
		dataPath = Fresh(dataPath);
		PlayerPrefsX.SetBool("IsDemoLevelCompleted", true);
		PlayerPrefsX.SetBool("isWelcomingOnBoardingDone", true);
		PlayerPrefsX.SetBool("IsPersistentStarterPackShownOnce", true);
		UnityEngine.PlayerPrefs.SetString("StarterPackDailySurfacingShownDate", DateTime.Now.AddDays(1).ToString());
		// The popup requests an earlier test's level result left in the statics.
		PersistentStarterPackSystem.shouldShowDailySurfacingPopup = false;
		PersistentStarterPackSystem.checkAfterSixthLevel = false;
		if (setup != null) setup();
		UnityEngine.PlayerPrefs.Save();
		Fresh(dataPath);
		Player.Boot("Splash");
		return Commands("wait 5", "click GuestButton", "wait 2");
	}

	/// <summary>Runs the commands (one frame after each) and returns what the game printed.</summary>
	public static string Commands(params string[] lines)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string line in lines) Player.Command(line);
		}
		finally { Console.SetOut(old); }
		return output.ToString();
	}

	/// <summary>
	/// Serves the customers ids (CustomerDetail.Id) of the level in turn by taps: each one's dish's ingredient from
	/// the kitchen's storage onto a free pan, then, once the dish is cooked and the customer orders, the dish and
	/// the customer. The served customers' coins stay on the counter.
	/// </summary>
	public static string Serve(params int[] ids)
	{
		CityKitchen kitchen = UnityEngine.Object.FindObjectOfType<CityKitchen>();
		string output = "";
		foreach (int id in ids)
		{
			CustomerDetail detail = CustomerHandler.instance.customerDetails[id];
			FryingPanDetails pan = Array.Find(kitchen.fryingPan, p => p.isEmpty);
			output += Commands("click Ingredients/" + Array.Find(kitchen.ingredients, d => d.ID == detail.OrderedItem).name);
			for (int i = 0; i < 40 && (pan.item.GetComponent<IngredientDetails>().ID != detail.OrderedItem || !detail.IsOrdered); i++)
				output += Commands("wait 0.5");
			MoveCustomer customer = Array.Find(UnityEngine.Object.FindObjectsOfType<MoveCustomer>(), c => c.customerDetail.Count > 0 && c.customerDetail[0] == detail);
			output += Commands("click " + pan.name + "/" + pan.item.name, "click " + customer.name);
		}
		return output;
	}

	/// <summary>Coins left on the counter of a kitchen where nobody can be served (no cooking step), as paying customers leave them.</summary>
	public static void CoinsOnCounter(params int[] amounts)
	{
		GameManager game = UnityEngine.Object.FindObjectOfType<GameManager>();
		for (int i = 0; i < amounts.Length; i++)
		{
			game.coins[i].transform.parent.gameObject.SetActive(true);
			game.coins[i].SetActive(true);
			game.coins[i].GetComponent<CoinValue>().amount = amounts[i];
			game.coins[i].GetComponent<CoinValue>().placeID = i;
		}
	}
}
