// Stand-in for the app store's billing: every purchase is answered unpaid, half a second of game
// time after it is asked for, as the store's own dialog would close. Only a test's own call to
// PayNextPurchase makes the next answer paid.
using UnityEngine;

public class AppStorePurchase
{
	public readonly bool paid;
	readonly float answerAt;

	public AppStorePurchase(bool paid)
	{
		this.paid = paid;
		answerAt = Time.time + 0.5f;
	}

	public bool answered { get { return Time.time >= answerAt; } }
}

public static class AppStoreBilling
{
	static bool payNext;

	public static void PayNextPurchase() { payNext = true; }

	public static AppStorePurchase Purchase(string productId)
	{
		AppStorePurchase purchase = new AppStorePurchase(payNext);
		payNext = false;
		Debug.Log("[billing] " + productId + ": " + (purchase.paid ? "paid" : "not paid"));
		return purchase;
	}
}
