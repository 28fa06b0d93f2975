/*
 * Reusable modal dialog with a title, body text, confirm button and close button. It is found
 * lazily under the UIMgr object, and its child widgets are wired once, on first use. Every
 * ShowFrame overload ends in the four-argument version, which fills the labels, stores one
 * callback and activates the dialog. Confirm and close both hide the dialog and report "Yes" or
 * "No" to that callback.
 */
using System;
using UnityEngine;

public class GeneralFrame : MonoBehaviour
{
    /// <summary>
    /// Holds only the callback of the most recent ShowFrame call; showing the dialog again replaces
    /// it.
    /// </summary>
    private System.Action<string> callBack;
    private static GeneralFrame instance;

    public static GeneralFrame Instance
    {
        get
        {
            if (instance == null)
            {
                // Expects a child named "GeneralFrame" with this component under the UIMgr
                // transform.
                instance = UIMgr.GetInstance().transform.FindChild("GeneralFrame").GetComponent<GeneralFrame>();
            }
            return instance;
        }
    }

    private UILabel titleLabel, contentLabel, confirmLabel;
    private GameObject closeBtn, buyBtn;
    private bool isInit = false;

    void Init()
    {
        if (!isInit)
        {
            // The flag is set first, so the labels are looked up and click handlers are added only
            // once; repeated calls cannot stack duplicate handlers.
            isInit = true;
            titleLabel = transform.FindChild("title").GetComponent<UILabel>();
            contentLabel = transform.FindChild("content").GetComponent<UILabel>();
            confirmLabel = transform.FindChild("confirm/text").GetComponent<UILabel>();
            buyBtn = transform.FindChild("confirm").gameObject;
            closeBtn = transform.FindChild("close").gameObject;
            UIEventListener.Get(buyBtn).onClick += ClickConfirmFrame;
            UIEventListener.Get(closeBtn).onClick += ClickCloseFrame;
        }
    }

    public void Test(string str)
    {
    }

    public void ShowFrame(string title, string content)
    {
        ShowFrame(title, content, string.Empty, null);
    }

    public void ShowFrame(string title, string content, string confirm)
    {
        ShowFrame(title, content, confirm, null);
    }

    public void ShowFrame(string title, string content, System.Action<string> call)
    {
        ShowFrame(title, content, string.Empty, call);
    }

    public void ShowFrame(string title, string content, string confirm, System.Action<string> call)
    {
        // Init runs here so the labels exist before they are written, whichever overload is used
        // first.
        Init();
        titleLabel.text = title;
        contentLabel.text = content;
        // An empty or null confirm text falls back to a default: the Chinese one when GL.Language
        // is 1, the English one otherwise.
        if (!string.IsNullOrEmpty(confirm))
        {
            confirmLabel.text = confirm;
        }
        else if (GL.Language == 1)
        {
            confirmLabel.text = "确定";
        }
        else
        {
            confirmLabel.text = "Confirm";
        }
        callBack = call;
        gameObject.SetActive(true);
    }

    void ClickCloseFrame(GameObject go)
    {
        // The dialog is hidden before the callback runs, so a callback that calls ShowFrame again
        // leaves the new dialog visible.
        gameObject.SetActive(false);
        if (callBack != null)
        {
            callBack("No");
        }
    }

    void ClickConfirmFrame(GameObject go)
    {
        gameObject.SetActive(false);
        if (callBack != null)
        {
            callBack("Yes");
        }
    }
}
