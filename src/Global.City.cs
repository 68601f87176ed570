public partial class Global
{
	/// <summary>
	/// The cities by Global.cityID, in the order of the city scenes ("City" + (id + 1)).
	/// </summary>
	public enum City
	{
		PastaStreet = 0,
		PizzaStreet = 1,
		TexMex = 2,
		BakeryStreet = 3,
		SandwichStreet = 4,
		OrientalStreet = 5,
		BBQStreet = 6,
		BreakfastStreet = 7,
		WaffleStreet = 8,
		IceCreamStreet = 9,
		BubbleTea = 10,
		FishAndChips = 11,
		Alpine = 12,
		Tapas = 13,
		SpaceStreet = 14,
		RamenStreet = 15,
		_SeasonalCity_ = 16
	}
}
