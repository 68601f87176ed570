/*
 * The seasonal event's running state: whether an event runs (while the server time is inside the
 * game config's window), whether the player entered it (IsSeasonalEventClicked 1) or a city, and
 * whether it clashes with the week's challenge.
 */
using System;
using System.Collections;
using System.Globalization;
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

	/// <summary>The event's window from the game config: from the start up to the end.</summary>
	public static string eventStartDate, eventEndDate;

	public bool canShowAnnouncementTimerForSeasonalEvent;
	/// <summary>The map's entry to the event, shown while it runs.</summary>
	public GameObject seasonalEventButton;

	void Awake()
	{
		instance = this;
	}

	/// <summary>Runs the event while the server time is inside the config's window, and shows its entry.</summary>
	public void CheckSeasonalEvent()
	{
		DateTime now = SessionHandler.instance.CurrentTimeFromServer, start, end;
		isSeasonalEventRunning = DateTime.TryParse(eventStartDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
			&& DateTime.TryParse(eventEndDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out end)
			&& now >= start && now < end;
		seasonalEventButton.SetActive(isSeasonalEventRunning);
	}

	/// <summary>
	/// The map's event entry: the event's levels, in the seasonal city, on its level map once the
	/// event's art is loaded.
	/// </summary>
	public void OnClickSeasonalEvent()
	{
		IsSeasonalEventClicked = 1;
		Global.cityID = (int)Global.City._SeasonalCity_;
		BundleScript.instance.SeasonalAssetsDownload();
		StartCoroutine(OpenEventLevelMap());
	}

	IEnumerator OpenEventLevelMap()
	{
		yield return new WaitUntil(() => BundleScript.spriteDictForEvent.Count > 0);
		CitySelectionState.instance.OnClickStatPlayButton();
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
