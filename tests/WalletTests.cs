using UnityEngine;
using Xunit;

public class WalletTests
{
	[Fact]
	public void CoinsAndGemsKeepBothCopiesAndSurviveARestart()
	{
		string data = Play.Fresh();
		Global.cityIDForEnableChallenge = -1; // no challenge city left by another test: on Tue-Thu its announcement would open over the map
		GameManager.TC = 1250;
		GameManager.TG = 40;
		PlayerPrefs.Save();

		Play.Fresh(data);
		Assert.Equal(1250, GameManager.TC);
		Assert.Equal(40, GameManager.TG);
		Assert.NotEqual(1250, PlayerPrefs.GetInt("TC"));
		Assert.False(AESEncryption.isModPlayer);
	}

	[Fact]
	public void AWalletOf65535CoinsReadsBackAfterARestart()
	{
		string map = Play.ReturningPlayer(() => GameManager.TC = 65535) + Play.Commands("show");
		Assert.Contains("MenuHUD/TotalCoins: 65535", map);
		Assert.False(AESEncryption.isModPlayer);
	}

	[Fact]
	public void ACopyChangedBehindTheGamesBackReadsAsZeroAndMarksAModPlayer()
	{
		Play.Fresh();
		GameManager.TC = 500;
		PlayerPrefs.SetInt("TC", Global.Shuffle(99999));

		Assert.Equal(0, GameManager.TC);
		Assert.True(AESEncryption.isModPlayer);
		AESEncryption.isModPlayer = false;
	}
}
