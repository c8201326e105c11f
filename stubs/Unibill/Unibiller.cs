// Stand-in for the Unibill billing library: a purchase always answers unpaid. Only a test's own call
// (the internal PaysInTests, seen by the Tests assembly alone) can make it pay.
using System;
using UnityEngine;

public static class Unibiller
{
	internal static bool PaysInTests;

	public static void initiatePurchase(string productId, Action<string> purchased)
	{
		if (!PaysInTests) {
			Engine.Log("Unibill: " + productId + " not paid");
			return;
		}
		Engine.Log("Unibill: " + productId + " paid");
		purchased(productId);
	}
}
