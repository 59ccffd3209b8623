// Stand-in for the Unibill billing plug-in: it answers unpaid. No purchase or restore goes through here; only a
// test's own call (RecordPurchase, internal to the game's assembly and its tests) records a purchase.
using System.Collections.Generic;
using UnityEngine;

public static class Unibiller
{
	private static readonly Dictionary<string, int> purchases = new Dictionary<string, int>();

	public static int GetPurchaseCount(string productId)
	{
		int count;
		return purchases.TryGetValue(productId, out count) ? count : 0;
	}

	public static void initiatePurchase(string productId)
	{
		Debug.Log("billing: purchase of " + productId + " started; the stand-in completes none");
	}

	public static void restoreTransactions()
	{
		Debug.Log("billing: restore started; the stand-in has nothing to restore");
	}

	internal static void RecordPurchase(string productId, int count)
	{
		purchases[productId] = count;
	}
}
