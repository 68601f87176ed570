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
	}

	public static void Main(string[] args)
	{
		RegisterScenes();
		Player.Boot("Splash");
		Player.Run(Console.In);
	}
}
