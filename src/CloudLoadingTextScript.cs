/// <summary>
/// The text under the cloud transition. isBackPressedForLoading records that the back key was
/// pressed on a screen that the transition is leaving.
/// </summary>
public class CloudLoadingTextScript
{
	public static bool isBackPressedForLoading;
}
