// Stands in for the Adjust purchase-verification SDK (com.adjust.sdk.purchase): there is no verification server here, so every purchase is answered as failed verification on a later frame.
using System;
using StandIn;

namespace com.adjust.sdk.purchase
{
	public enum ADJPVerificationState
	{
		ADJPVerificationStatePassed,
		ADJPVerificationStateFailed,
		ADJPVerificationStateUnknown,
		ADJPVerificationStateNotVerified
	}

	public class ADJPVerificationInfo
	{
		public ADJPVerificationState VerificationState { get; set; }
	}

	public static class AdjustPurchase
	{
		/// <summary>
		/// Prints the request as `[Adjust] verify_purchase {...}` and, on a later frame, hands the
		/// callback a failed verification: no purchase is verified by anything here.
		/// </summary>
		public static void VerifyPurchaseAndroid(string itemSku, string itemToken, string developerPayload, Action<ADJPVerificationInfo> verificationInfoCallback, string sceneName)
		{
			VendorEvents.Print("Adjust", "verify_purchase", "sku", itemSku, "token", itemToken, "payload", developerPayload);
			if (verificationInfoCallback == null) return;
			VendorRunner.Later(() => verificationInfoCallback(new ADJPVerificationInfo
			{
				VerificationState = ADJPVerificationState.ADJPVerificationStateFailed
			}));
		}
	}
}
