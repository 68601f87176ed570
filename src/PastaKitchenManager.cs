/// <summary>
/// Slots of the pasta city's (city 0) upgrade tables that its pans read. The raw sauces and the
/// cooked sauces are separate ingredient records: the raw record's level picks the sauce sprites,
/// the cooked record's price is what the sauce earns, and the cooked value is also the
/// IngredientDetails.ID a cooked sauce carries. The upgrade screen opens ingredients 0 and 1
/// from the start and 4 and 5 together with the white sauce. The sandwich grill reads its time
/// through Appliances.Pan as well (slot 0 of its own city's table).
/// </summary>
public static class PastaKitchenManager
{
	public enum Appliances
	{
		Pan = 0,
		FreezerAndWarmer = 4
	}

	public enum Ingredients
	{
		raw_redSauce = 0,
		Ingredient1 = 1,
		raw_whiteSauce = 4,
		Ingredient5 = 5
	}
}
