/*
 * Runs a two-slot character skin shop panel. Awake finds each slot's toggle, buy button, price
 * label and preview model container by child path, plus a popup under the parent and a share slot,
 * and wires their click handlers. Start calls InitModel once to show owned models and the slot in
 * use, and ShowUI redraws the previews whenever User.Local raises ModelChanged. The buy and toggle
 * handlers store a slot number in index before calling User.Local, and OnChangeModelSuccess reads
 * that same field to choose which model the popup shows. Update rewrites both price labels every
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI商店皮肤
/// </summary>
public class UIShopSkin : MonoBehaviour {

    private UIToggle tog1, tog2;
    private GameObject buy1, buy2;
    private UILabel price1, price2;
    private UILabel info2;
    /// <summary>
    /// Shared between handler and callback: the buy handlers set it before ChangeModel, and
    /// OnChangeModelSuccess reads it when the callback runs, so it must be set before the request.
    /// </summary>
    private int index;
    /// <summary>
    /// Holds the prop3D preview container of slots 0 and 1; ShowUI and InitModel index it by
    /// characterList position, so at most two entries can be drawn.
    /// </summary>
    private GameObject[] shape = new GameObject[2];
    private GameObject PopWinSkin, prop3D, black;
    private UILabel name;
    private GameObject Wechat, share, popShare, wechatText;

	void Awake () {
        tog1 = this.transform.Find("0/toggle").GetComponent<UIToggle>();
        tog2 = this.transform.Find("1/toggle").GetComponent<UIToggle>();
        buy1 = this.transform.Find("0/select").gameObject;
        buy2 = this.transform.Find("1/select").gameObject;
        price1 = this.transform.Find("0/select/price").GetComponent<UILabel>();
        price2 = this.transform.Find("1/select/price").GetComponent<UILabel>();
        info2 = this.transform.Find("1/select/text").GetComponent<UILabel>();
        // Every preview model in both slots starts hidden, so that only the ones InitModel later
        // switches on are visible.
        for (int i=0; i<2; i++) {
            shape[i] = this.transform.Find(i + "/prop3D").gameObject;
            for (int j = 0; j < shape[i].transform.childCount; j++) {
                shape[i].transform.GetChild(j).gameObject.SetActive(false);
            }
        }
        UIEventListener.Get(buy1).onClick = BuyModel1;
        UIEventListener.Get(buy2).onClick = BuyModel2;
        UIEventListener.Get(tog1.gameObject).onClick = Choose1Tog;
        UIEventListener.Get(tog2.gameObject).onClick = Choose2Tog;
        // Removed again in OnDestroy, so a destroyed panel no longer receives ModelChanged.
        User.Local.ModelChanged += ShowUI;

        // The popup and its parts sit under the parent rather than under this panel, so they are
        // found through transform.parent.
        PopWinSkin = transform.parent.Find("PopWinSkin").gameObject;
        prop3D = transform.parent.Find("PopWinSkin/prop3D").gameObject;
        black = transform.parent.Find("PopWinSkin/black").gameObject;
        name = transform.parent.Find("PopWinSkin/name").GetComponent<UILabel>();
        UIEventListener.Get(black).onClick = ClosePopSkin;

        Wechat = this.transform.Find("2").gameObject;
        share = this.transform.Find("2/select").gameObject;
        UIEventListener.Get(share).onClick = ShareWechat;

        popShare = transform.parent.Find("PopWinSkin/share").gameObject;
        UIEventListener.Get(popShare).onClick = PopShareWechat;

        wechatText = transform.parent.Find("PopWinSkin/text").gameObject;
    }

    void OnDestroy()
    {
        User.Local.ModelChanged -= ShowUI;
    }

    void Start()
    {
        InitModel();
    }

    void Update()
    {
        // Checked every frame, so the popup share button and its text stay hidden without WeChat,
        // even after OnChangeModelSuccess switches popShare on.
        if (!MM.isHaveWeChat)
        {
            popShare.SetActive(false);
            wechatText.SetActive(false);
        }
        // Both slots show the same price, read from the gold shop row keyed by GL.policeID and
        // rebuilt as a string each frame.
        string p = "" + GameSettings.DMMGoldShopCfg.GetData(GL.policeID).price;
        price2.text = p;
        price1.text = p;
    }

    /// <summary>
    /// 购买模型1
    /// </summary>
    public void BuyModel1(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton);
        }
        // Slot 0 is stored before the request because OnChangeModelSuccess uses index to pick
        // characterList[0] for the popup.
        index = 0;
        User.Local.ChangeModel(index,OnChangeModelSuccess);
        if (GL.isUseTD)
        {
            TDGAItem.OnPurchase("皮肤1售卖数量", 1, 100);
        }
    }
    /// <summary>
    /// 购买模型2
    /// </summary>
    public void BuyModel2(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton);
        }
        // Same flow as BuyModel1 with slot 1; the callback then reads characterList[1].
        index = 1;
        User.Local.ChangeModel(index,OnChangeModelSuccess);
        if (GL.isUseTD)
        {
            TDGAItem.OnPurchase("皮肤2售卖数量", 1, 100);
        }
    }

    public void OnChangeModelSuccess()
    {
        // When GL.isBuySkin is false only a toast is shown and the popup stays closed.
        if (!GL.isBuySkin)
        {
            Helper.ToastShow("您已经解锁全部模型！", false);
        }
        else
        {
            PopWinSkin.SetActive(true);
            popShare.SetActive(true);
            // All popup models are hidden first; if the bought skin's prefab name matches no
            // child, the popup shows no model.
            for (int i = 0; i < prop3D.transform.childCount; i++)
            { //变身之前，关闭所有的角色模型
                prop3D.transform.GetChild(i).gameObject.SetActive(false);
            }
            //变身之后，打开所选择的模型
            if (prop3D.transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[index]).prefabName) != null)
            {
                prop3D.transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[index]).prefabName).gameObject.SetActive(true);
            }

            // characterList must have an entry at index: after buying slot 1, the list needs at
            // least two entries.
            name.text = "" + GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[index]).name;

            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("皮肤消费", 1);

                TalkingDataGA.OnEvent("皮肤", dic);
            }
        }
    }
    public void ShowUI()
    {
        // With one character, only slot 0 is reset and redrawn and the slot 1 button gets the buy
        // text; otherwise each listed slot is redrawn and it gets the other text.
        if (User.Local.UserCharacter.characterList.Count == 1)
        {
            for (int i = 0; i < 1; i++)
            { //变身之前，关闭所有的角色模型
                shape[i] = this.transform.Find(i + "/prop3D").gameObject;
                for (int j = 0; j < shape[i].transform.childCount; j++)
                {
                    shape[i].transform.GetChild(j).gameObject.SetActive(false);
                }
            }
            //变身之后，打开所选择的模型
            if (shape[0].transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[0]).prefabName) != null)
            {
                shape[0].transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[0]).prefabName).gameObject.SetActive(true);
            }
            info2.text = "购买";
        }
        else
        {
            // shape has two entries, so this path needs a characterList of at most two.
            for (int i = 0; i < User.Local.UserCharacter.characterList.Count; i++)
            { //变身之前，关闭所有的角色模型
                shape[i] = this.transform.Find(i + "/prop3D").gameObject;
                for (int j = 0; j < shape[i].transform.childCount; j++)
                {
                    shape[i].transform.GetChild(j).gameObject.SetActive(false);
                }
            }
            //变身之后，打开所选择的模型
            for (int i = 0; i < User.Local.UserCharacter.characterList.Count; i++)
            {
                // An id of 0 marks an unowned slot, whose models then stay hidden.
                if (User.Local.UserCharacter.characterList[i] != 0)
                {
                    if (shape[i].transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[i]).prefabName) != null)
                    {
                        shape[i].transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[i]).prefabName).gameObject.SetActive(true);
                    }
                }
            }
            info2.text = "变身";
        }
    }

    public void InitModel()
    {
        //初始化变换模型物体
        if (User.Local.UserCharacter.characterList.Count == 0)
        {
            shape[0].transform.Find(GameSettings.DMMSkinCfg.GetData(1001001).ToString()).gameObject.SetActive(true);
        }
        else if (User.Local.UserCharacter.characterList.Count == 1)
        {
            // With one character, only slot 0 shows a model; the slot 1 button text is left as it
            // is.
            if (shape[0].transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[0]).prefabName) != null)
            {
                shape[0].transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[0]).prefabName).gameObject.SetActive(true);
            }
        }
        else
        {
            // Each nonzero id shows its skin in its slot; a 0 id shows slot 1's "default" child.
            // The button text is rewritten on each pass, so the last entry decides it: a list {id,
            // 0} ends with the buy text.
            for (int i = 0; i < User.Local.UserCharacter.characterList.Count; i++)
            {
                if (User.Local.UserCharacter.characterList[i] != 0)
                {
                    if (shape[i].transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[i]).prefabName) != null)
                    {
                        shape[i].transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.characterList[i]).prefabName).gameObject.SetActive(true);
                    }
                    info2.text = "变身";
                }
                else
                {
                    if (shape[1].transform.Find("default") != null)
                    {
                        shape[1].transform.Find("default").gameObject.SetActive(true);
                    }
                    info2.text = "购买";
                }
            }
        }

        //初始化使用的模型Tog
        if (User.Local.UserCharacter.usingIndex == 0)
        { // 0是男孩，1是女孩
            tog1.value = true;
            tog2.value = false;
        }
        else
        {
            tog1.value = false;
            tog2.value = true;
        }

        // Without WeChat the share slot is hidden; otherwise it sits at x 600 once the skin share
        // was done and at x 300 before that.
        if (!MM.isHaveWeChat)
        {
            Wechat.SetActive(false);
        }
        else
        {
            if (User.Local.UserExtra.isBuySkinShare)
            {
                Wechat.transform.localPosition = new Vector3(600, 0, -200);
            }
            else
            {
                Wechat.transform.localPosition = new Vector3(300, 0, -200);
            }
        }
    }

    public void Choose1Tog(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton);
        }
        // Reads tog1 after the click has changed it: checked means slot 0, unchecked means slot 1.
        if (tog1.value)
            index = 0;
        else
            index = 1;
        User.Local.ChooseCharacter(index, OnChooseCharacterSuccess);
    }

    public void Choose2Tog(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton);
        }
        // Slot 1 can be chosen only when the list has a nonzero second entry; otherwise tog1 is
        // forced back on, a toast is shown and no request is sent.
        if (User.Local.UserCharacter.characterList.Count < 2 || User.Local.UserCharacter.characterList[1] == 0)
        {
            tog1.value = true;
            Helper.ToastShow("请先购买角色！", false);
            return;
        }
        if (tog1.value)
            index = 0;
        else
            index = 1;
        User.Local.ChooseCharacter(index, OnChooseCharacterSuccess);
    }

    public void OnChooseCharacterSuccess()
    {
        UIMgr.GetInstance().uiMain.ShowCharacter();
    }

    public void ClosePopSkin(GameObject go)
    {
        PopWinSkin.SetActive(false);
    }

    public void ShareWechat(GameObject go)
    {
        // The shop slot shares with argument 0, and the popup button uses 1.
        User.Local.WechatShare(0);
        // Incremented before the analytics call, so the event key carries the new count: the third
        // share logs a key ending in 3.
        GL.shareCount++;
        if (GL.isUseTD)
        {
            // The current time is appended so that each charge id differs between shares.
            string id = "角色槽分享" + System.DateTime.Now;
            //记录现金购买
            TDGAVirtualCurrency.OnChargeRequest(id, "角色槽分享", 1, "CNY", 1, "rmb");
            TDGAVirtualCurrency.OnChargeSuccess(id);
            //记录分享事件
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("角色槽的分享" + GL.shareCount, 1);

            TalkingDataGA.OnEvent("分享", dic);
        }
        // After two seconds the share slot moves to x 600, the same place InitModel uses once
        // isBuySkinShare is set.
        StartCoroutine(MoveWechat(2));
    }

    public void PopShareWechat(GameObject go)
    {
        // Hidden at once, so the popup share button cannot be clicked again while the share is
        // under way.
        popShare.SetActive(false);
        User.Local.WechatShare(1);
        StartCoroutine(HideShare(0.5f));
        GL.shareSuccessCount++;
        if(GL.isUseTD)
        {
            string id = "购买皮肤后分享" + System.DateTime.Now;
            //记录现金购买
            TDGAVirtualCurrency.OnChargeRequest(id, "购买皮肤后分享", 1, "CNY", 1, "rmb");
            TDGAVirtualCurrency.OnChargeSuccess(id);
            //记录分享事件
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("购买皮肤后的分享" + GL.shareSuccessCount, 1);

            TalkingDataGA.OnEvent("分享", dic);
        }
    }

    IEnumerator MoveWechat(float time)
    {
        yield return new WaitForSeconds(time);
        Wechat.transform.localPosition = new Vector3(600, 0, -200);
    }

    IEnumerator HideShare(float time)
    {
        yield return new WaitForSeconds(time);
    }
}
