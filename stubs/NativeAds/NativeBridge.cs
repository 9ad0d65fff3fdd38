// Stand-in for the phone's native side (ad network, store billing, rating dialog), which is not
// rebuilt: ad and rating requests are logged, and a purchase is answered unpaid.
using System;

namespace NativeAds
{
	public static class NativeBridge
	{
		static bool sPurchasesPaid;

		/// <summary>Only a test may make the store answer paid; nothing in the game or host can.</summary>
		internal static void AnswerPurchasesAsPaid(bool paid) { sPurchasesPaid = paid; }

		/// <summary>Hands one request to the native side; a purchase is answered through the callback with "true" or "false".</summary>
		public static void Request(string type, string data, bool isPurchase, Action<string> answer)
		{
			Console.WriteLine("[native] " + type + (string.IsNullOrEmpty(data) ? "" : " " + data));
			if (isPurchase) answer?.Invoke(sPurchasesPaid ? "true" : "false");
		}
	}
}
