/*
 * Proxy for the Java interface com.brirevio.sdk.IInitListener that reports SDK initialization. On
 * success the Java user object is converted with UserInfo.FromJavaObject before the C# delegate
 * receives it; on failure the message is forwarded as is. Both paths write a tagged log line even
 * when no delegate is set.
 */
using UnityEngine;
using System;

namespace com.brirevio.sdk {

    /// <summary> Java 回调listener </summary>
    public class IInitListener : AndroidJavaProxy {
        internal Action<UserInfo> onInitializedAction;
        internal Action<string> onInitializeFailedAction;

        public IInitListener (Action<UserInfo> onInitializedAction, Action<string> onInitializeFailedAction) : base("com.brirevio.sdk.IInitListener") {
            this.onInitializedAction = onInitializedAction;
            this.onInitializeFailedAction = onInitializeFailedAction;
        }

        /// <summary> 初始化成功回调 </summary>
        /// <param name="userInfo">返回用户信息</param>
        public void onInitialized (AndroidJavaObject userInfo) {     
            Debug.Log ("[ATSDK] onInitialized");    
            if (onInitializedAction != null) {
                // The conversion happens only inside the null check, so no UserInfo is built when
                // no delegate is set.
                onInitializedAction (UserInfo.FromJavaObject(userInfo));
            }
        }

        /// <summary> 初始化失败回调 </summary>
        /// <param name="message">失败的描述</param>
        public void onInitializeFailed (string message) {
            Debug.Log ("[ATSDK] onInitializeFailed");
            if (onInitializeFailedAction != null) {
                onInitializeFailedAction (message);
            }
        }
    }
}
