/*
 * Wraps the Java class com.brirevio.sdk.AT for C#. One instance, built on first use, reads the
 * current activity from com.unity3d.player.UnityPlayer. Each method then calls the static Java
 * method of the matching name, passing that activity first and the other arguments after it. Apart
 * from the two boolean queries, results do not come back as return values; they arrive through the
 * listener proxy handed to the call.
 */
using UnityEngine;

namespace com.brirevio.sdk {

    /// <summary> SDK入口：调用 Java 类 com.brirevio.sdk.AT，第一个参数为当前 activity </summary>
    public class BrirevioSDK {
        private static BrirevioSDK instance;

        private AndroidJavaObject activity;
        private AndroidJavaClass atClass;

        /// <summary>
        /// Private, so GetInstance is the only way in; the activity is read once here, so every
        /// later call passes the activity that was current at first use.
        /// </summary>
        private BrirevioSDK() {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            atClass = new AndroidJavaClass("com.brirevio.sdk.AT");
        }

        /// <summary>
        /// Built on the first call and returned on every later one.
        /// </summary>
        public static BrirevioSDK GetInstance() {
            if (instance == null) {
                instance = new BrirevioSDK();
            }
            return instance;
        }

        /// <summary> 初始化（登录） </summary>
        public void Init(IInitListener initListener) {
            atClass.CallStatic("init", activity, initListener);
        }

        public bool IsAdsEnabled() {
            return atClass.CallStatic<bool>("isAdsEnabled", activity);
        }

        /// <summary> 查询未消耗的购买 </summary>
        public void QueryInventory(string userId, IQueryListener queryListener) {
            atClass.CallStatic("queryInventory", activity, userId, queryListener);
        }

        public void ConsumePurchase(string productId, string cpOrderId, IConsumeListener consumeListener) {
            atClass.CallStatic("consumePurchase", activity, productId, cpOrderId, consumeListener);
        }

        /// <summary>
        /// Lets a PurchaseInfo from QueryInventory be consumed as it is, by passing on its two ids.
        /// </summary>
        public void ConsumePurchase(PurchaseInfo purchaseInfo, IConsumeListener consumeListener) {
            ConsumePurchase(purchaseInfo.productId, purchaseInfo.cpOrderId, consumeListener);
        }

        /// <summary> 支付 </summary>
        public void Pay(string productId, string userId, IPayListener payListener) {
            atClass.CallStatic("pay", activity, productId, userId, payListener);
        }

        public bool ShouldUseSDKExit() {
            return atClass.CallStatic<bool>("shouldUseSDKExit", activity);
        }

        public void Exit() {
            atClass.CallStatic("exit", activity);
        }

        public void BannerAd() {
            atClass.CallStatic("bannerAd", activity);
        }

        public void InterstitialAd() {
            atClass.CallStatic("interstitialAd", activity);
        }

        public void RewardedVideoAd(IAdsListener adsListener) {
            atClass.CallStatic("rewardedVideoAd", activity, adsListener);
        }

        public void MoreGame() {
            atClass.CallStatic("moreGame", activity);
        }
    }
}
