// Stand-in for the Prime31 Google Play billing plug-in. It answers unpaid: a purchase fails and the inventory
// lists no purchases, unless a test's own call has put the product into testPurchases.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		// Filled by tests only.
		public static readonly HashSet<string> testPurchases = new HashSet<string>();

		/// <summary>
		/// Does nothing, and the calls below answer before they return; the plug-in sets up billing
		/// here and answers its requests later through its events.
		/// </summary>
		public static void init(string publicKey)
		{
		}

		public static void queryInventory(string[] skus)
		{
			GoogleIABManager.inventoryQueried(skus);
		}

		public static void purchaseProduct(string sku)
		{
			GoogleIABManager.purchaseAnswered(sku);
		}
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void inventoryQueried(string[] skus)
		{
			List<GooglePurchase> purchases = skus.Where(GoogleIAB.testPurchases.Contains).Select(s => new GooglePurchase { productId = s }).ToList();
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent(purchases, skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
		}

		internal static void purchaseAnswered(string sku)
		{
			if (GoogleIAB.testPurchases.Contains(sku))
			{
				if (purchaseSucceededEvent != null)
					purchaseSucceededEvent(new GooglePurchase { productId = sku });
			}
			else if (purchaseFailedEvent != null)
				purchaseFailedEvent("purchase of " + sku + " not paid", 1);
		}
	}

	public class GooglePurchase
	{
		public string productId;

		public override string ToString() { return productId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;

		public override string ToString() { return productId; }
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log("[" + string.Join(", ", ((IEnumerable)obj).Cast<object>()) + "]");
		}
	}
}
