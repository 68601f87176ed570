// Stands in for Firebase Analytics (Firebase.Analytics): each logged event is printed as `[Firebase] name {k=v, ...}`.
using System.Collections.Generic;
using StandIn;

namespace Firebase.Analytics
{
	public class Parameter
	{
		internal readonly string name;
		internal readonly object value;

		public Parameter(string parameterName, string parameterValue)
		{
			name = parameterName;
			value = parameterValue;
		}
	}

	public static class FirebaseAnalytics
	{
		public static void LogEvent(string name, params Parameter[] parameters)
		{
			List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
			if (parameters != null)
				foreach (Parameter p in parameters) values.Add(new KeyValuePair<string, object>(p.name, p.value));
			VendorEvents.PrintPairs("Firebase", name, values);
		}
	}
}
