/// <summary>
/// The connectivity check that runs when the app regains focus. Here the check reads the
/// device's reachability at once, so it has always finished when asked.
/// </summary>
public static class AgreementChecker
{
	/// <summary>The result of the last check.</summary>
	public static bool isInternetAvailable;

	public static bool isInternetConnectionChecked
	{
		get
		{
			isInternetAvailable = MenuSystem.CheckInternetConnection();
			return true;
		}
	}
}
