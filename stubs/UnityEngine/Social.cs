// Stands in for UnityEngine.Social and UnityEngine.SocialPlatforms: no game service is signed in here.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	internal sealed class LocalUser : ILocalUser
	{
		public bool authenticated
		{
			get { return false; }
		}

		// Sign-in is answered at once: not signed in.
		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("[Social] not signed in");
			if (callback != null)
				callback(false);
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		private static readonly ILocalUser s_LocalUser = new LocalUser();

		// The player is never signed in to a game service here.
		public static ILocalUser localUser
		{
			get { return s_LocalUser; }
		}

		// Without a signed-in user the achievements list does not open.
		public static void ShowAchievementsUI()
		{
			Console.WriteLine("[Social] not signed in: achievements not shown");
		}

		// Without a signed-in user the progress is not reported.
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}
	}
}
