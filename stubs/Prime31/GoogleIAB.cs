// Stand-in for the Google Play billing plugin: answers come on a later frame, and a purchase fails
// as unpaid unless a test sets acceptPayments.
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GooglePurchase
{
	public string productId;

	public override string ToString() => productId;
}

public class GoogleSkuInfo
{
}

public static class GoogleIABManager
{
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
}

public static class GoogleIAB
{
	// Set only by a test's own call: billing answers unpaid otherwise.
	public static bool acceptPayments;
	public static readonly HashSet<string> owned = new HashSet<string>();

	public static void init(string publicKey) => Debug.Log("billing: init");

	/// <summary>
	/// Answers from the local owned set and never fires queryInventoryFailedEvent; the real plugin
	/// asks Google Play.
	/// </summary>
	public static void queryInventory(string[] skus) => Engine.Later(() =>
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(
			skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList(), new List<GoogleSkuInfo>()));

	public static void purchaseProduct(string sku, string developerPayload)
	{
		Debug.Log("billing: purchase " + sku);
		Engine.Later(() =>
		{
			if (!acceptPayments)
			{
				Debug.Log("billing: " + sku + " refused, unpaid");
				GoogleIABManager.purchaseFailedEvent?.Invoke("unpaid", 1);
				return;
			}
			owned.Add(sku);
			GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		});
	}

	/// <summary>
	/// Drops the sku from the local set at once, with no call to Google Play.
	/// </summary>
	public static void consumeProduct(string sku)
	{
		owned.Remove(sku);
		Debug.Log("billing: consumed " + sku);
	}

	internal static void Reset()
	{
		acceptPayments = false;
		owned.Clear();
		GoogleIABManager.purchaseSucceededEvent = null;
		GoogleIABManager.purchaseFailedEvent = null;
		GoogleIABManager.queryInventorySucceededEvent = null;
		GoogleIABManager.queryInventoryFailedEvent = null;
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) => Debug.Log(obj is IEnumerable list ? string.Join(", ", list.Cast<object>()) : obj);
	}
}
