/// <summary>
/// The game currencies as Swrve names them (ToString is the Swrve currency name).
/// </summary>
public enum SwrveCurrency
{
	Coin,
	Gem
}
