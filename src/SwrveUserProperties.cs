/// <summary>
/// The user properties sent to the analytics service (AnalyticsManager.SendSwrveUserProperties).
/// </summary>
public enum SwrveUserProperties
{
	fb_login_status,
	total_ads_watched,
	total_levels_cleared,
	total_locations_bought,
	total_locations_cleared,
	total_offers_completed,
	total_parties_completed,
	total_revenue,
	total_sales,
	wallet_gc,
	wallet_pc,
	xp_level
}
