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
}
