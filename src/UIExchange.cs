/*
 * Handles redeem codes. The confirm button sends a non-empty code through
 * User.Local.SendVoucherID. OnExchangeSuccess, passed as the callback and also subscribed to
 * User.Local.ExchangeSuccess, updates the description. Update shows rewards queued in
 * GL.exchangeID one at a time in the pop window.
 */
using UnityEngine;

public class UIExchange : MonoBehaviour {

    UIInput code;
    GameObject confirm;
    public UILabel desc;

    void Awake()
    {
        code = transform.Find("code/text").GetComponent<UIInput>();
        confirm = transform.Find("confirm").gameObject;
        desc = transform.Find("desc").GetComponent<UILabel>();

        UIEventListener.Get(confirm).onClick = Exchange;
        User.Local.ExchangeSuccess += OnExchangeSuccess;
    }
    void Update () 
    {
        // Only one entry is taken per opening, and the next one waits until the pop window closes,
        // so three queued rewards need three windows.
        if (!UIMgr.GetInstance().PopWinPanel.activeSelf && GL.exchangeID.Count > 0)
        {
            UIMgr.GetInstance().PopWinPanel.SetActive(true);
            UIMgr.GetInstance().uiPopWin.Init(GL.exchangeID[0].id,GL.exchangeID[0].count);
            GL.exchangeID.RemoveAt(0);
        }
	}

    void OnDestroy()
    {
        User.Local.ExchangeSuccess -= OnExchangeSuccess;
    }

    public void Exchange(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }
        if (string.IsNullOrEmpty(code.value))
        {
            Helper.ToastShow("05102");
            return;
        }
        code.Submit();
        User.Local.SendVoucherID(code.value,OnExchangeSuccess);
    }
    public void OnExchangeSuccess()
    {
        // With GL.isExchange set, the text is cleared. Otherwise the message for GL.exchangeDescID
        // is shown for language 1 or 2, and other values leave the text unchanged.
        if (GL.isExchange)
        {
            desc.text = string.Empty;
        }
        else
        {
            if (GL.Language == 1)
            {
                desc.text = GameSettings.TORVATRAInformationCfg.GetData(GL.exchangeDescID).chinese;
            }
            if (GL.Language == 2)
            {
                desc.text = GameSettings.TORVATRAInformationCfg.GetData(GL.exchangeDescID).english;
            }
        }
    }
}
