/*
 * Drives a small ad panel: it shows a fixed coin price, shows remaining ad views as
 * remaining/total, and hides itself when confirm is clicked. The count label refreshes only when
 * User.Local raises ADChanged, and it uses the cap read from config in Awake.
 */
using UnityEngine;

public class UIAdvertisement:MonoBehaviour {

    

    GameObject money, count, confirm;
    UILabel moneyNum, countNum;
    UIButton btnConfirm;
    public int CanLookADCount;
    private int countAD;
    private void Awake()
    {
        money = transform.Find("moneynum").gameObject;
        count = transform.Find("count").gameObject;
        confirm = transform.Find("confirm").gameObject;
        moneyNum = money.GetComponent<UILabel>();
        countNum = count.GetComponent<UILabel>();
        btnConfirm = confirm.GetComponent<UIButton>();
        UIEventListener.Get(confirm).onClick = Close;
        // Language 1 selects the Chinese coin suffix and any other value the English one; the
        // amount is always the constant 10.
        if (GL.Language == 1)
        {
            moneyNum.text = 10.ToString() + "金币";
        }
        else
        {
            moneyNum.text = 10.ToString() + "Coins";
        }
        // Subscribed here and removed in OnDestroy, so the event stops calling into this panel
        // once it is destroyed.
        User.Local.ADChanged += CountAD;
        
        CanLookADCount = GameSettings.DMMPropertyCfg.GetData(20).value;
    }
    private void Destroy()
    {
        User.Local.ADChanged -= CountAD;
    }
    private void OnDestroy()
    {
        Destroy();
    }
    public void Close(GameObject go)
    {
         
         if (AudioManger.Instance != null) { AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.closeUI); }
        NGUITools.SetActive(gameObject, false);
    }
    public void CountAD()
    {
        CountChange(User.Local.CountMainOpenAD);
    }
    /// <summary>
    /// 广告剩余次数
    /// </summary>
    /// <param name="countnumAD"></param>
    public void CountChange(int countnumAD)
    {
        // Remaining is the cap minus the views used, so a cap of 5 with 2 used shows "3/5".
        countNum.text = (CanLookADCount - countnumAD).ToString() + "/" + CanLookADCount;
    }
}
