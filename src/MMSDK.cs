/*
 * Turns the SDK's "status|message" payment string into IAPagent calls, and offers an R-key
 * shortcut that raises the message-changed event and shows toasts.
 */
using UnityEngine;
using MMSDKPluginAPI;
public class MMSDK : MonoBehaviour
{
    void paycode(string code)
    {
        string[] strs = code.Split('|');
        // "0" means success and "1" means failure with the optional text after '|'; any other
        // status counts as cancelled.
        if ("0".Equals(strs[0]))
        {
            IAPagent.PurchaseSuccessful();
        }
        else if ("1".Equals(strs[0]))
        {
            IAPagent.purchaseFailed(strs.Length > 1 ? strs[1] : string.Empty);
        }
        else
        {//    2 canceled      取消
            IAPagent.purchaseCancelled();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            GL.message = 1031;
            if (User.Local.MessageChanged != null)
            {
                User.Local.MessageChanged();
            }
            Helper.ToastShow("恭喜您，购买成功！", false);
            Helper.ToastShow("05013", false);
        }
    }
}
