// Stands in for UnityEngine.Application, SystemInfo and their enums: an Android phone whose data folder is PERSISTENT_DATA_PATH (else ./persistent) and whose language is SYSTEM_LANGUAGE (else English).
using System;
using System.IO;
using StandIn;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
		English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hungarian = 18,
		Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26,
		Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34,
		Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
	}

	public static class Application
	{
		internal static bool reachable = true;

		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		/// <summary>
		/// This is the folder of the running program without a trailing slash, unlike Unity, whose
		/// dataPath points into the installed game.
		/// </summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isFocused { get { return true; } }
		// Not installed from a store here.
		public static string installerName { get { return ""; } }
		// The phone's language: SYSTEM_LANGUAGE (a SystemLanguage name), else English.
		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage language;
				if (Enum.TryParse(Environment.GetEnvironmentVariable("SYSTEM_LANGUAGE"), out language)) return language;
				return SystemLanguage.English;
			}
		}
		public static NetworkReachability internetReachability
		{
			get { return reachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		/// <summary>
		/// Only prints the link, where Unity would open it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Player.RequestQuit(); }
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return "Android OS 10 / API-29 (QP1A.190711.020/1)"; } }
		public static string deviceModel { get { return "Android Phone"; } }
		/// <summary>
		/// Every run and machine gets the same fixed identifier, unlike Unity, which gives each
		/// device its own.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return "5f1b2c3d4e5f60718293a4b5c6d7e8f9"; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.WriteLine("WARNING: " + Text(message)); }
		/// <summary>
		/// The context object is dropped, while Unity uses it to point at that object in the
		/// editor.
		/// </summary>
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + Text(message)); }
		public static void LogException(Exception exception) { Runtime.PrintException(exception); }

		// Unity writes a null message as "Null".
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static KeyCode pressed = KeyCode.None, pressedNow = KeyCode.None;

		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == pressedNow; }

		internal static void Press(KeyCode key) { pressed = key; }
		internal static void NextFrame() { pressedNow = pressed; pressed = KeyCode.None; }
		internal static void Clear() { pressed = pressedNow = KeyCode.None; }
	}
}
