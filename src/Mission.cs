/// <summary>
/// A mission of the current city, by its place in that city's mission list
/// (NewMissionManager._newMissionLIst[city]): Mission1 is the first.
/// </summary>
public enum Mission
{
	Mission1,
	Mission2,
	Mission3,
	Mission4,
	Mission5,
	Mission6,
	Mission7,
	Mission8,
	Mission9,
	Mission10,
	Mission11
}
