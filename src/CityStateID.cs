/// <summary>
/// The cities of the map by id (CITY0 is city id 0); NOWHERE when no city is chosen.
/// </summary>
public enum CityStateID
{
	CITY0,
	CITY1,
	CITY2,
	CITY3,
	CITY4,
	CITY5,
	CITY6,
	CITY7,
	CITY8,
	CITY9,
	CITY10,
	CITY11,
	CITY12,
	CITY13,
	CITY14,
	CITY15,
	CITY16,
	NOWHERE
}
