/*
 * The seasonal event's running state: whether an event runs, whether the player entered it
 * (IsSeasonalEventClicked 1) or a city, and whether it clashes with the week's challenge.
 */
using UnityEngine;

public class SeasonalEventManager : MonoBehaviour
{
	public static SeasonalEventManager instance;

	public static bool isSeasonalEventRunning;
	/// <summary>1 while the player plays the event's levels, 0 for a normal city.</summary>
	public static int IsSeasonalEventClicked;
	/// <summary>Set when the event and the challenge fall in the same week.</summary>
	public static bool isConflictsWithChallenge;
	/// <summary>Set when the conflict must be worked out again.</summary>
	public static bool UpdateSenarioConflits;
	/// <summary>Whether the player has bought into the running event.</summary>
	public static bool EventParticipated
	{
		get { return Global.isSeasonalEventBoughtIn; }
	}

	public bool canShowAnnouncementTimerForSeasonalEvent;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The player chose a city rather than the event: that city becomes the current one.
	/// </summary>
	public void SetSeasonalEventClicked(int cityIndex)
	{
		IsSeasonalEventClicked = 0;
		Global.cityID = cityIndex;
	}

	/// <summary>Clears the event state once the event is over.</summary>
	public void ResetSeasonalVariable()
	{
		IsSeasonalEventClicked = 0;
		Global.isSeasonalEventBoughtIn = false;
		Global.isSeasonalEventUnlocked = false;
		Global.isSeasonalEventRewardClaimed = false;
		Global.seasonalEventCurrentLevelNo = 0;
		Global.seasonalEventNextLevelNo = 0;
		Global.SaveEventCurrentLevelOfCities();
	}
}
