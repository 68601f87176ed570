/*
 * The game's start: what Unity's scene files did here. It registers a builder for each scene that the
 * code loads by name, then runs the player from the scene the game starts with, reading typed commands.
 */
using System;
using StandIn;

public static class GameStart
{
	/// <summary>Registers the builder of every scene the game loads.</summary>
	public static void RegisterScenes()
	{
		SceneKit.Register("Splash", SplashScene.Build);
		SceneKit.Register("MainMenu", MainMenuScene.Build);
		// City1..City17: the level scenes, one per city (CitySelectionState.LoadNextScene, LevelResultState.Retry).
		for (int i = 0; i < SceneServices.CityCount; i++)
		{
			int cityID = i;
			SceneKit.Register("City" + (cityID + 1), () => CityScene.Build(cityID));
		}
	}

	public static void Main(string[] args)
	{
		RegisterScenes();
		Player.Boot("Splash");
		Player.Run(Console.In);
	}
}
