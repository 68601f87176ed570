/// <summary>
/// Local notifications of the weekly challenge: whether its first and second reminder have been
/// sent for the current challenge. Cleared when the challenge ends or is reset.
/// </summary>
public class NotificationManager
{
	public static bool firedChallengeNotification1;
	public static bool firedChallengeNotification2;
}
