/*
 * Receives the Java side's answer to an inventory query. onSuccess gets a Java list and copies it
 * element by element into PurchaseInfo objects before the C# callback runs. onFailure passes the
 * message straight on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace com.brirevio.sdk {  

    /// <summary> Java 回调listener </summary>
    public class IQueryListener : AndroidJavaProxy {
        /// <summary>
        /// Either action may be null; that callback then does nothing, and a null success action
        /// means the Java list is never read.
        /// </summary>
        public Action<List<PurchaseInfo>> onSuccessAction;
        public Action<string> onFailureAction;

        public IQueryListener(Action<List<PurchaseInfo>> onSuccessAction, Action<string> onFailureAction) : base("com.brirevio.sdk.IQueryListener") {
            this.onSuccessAction = onSuccessAction;
            this.onFailureAction = onFailureAction;
        }

        /// <summary> 查询成功回调 </summary>
        /// <param name="purchaseInfos">未消耗购买的 Java List</param>
        public void onSuccess (AndroidJavaObject purchaseInfos) {
            if (onSuccessAction != null) {
                List<PurchaseInfo> list = new List<PurchaseInfo>();
                // Walks the list by size and get as a Java List; an empty list still calls the
                // action, with an empty C# list.
                int size = purchaseInfos.Call<int>("size");
                for (int i = 0; i < size; i++) {
                    list.Add(PurchaseInfo.FromJavaObject(purchaseInfos.Call<AndroidJavaObject>("get", i)));
                }
                onSuccessAction (list);
            }
        }

        /// <summary> 查询失败回调 </summary>
        /// <param name="message">失败的描述</param>
        public void onFailure (string message) {
            if (onFailureAction != null) {
                onFailureAction (message);
            }
        }
    }
}
