/*
 * Boots the game from the Splash scene through Play command scripts and checks the text that
 * "show" prints for the scene, menu state and HUD. The first test saves the demo and welcome flags
 * and hands the string from the first Play.Fresh back before booting. The second plays the demo as
 * a new guest, then reboots with that same string and expects the map directly.
 */
using System.Linq;
using StandIn;
using Xunit;

public class StartTests
{
	[Fact]
	public void AReturningPlayerBootsToTheLoginScreenAndGuestLoginOpensTheCityMap()
	{
		string data = Play.Fresh();
		PlayerPrefsX.SetBool("IsDemoLevelCompleted", true);
		PlayerPrefsX.SetBool("isWelcomingOnBoardingDone", true);
		UnityEngine.PlayerPrefs.Save();
		// The flags are saved before this call so the boot sees both; a profile without them plays
		// the demo in City1 instead, as the next test shows.
		Play.Fresh(data);
		Player.Boot("Splash");

		string login = Play.Commands("wait 5", "show");
		Assert.Contains("scene: Splash", login);
		Assert.Contains("GuestButton/GuestText: Play as Guest", login);

		string menu = Play.Commands("click GuestButton", "wait 2", "show");
		Assert.Contains("scene: MainMenu", menu);
		Assert.Contains("state: CitySelectionState", menu);
		Assert.Contains("MenuHUD/TotalCoins: 0", menu);
		Assert.DoesNotContain("EXCEPTION", login + menu);
	}

	[Fact]
	public void AFreshProfilePlaysTheDemoLevelAndStartsAsAReturningPlayerNextTime()
	{
		string data = Play.Fresh();
		Player.Boot("Splash");

		string demo = Play.Commands("wait 5", "click GuestButton", "wait 8", "show");
		Assert.Contains("scene: City1", demo);
		// Its load is timed without an error.
		Assert.Contains("custom_attrib_1=, custom_attrib_2=wifi", demo.Split('\n').First(l => l.StartsWith("[Firebase] load_time_measurement {")));
		Assert.DoesNotContain("ERROR", demo);
		Assert.Contains("state: InGameState", demo);

		string after = Play.Commands("wait 90", "click ResultHandButton", "wait 3", "show", "quit");
		Assert.Contains("scene: MainMenu", after);
		Assert.DoesNotContain("EXCEPTION", demo + after);

		Play.Fresh(data);
		Player.Boot("Splash");
		string again = Play.Commands("wait 5", "click GuestButton", "wait 2", "show");
		Assert.Contains("scene: MainMenu", again);
		Assert.Contains("state: CitySelectionState", again);
	}
}
