/// <summary>
/// The places in the game that offer a rewarded video (AdManager.CheckAdStatus decides whether
/// the ad button of that place is shown).
/// </summary>
public enum AdPlacement
{
	Free_Coins,
	Free_Spin,
	Exterior_Upgrade_Speedup,
	Level_Earning_Booster
}
