using System;
using System.Linq.Expressions;

public static class SwrveUtility
{
	public static T ToEnum<T>(this string value, bool ignoreCase = true)
	{
		return (T)Enum.Parse(typeof(T), value, ignoreCase);
	}

	public static string ToAnalyticsString(this string value)
	{
		// Example: "Level Complete" becomes "level_complete"; only spaces are replaced.
		return value.ToLowerInvariant().Replace(' ', '_');
	}
}
