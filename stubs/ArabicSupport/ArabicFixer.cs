// Stands in for the ArabicSupport plug-in (Arabic letter shaping for Unity text): the text is returned as it is given.
namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string str)
		{
			return str;
		}

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			return str;
		}
	}
}
