/// <summary>
/// The level-complete ad booster variant of the A/B test read by SwrveManager
/// (resource "level_complete_ad_booster", parsed by name). var_ftc_50percentcoin_ad_onforall is
/// the default.
/// </summary>
public enum LevelCompleteAdBoosterType
{
	var_ftc_50percentcoin_ad_onforall
}
