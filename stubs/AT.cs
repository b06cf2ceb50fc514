// Stand-in for the SDK's Java class com.brirevio.sdk.AT (sign-in, billing and ads are not rebuilt):
// it signs in a guest, keeps unconsumed purchases in memory and prints what an ad would show.
// Billing answers unpaid unless a test's own call sets `paying`.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.brirevio.sdk
{
    public static class AT
    {
        public static bool paying;
        public static readonly List<Purchase> purchases = new List<Purchase>();

        public class User
        {
            public string getUserId() { return "guest"; }
            public string getUserName() { return "Guest"; }
            public string getUserToken() { return "guest-token"; }
        }

        public class Purchase
        {
            internal string productId, cpOrderId, userId;
            public string getProductId() { return productId; }
            public string getCpOrderId() { return cpOrderId; }
        }

        public class PurchaseList : List<Purchase>
        {
            public int size() { return Count; }
            public Purchase get(int index) { return this[index]; }
        }

        /// <summary> "off" in the variable turns the setting off; it is on by default. </summary>
        static bool Setting(string name) { return Environment.GetEnvironmentVariable(name) != "off"; }

        public static void init(object activity, AndroidJavaProxy listener)
        {
            listener.Invoke("onInitialized", new User());
        }

        public static bool isAdsEnabled(object activity) { return Setting("BRIREVIO_ADS"); }

        public static bool shouldUseSDKExit(object activity) { return Setting("BRIREVIO_SDK_EXIT"); }

        public static void queryInventory(object activity, string userId, AndroidJavaProxy listener)
        {
            PurchaseList list = new PurchaseList();
            list.AddRange(purchases.FindAll(p => p.userId == userId));
            listener.Invoke("onSuccess", list);
        }

        public static void pay(object activity, string productId, string userId, AndroidJavaProxy listener)
        {
            if (string.IsNullOrEmpty(productId) || !paying)
            {
                listener.Invoke("onPayFailed", "Payment of '" + productId + "' refused");
                return;
            }
            Purchase purchase = new Purchase { productId = productId, cpOrderId = Guid.NewGuid().ToString("N"), userId = userId };
            purchases.Add(purchase);
            listener.Invoke("onPaid", purchase);
        }

        public static void consumePurchase(object activity, string productId, string cpOrderId, AndroidJavaProxy listener)
        {
            if (purchases.RemoveAll(p => p.productId == productId && p.cpOrderId == cpOrderId) == 0)
            {
                listener.Invoke("onFailure", "No purchase of '" + productId + "' with order " + cpOrderId);
                return;
            }
            listener.Invoke("onSuccess");
        }

        public static void exit(object activity) { Console.WriteLine("[AT] exit dialog shown"); }

        public static void bannerAd(object activity) { Console.WriteLine("[AT] banner ad shown"); }

        public static void interstitialAd(object activity) { Console.WriteLine("[AT] interstitial ad shown"); }

        public static void moreGame(object activity) { Console.WriteLine("[AT] more games shown"); }

        public static void rewardedVideoAd(object activity, AndroidJavaProxy listener)
        {
            listener.Invoke("onAdsLoaded");
            listener.Invoke("onAdsComplete");
        }
    }
}
