// Stand-in for the Prime31 Google Play In-App Billing plug-in: the events the billing answers arrive by. An answer is
// delivered on the next frame (the store answers asynchronously) by a hidden object that carries this component.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GoogleIABManager : MonoBehaviour
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		static readonly List<Action> pending = new List<Action>();
		static GoogleIABManager runner;

		internal static void RaiseBillingSupported() { Later(() => billingSupportedEvent?.Invoke()); }
		internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { Later(() => queryInventorySucceededEvent?.Invoke(purchases, skus)); }
		internal static void RaisePurchaseCompleteAwaitingVerification(string json, string signature) { Later(() => purchaseCompleteAwaitingVerificationEvent?.Invoke(json, signature)); }
		internal static void RaisePurchaseSucceeded(GooglePurchase purchase) { Later(() => purchaseSucceededEvent?.Invoke(purchase)); }
		internal static void RaisePurchaseFailed(string error, int response) { Later(() => purchaseFailedEvent?.Invoke(error, response)); }
		internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase) { Later(() => consumePurchaseSucceededEvent?.Invoke(purchase)); }
		internal static void RaiseConsumePurchaseFailed(string error) { Later(() => consumePurchaseFailedEvent?.Invoke(error)); }

		static void Later(Action answer)
		{
			pending.Add(answer);
			if (runner != null) return;
			GameObject holder = new GameObject("GoogleIABManager");
			holder.hideFlags = HideFlags.HideInHierarchy;
			DontDestroyOnLoad(holder);
			runner = holder.AddComponent<GoogleIABManager>();
		}

		void Update()
		{
			// The queue is copied and emptied before any handler runs, so an answer raised inside
			// a handler waits one more frame.
			Action[] answers = pending.ToArray();
			pending.Clear();
			foreach (Action answer in answers) answer();
		}
	}
}
