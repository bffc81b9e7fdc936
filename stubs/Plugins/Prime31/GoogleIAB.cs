// Stand-in for the Prime31 Google Play billing plug-in (GoogleIAB, the GoogleIABManager events, GooglePurchase,
// GoogleSkuInfo, Utils). No store is reached and nothing is ever paid: billing is supported, an inventory query
// answers the SKUs asked for (no price, nothing owned), and every purchase fails. Each call prints one line. As from
// the plug-in, the answers come as events of the manager object, on the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string originalJson, signature;
        public override string ToString() => $"<GooglePurchase> {originalJson}";
    }

    public class GoogleSkuInfo
    {
        public string productId, price;
        public override string ToString() => $"<GoogleSkuInfo> productId: {productId}, price: {price}";
    }

    public class GoogleIABManager : MonoBehaviour
    {
        /// <summary>
        /// Of these events, the stub raises only billingSupportedEvent,
        /// queryInventorySucceededEvent, purchaseFailedEvent and consumePurchaseFailedEvent, so
        /// handlers for success, verification or unsupported billing never run.
        /// </summary>
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        static GoogleIABManager instance;
        static List<Action> answers = new List<Action>();

        static void Answer(Action answer)
        {
            if (!instance)
            {
                instance = new GameObject("GoogleIABManager").AddComponent<GoogleIABManager>();
                DontDestroyOnLoad(instance.gameObject);
            }
            answers.Add(answer);
        }

        void Update()
        {
            List<Action> now = answers;
            answers = new List<Action>();
            foreach (Action answer in now) answer();
        }

        internal static void BillingSupported() => Answer(() => billingSupportedEvent?.Invoke());
        internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => Answer(() => queryInventorySucceededEvent?.Invoke(purchases, skus));
        internal static void PurchaseFailed(string error, int code) => Answer(() => purchaseFailedEvent?.Invoke(error, code));
        internal static void ConsumePurchaseFailed(string error) => Answer(() => consumePurchaseFailedEvent?.Invoke(error));
    }

    public static class GoogleIAB
    {
        public static void init(string publicKey)
        {
            Console.WriteLine("billing: init: billing supported");
            GoogleIABManager.BillingSupported();
        }

        public static void queryInventory(string[] skus)
        {
            Console.WriteLine($"billing: query inventory of {skus.Length} skus: none owned");
            GoogleIABManager.QueryInventorySucceeded(new List<GooglePurchase>(), skus.Select(s => new GoogleSkuInfo { productId = s, price = "" }).ToList());
        }

        public static void purchaseProduct(string sku)
        {
            Console.WriteLine($"billing: purchase {sku}: failed, not paid");
            GoogleIABManager.PurchaseFailed("Purchase failed: not paid", 1);
        }

        /// <summary>
        /// Every SKU gets consumePurchaseFailedEvent here, unlike the plug-in, which consumes an
        /// owned item and raises consumePurchaseSucceededEvent.
        /// </summary>
        public static void consumeProduct(string sku)
        {
            Console.WriteLine($"billing: consume {sku}: failed, not owned");
            GoogleIABManager.ConsumePurchaseFailed("Item not owned: " + sku);
        }
    }

    public static class Utils
    {
        public static void logObject(object obj) =>
            Debug.Log(obj is IEnumerable list && !(obj is string) ? "[" + string.Join(", ", list.Cast<object>()) + "]" : obj);
    }
}
