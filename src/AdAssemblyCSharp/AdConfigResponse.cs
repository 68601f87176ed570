/*
 * The ad config ("ServerDataForAd"): kept in the persistent file ServerDataForAd.txt. No ads
 * are shown here, so the config is only stored and read back.
 */
using System.IO;
using UnityEngine;

namespace AdAssemblyCSharp
{
	public class AdConfigResponse
	{
		/// <summary>The ad config text last written or read.</summary>
		public static string adData;

		public static string FilePath
		{
			get { return Application.persistentDataPath + "/ServerDataForAd.txt"; }
		}

		public void WriteAdDataIntoText(string text)
		{
			File.WriteAllText(FilePath, text);
			adData = text;
		}

		public void ReadDataFromText()
		{
			if (File.Exists(FilePath))
				adData = File.ReadAllText(FilePath);
		}
	}
}
