/// <summary>
/// The cities by Global.cityID, as the level code names them.
/// </summary>
public enum CityIDs
{
	burger_city = 0,
	pizza_city = 1,
	maxicon_city = 2,
	bakery_city = 3,
	sandwich_city = 4,
	bbq_city = 6,
	breakfast_city = 7,
	waffle_city = 8,
	icecream_city = 9,
	bubble_tea_city = 10,
	fish_and_chips_city = 11,
	alpine_city = 12,
	tapas_city = 13,
	space_city = 14,
	ramen_city = 15
}
