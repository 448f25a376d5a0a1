// Stand-in for the Prime31 Google Play In-App Billing plug-in: the store answers unpaid. init reports billing
// supported; an inventory query finds no purchases and gives no store prices (the IAP screens keep their own price
// texts); every purchase ends in purchaseFailedEvent("not paid") and nothing is ever credited; consuming finds
// nothing owned. Answers come on the next frame, through GoogleIABManager.
// GoogleIAB.TestPaymentsAccepted (false by default) is set only by test code under tests/; no start, setting or host
// command sets it. While it is true a purchase completes (awaiting verification, then succeeded, and the item is owned
// until consumed), so the game's own verification path runs.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		const int NotPaidResponse = 1;
		static readonly Dictionary<string, GooglePurchase> owned = new Dictionary<string, GooglePurchase>();
		static int orders;

		public static bool TestPaymentsAccepted { get; set; }

		public static void init(string publicKey)
		{
			Debug.Log("[GoogleIAB] init");
			GoogleIABManager.RaiseBillingSupported();
		}

		public static void queryInventory(string[] skus)
		{
			Debug.Log("[GoogleIAB] queryInventory " + string.Join(",", skus));
			List<GooglePurchase> purchases = new List<GooglePurchase>();
			foreach (string sku in skus)
				if (owned.ContainsKey(sku)) purchases.Add(owned[sku]);
			GoogleIABManager.RaiseQueryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
		}

		public static void purchaseProduct(string sku, string developerPayload = "")
		{
			Debug.Log("[GoogleIAB] purchaseProduct " + sku);
			if (!TestPaymentsAccepted)
			{
				Debug.Log("[GoogleIAB] purchase of " + sku + " not paid");
				GoogleIABManager.RaisePurchaseFailed("not paid", NotPaidResponse);
				return;
			}
			orders++;
			GooglePurchase purchase = new GooglePurchase();
			purchase.productId = sku;
			purchase.orderId = "TEST." + orders;
			purchase.purchaseToken = "test-token-" + orders;
			purchase.signature = "test-signature";
			purchase.originalJson = "{\"orderId\":\"" + purchase.orderId + "\",\"productId\":\"" + sku + "\",\"purchaseState\":0,\"developerPayload\":\""
				+ developerPayload + "\",\"purchaseToken\":\"" + purchase.purchaseToken + "\"}";
			owned[sku] = purchase;
			GoogleIABManager.RaisePurchaseCompleteAwaitingVerification(purchase.originalJson, purchase.signature);
			GoogleIABManager.RaisePurchaseSucceeded(purchase);
		}

		public static void consumeProduct(string sku)
		{
			Debug.Log("[GoogleIAB] consumeProduct " + sku);
			GooglePurchase purchase;
			if (owned.TryGetValue(sku, out purchase))
			{
				owned.Remove(sku);
				GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
			}
			else GoogleIABManager.RaiseConsumePurchaseFailed(sku + " is not owned");
		}
	}

	public class GooglePurchase
	{
		public string productId;
		public string orderId;
		public string purchaseToken;
		public string originalJson;
		public string signature;

		public override string ToString() { return "GooglePurchase " + productId + " " + orderId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public string price;

		public override string ToString() { return "GoogleSkuInfo " + productId + " " + price; }
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string) { Debug.Log("[Prime31] " + obj); return; }
			List<string> texts = new List<string>();
			foreach (object item in items) texts.Add(item == null ? "null" : item.ToString());
			Debug.Log("[Prime31] [" + string.Join(", ", texts) + "]");
		}
	}
}

namespace P31.Store
{
	internal static class Prime31StoreUsing { }
}

namespace P31.RestKit
{
	internal static class Prime31RestKitUsing { }
}
