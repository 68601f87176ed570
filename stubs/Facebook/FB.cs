// Stands in for the Facebook SDK for Unity (Facebook.Unity): nobody is logged in (a login is answered cancelled), and app events are printed as `[Facebook] name {k=v, ...}`.
using System.Collections.Generic;
using StandIn;

namespace Facebook.Unity
{
	public static class FB
	{
		static bool initialized;

		/// <summary>True once FB.Init has been called (FacebookManager calls it when it wakes).</summary>
		public static bool IsInitialized
		{
			get { return initialized; }
		}

		/// <summary>Initialises the SDK: app events are printed from then on.</summary>
		public static void Init()
		{
			initialized = true;
		}

		/// <summary>False: no Facebook user is logged in on this machine.</summary>
		public static bool IsLoggedIn
		{
			get { return false; }
		}

		/// <summary>Asks for a login: nobody can log in here, so the callback gets a cancelled login.</summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			if (callback != null) callback(new LoginResult());
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
			if (valueToSum.HasValue) values.Add(new KeyValuePair<string, object>("valueToSum", valueToSum.Value));
			if (parameters != null) values.AddRange(parameters);
			VendorEvents.PrintPairs("Facebook", logEvent, values);
		}
	}

	public delegate void FacebookDelegate<T>(T result);

	public interface ILoginResult
	{
		bool Cancelled { get; }
	}

	class LoginResult : ILoginResult
	{
		public bool Cancelled
		{
			get { return true; }
		}
	}

	public class AccessToken
	{
		/// <summary>Null: there is no logged-in user, so there is no token.</summary>
		public static AccessToken CurrentAccessToken
		{
			get { return null; }
		}

		public string UserId { get; private set; }
	}

	/// <summary>Named by an alias in the game's analytics file; nothing of it is used.</summary>
	public sealed class Event
	{
	}
}
