/*
 * Bridges Unity C# calls to static methods on the Java class com.brirevio.sdk.extra.ExtraAT,
 * always passing the current Android activity taken from UnityPlayer as the first argument. The
 * second method also passes an ExtraListener proxy, so Java can report success or failure back
 * into the C# delegates the caller supplied.
 */
using UnityEngine;
using com.brirevio.sdk;
using com.brirevio.sdk.extra;
using System;

/// <summary>
/// 这是SDK的扩展脚本，可以随意修改来调用自己的方法
/// </summary>
public class BrirevioExtra
{
	/// <summary> 扩展方法-1 </summary>
	public static void Extra_Method_One()
	{
		// The current activity is looked up again on every call rather than cached.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass eatClass = new AndroidJavaClass("com.brirevio.sdk.extra.ExtraAT");
		eatClass.CallStatic("ext_method_one", new object[] { jo });
	}

	/// <summary> 扩展方法-2 </summary>
	public static void Extra_Method_Two (string key, ExtraListener extraListener)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass eatClass = new AndroidJavaClass("com.brirevio.sdk.extra.ExtraAT");
		// A new ExtraListener is built from the caller's delegates. The success delegate is bound
		// through Invoke here, so a null onSuccessAction throws at this point. The failure lambda
		// reads extraListener.onFailureAction only when Java calls back.
		eatClass.CallStatic("ext_method_two", new object[] { jo, key, new ExtraListener(
			extraListener.onSuccessAction.Invoke,
			(message) => {
				extraListener.onFailureAction(message);
            }
		) });
	}

	/// <summary> 扩展方法-3 </summary>
	public static void Extra_Method_Three ()
	{

	}

    /// <summary> 扩展方法-4 </summary>
    public static void Extra_Method_Four()
    {

    }
}

/// <summary> Java 回调listener </summary>
public class ExtraListener : AndroidJavaProxy {
	internal Action onSuccessAction;
	internal Action<string> onFailureAction;

	/// <summary>
	/// The base string names the Java interface this proxy implements. Java calls onSuccess and
	/// onFailure by name, so those method names must keep matching that interface.
	/// </summary>
	public ExtraListener (Action onSuccessAction, Action<string> onFailureAction) : base("com.brirevio.sdk.extra.ExtraListener") {
		this.onSuccessAction = onSuccessAction;
		this.onFailureAction = onFailureAction;
	}

	public void onSuccess () {
		onSuccessAction();
	}

	public void onFailure (string message) {
		onFailureAction(message);
	}
}
