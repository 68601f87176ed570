/// <summary>
/// The cities by Global.cityID (scene "City" + (id + 1)). The lower-case names are the street
/// names of the deep links; the capitalised names are the kitchen names the frying pans use.
/// Both name the same values.
/// </summary>
public enum City
{
	pasta = 0,
	pizza = 1,
	tex_mex = 2,
	cake = 3,
	burger = 4,
	oriental = 5,
	bbq = 6,
	breakfast = 7,
	waffle = 8,
	ice_cream = 9,
	bubble_tea = 10,
	fish_and_chips = 11,
	bratwurst = 12,
	tapas = 13,
	space = 14,
	ramen = 15,
	taco = 16,

	Main = pasta,
	Maxicon = tex_mex,
	Sandwich = burger,
	Asian = oriental,
	BBQ = bbq,
	Breakfast = breakfast,
	FishAndChips = fish_and_chips,
	Sausage = bratwurst,
	Tapas = tapas,
	SpaceStreet = space,
	RamenStreet = ramen
}
