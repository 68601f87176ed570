// Stands in for the DravaRio publisher SDK: Initialize is printed as `[DravaRio] initialize {}` and does nothing else.
using StandIn;

namespace DravaRio
{
	public class DravaRioSDK
	{
		static DravaRioSDK instance;

		public static DravaRioSDK Instance
		{
			get
			{
				if (instance == null) instance = new DravaRioSDK();
				return instance;
			}
		}

		public void Initialize()
		{
			VendorEvents.Print("DravaRio", "initialize");
		}
	}
}
