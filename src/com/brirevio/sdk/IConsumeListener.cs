/*
 * Proxy for the Java interface com.brirevio.sdk.IConsumeListener that routes Java's consume result
 * to the success or failure delegate. Both delegates are public and null-checked, so a null one
 * turns that callback into a no-op.
 */
using UnityEngine;
using System;

namespace com.brirevio.sdk {  

    /// <summary> Java 回调listener </summary>
    public class IConsumeListener : AndroidJavaProxy {
        public Action onSuccessAction;
        public Action<string> onFailureAction;

        public IConsumeListener(Action onSuccessAction, Action<string> onFailureAction) : base("com.brirevio.sdk.IConsumeListener") {
            this.onSuccessAction = onSuccessAction;
            this.onFailureAction = onFailureAction;
        }

        /// <summary> 成功回调 </summary>
        public void onSuccess () {
            if (onSuccessAction != null) {
                onSuccessAction ();
            }
        }

        /// <summary> 失败回调 </summary>
        /// <param name="message">失败的描述</param>
        public void onFailure (string message) {
            // The Java message string is handed to the delegate unchanged.
            if (onFailureAction != null) {
                onFailureAction (message);
            }
        }
    }
}
