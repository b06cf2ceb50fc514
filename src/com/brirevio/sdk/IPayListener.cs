/*
 * Proxy for the Java interface com.brirevio.sdk.IPayListener. onPaid converts the Java pay result
 * with PayResult.FromJavaObject and passes it to the paid delegate, while onPayFailed forwards the
 * message. Both log first and skip a null delegate.
 */
using UnityEngine;
using System;

namespace com.brirevio.sdk {  

    /// <summary> Java 回调listener </summary>
    public class IPayListener : AndroidJavaProxy {
        public Action<PayResult> onPaidAction;
        public Action<string> onPayFailedAction;

        public IPayListener(Action<PayResult> onPaidAction, Action<string> onPayFailedAction) : base("com.brirevio.sdk.IPayListener") {
            this.onPaidAction = onPaidAction;
            this.onPayFailedAction = onPayFailedAction;
        }

        /// <summary> 支付成功回调 </summary>
        public void onPaid (AndroidJavaObject payResult) {
            Debug.Log ("[ATSDK] onPaid");
            if (onPaidAction != null) {
                // The converted PayResult supplies the productId and cpOrderId that callers pass
                // on to ConsumePurchase.
                onPaidAction (PayResult.FromJavaObject(payResult));
            }
        }

        /// <summary> 支付失败回调 </summary>
        /// <param name="message">失败的描述</param>
        public void onPayFailed (string message) {
            Debug.Log ("[ATSDK] onPayFailed");
            if (onPayFailedAction != null) {
                onPayFailedAction (message);
            }
        }
    }
}
