// Stand-in for the app store's billing: every purchase is answered unpaid. Only a test's own call to
// PayNextPurchase makes the next answer paid.
using UnityEngine;

public static class AppStoreBilling
{
	static bool payNext;

	public static void PayNextPurchase() { payNext = true; }

	public static bool Purchase(string productId)
	{
		bool paid = payNext;
		payNext = false;
		Debug.Log("[billing] " + productId + ": " + (paid ? "paid" : "not paid"));
		return paid;
	}
}
