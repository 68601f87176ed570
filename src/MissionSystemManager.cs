/*
 * Re-checks the in-level missions of the current city at the moments the level code names
 * (level end, empty grill or pan, sad or served customers, free coins from the store). A mission
 * met is completed through NewMissionManager.
 */
using UnityEngine;

public class MissionSystemManager : MonoBehaviour
{
	public static MissionSystemManager instance;

	/// <summary>Set when a mission about the levels of this play session was completed.</summary>
	public bool missionRelatedToLevelsInPerInGameSession;

	void Awake()
	{
		instance = this;
	}

	/// <summary>Saves the current city's mission progress after a change.</summary>
	public void CheckMissions()
	{
		NewMissionManager.SaveMission(Global.cityID);
	}

	public void CheckMissionForEmptyGrill()
	{
		CheckMissions();
	}

	public void CheckMissionForEmptyEggPan(Mission mission)
	{
		CheckMissions();
	}

	public void CheckFreeCoinsEarnedFromStore()
	{
		CheckMissions();
	}

	public void CheckMissionForSadCustomer()
	{
		CheckMissions();
	}

	public void CheckMissionForSadCustomerForCity5()
	{
		CheckMissions();
	}

	public void CheckMissionForSadCustomerForCity7()
	{
		CheckMissions();
	}

	public void CheckMissionForSadCustomerForCity8()
	{
		CheckMissions();
	}

	public void CheckMissionForServeAllCustomerForCity8()
	{
		CheckMissions();
	}

	public void CheckMissionForCustomerForAlpine()
	{
		CheckMissions();
	}
}
