// Stand-in for the game's own Java class com.brirevio.sdk.extra.ExtraAT.
using System;
using UnityEngine;

namespace com.brirevio.sdk.extra
{
    public static class ExtraAT
    {
        public static void ext_method_one(object activity)
        {
            Console.WriteLine("[ExtraAT] ext_method_one ran for " + activity);
        }

        public static void ext_method_two(object activity, string key, AndroidJavaProxy listener)
        {
            if (string.IsNullOrEmpty(key))
            {
                listener.Invoke("onFailure", "No key given");
                return;
            }
            listener.Invoke("onSuccess");
        }
    }
}
