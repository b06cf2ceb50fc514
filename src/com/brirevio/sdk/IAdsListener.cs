/*
 * Proxy implementing the Java interface com.brirevio.sdk.IAdsListener, so the Java side can report
 * an ad load and an ad completion into C# delegates. Each callback checks its delegate for null
 * first, so either one may be left null.
 */
using UnityEngine;
using System;

namespace com.brirevio.sdk {  

    /// <summary> Java 回调listener </summary>
    public class IAdsListener : AndroidJavaProxy {
        public Action onAdsLoadedAction;
        public Action onAdsCompleteAction;

        /// <summary>
        /// Java invokes onAdsLoaded and onAdsComplete by name, so they must keep matching the Java
        /// interface's methods.
        /// </summary>
        public IAdsListener(Action onAdsLoadedAction, Action onAdsCompleteAction) : base("com.brirevio.sdk.IAdsListener") {
            this.onAdsLoadedAction = onAdsLoadedAction;
            this.onAdsCompleteAction = onAdsCompleteAction;
        }

        /// <summary> 广告加载成功 </summary>
        public void onAdsLoaded() {
            if (onAdsLoadedAction != null) {
                onAdsLoadedAction();
            }
        }

        /// <summary> 广告播放完毕 </summary>
        public void onAdsComplete() {
            if (onAdsCompleteAction != null) {
                onAdsCompleteAction();
            }
        }
    }
}
