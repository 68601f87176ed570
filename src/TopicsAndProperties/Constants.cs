namespace TopicsAndProperties
{
	/// <summary>
	/// Values of the player properties that PropertiesManager sets.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// The weekend day on which a challenge was unlocked (player property
		/// "challenge_mode_day").
		/// </summary>
		public enum ChallengeModeDay
		{
			Friday,
			Saturday,
			Sunday
		}
	}
}
