// Stand-in for the Prime31 billing and AdMob plug-ins: unpaid unless a test sets takesPayment.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31 {
	public class GooglePurchase {
		public string productId;
		public override string ToString() => productId;
	}

	public class GoogleSkuInfo : GooglePurchase {}

	public static class GoogleIABManager {
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
	}

	public static class GoogleIAB {
		public static bool takesPayment;
		public static HashSet<string> owned = new();

		/// <summary>
		/// Empty here; the real plug-in binds to Google Play billing on init.
		/// </summary>
		public static void init(string publicKey) {}

		/// <summary>
		/// Raises its result event within this call, whereas the real plug-in reports later, after
		/// Google Play's purchase dialog.
		/// </summary>
		public static void purchaseProduct(string sku) {
			if (!takesPayment) {
				Debug.Log("Purchase of " + sku + " failed: not paid");
				GoogleIABManager.purchaseFailedEvent("not paid", 1);
				return;
			}
			owned.Add(sku);
			GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = sku });
		}

		public static void queryInventory(string[] skus) => GoogleIABManager.queryInventorySucceededEvent(
			skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
			skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
	}

	public static class Utils {
		public static void logObject<T>(List<T> items) => Debug.Log(string.Join(", ", items));
	}

	public static class AdMobAndroid {
		static bool loaded;

		public static void requestInterstital(string adUnitId) {
			Debug.Log("AdMob interstitial requested");
			loaded = true;
		}

		public static bool isInterstitalReady() => loaded;

		public static void displayInterstital() {
			Debug.Log("AdMob interstitial shown");
			loaded = false;
		}
	}
}
