// Stand-in for the pay SDK behind MMSDKPluginAPI (the host's showPaySDK): no payment can be made on this device,
// so every charge answers the game's object with a failed paycode ("1|reason", as MMSDK.paycode parses it). Only a
// test may set PayForTestOnly, which makes charges answer paid ("0"); nothing else sets it.
using com.unity3d.player;
using UnityEngine;

namespace MMSDKPluginAPI
{
    public static class PaySDK
    {
        public static bool PayForTestOnly;

        internal static void Pay(string gameObject, string methodName, string json)
        {
            Debug.Log("PaySDK: charge " + json);
            UnityPlayer.UnitySendMessage(gameObject, methodName, PayForTestOnly ? "0" : "1|no payment method on this device");
        }
    }
}
