/*
 * Shows one reward in a popup. Init picks a display group from the reward id, hides the others and
 * sets the name label in the current language. Close hides everything and may run the static
 * CloseEventCall callbacks. Init checks the exact ids 15001, 15004, 20002, 15002 and 15003, and
 * the prefixes 1001, 1600, 1700, 110 and 1003 of the id's decimal string. An id that matches none
 * of them closes the popup and registers no callback.
 */
using UnityEngine;
using System;

public class UIPopWin : MonoBehaviour {
    GameObject character3D;
    GameObject item3D;
    GameObject coins;
    GameObject diamond;
    GameObject sousou;
    GameObject duoduo;
    GameObject title;
    GameObject title1;
    GameObject title2;
    GameObject title3;
    GameObject danmaku;
    GameObject track3D;
    GameObject christmassocks;
    UILabel objectName;
    GameObject close;
    GameObject effect;
    /// <summary>
    /// Static, so all instances share it. Init adds to it with +=, and nothing in this class
    /// removes callbacks, so a later Close runs every callback added so far.
    /// </summary>
    public static System.Action CloseEventCall;

    void Awake() {
        character3D = transform.Find("character3D").gameObject;//皮肤
        effect = transform.Find("sc_gmcg").gameObject;
        item3D = transform.Find("shape3D").gameObject;//部件
        coins = transform.Find("coins").gameObject;
        diamond = transform.Find("diamond").gameObject;
        close = transform.Find("confirm").gameObject;
        sousou = transform.Find("sousou").gameObject;
        duoduo = transform.Find("duoduo").gameObject;
        title = transform.Find("chenghao").gameObject;
        danmaku = transform.Find("danmaku").gameObject;
        track3D = transform.FindChild("track3D").gameObject;
        christmassocks = transform.FindChild("christmassocks").gameObject;
        objectName = transform.Find("name").GetComponent<UILabel>();

        UIEventListener.Get(close).onClick = Close;
    }

    void Update() {
    }

    /// <summary>
    /// Turns off every reward display group; the effect object and the name label stay as they are.
    /// </summary>
    public void HideAll() {
        coins.SetActive(false);
        diamond.SetActive(false);
        sousou.SetActive(false);
        duoduo.SetActive(false);
        title.SetActive(false);
        danmaku.SetActive(false);
        track3D.SetActive(false);
        character3D.SetActive(false);
        item3D.SetActive(false);
        christmassocks.SetActive(false);
    }

    /// <summary>
    /// After hiding, asks the shop's trackPanel to redraw its 3D view if that panel is active.
    /// While User.Local.RankRewardList has entries, the callbacks are not run.
    /// </summary>
    public void Close(GameObject go) {
        if (AudioManger.Instance != null) {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false);
        }
        HideAll();
        this.gameObject.SetActive(false);
        if (UIMgr.GetInstance().ShopPanel.transform.Find("trackPanel").gameObject.activeSelf) {
            UIMgr.GetInstance().ShopPanel.transform.Find("trackPanel").GetComponent<UIShopTrack>().Show3D();
        }
        if (User.Local.RankRewardList != null && User.Local.RankRewardList.Count != 0) {
            return;
        }
        if (CloseEventCall != null) {
            CloseEventCall();
        }
    }

    /// <summary>
    /// Each branch starts with HideAll so only one group shows. Language 1 picks the simplified
    /// Chinese text, 3 the traditional text, and any other value English. None of the five exact
    /// ids begins with a listed prefix, so 15001 reaches the coins branch. count appears only in
    /// the coin, diamond and ticket labels.
    /// </summary>
    public void Init(int id, int count = 0, System.Action callback = null) {
        Debug.Log("弹出奖励框：UIPopWin.Init(" + id + " , " + count);
        if (id == 15001) {                                                         // 金币
            HideAll();
            coins.SetActive(true);
            if (GL.Language == 1) {
                objectName.text = "金币 " + count;
            } else if (GL.Language == 3) {
                objectName.text = "金幣 " + count;
            } else {
                objectName.text = "Coins " + count;
            }
            // Only the coins branch calls MM.ShowAds360.
            MM.ShowAds360();
        } else if (id == 15004) {                                                  // 钻石
            HideAll();
            diamond.SetActive(true);
            if (GL.Language == 1) {
                objectName.text = "钻石 " + count;
            } else if (GL.Language == 3) {
                objectName.text = "鑽石 " + count;
            } else {
                objectName.text = "Diamond " + count;
            }
        } else if (id == 20002) {
            HideAll();
            christmassocks.SetActive(true);
            if (GL.Language == 1) {
                objectName.text = "圣诞袜";
            } else if (GL.Language == 3) {
                objectName.text = "聖誕襪";
            } else {
                objectName.text = "Christmas stocking";
            }
        } else if (id.ToString().StartsWith("1001")) {
            HideAll();
            character3D.SetActive(true);
            if (GL.Language == 1) {
                objectName.text = GameSettings.TORVATRASkinCfg.GetData(id).name;
            } else if (GL.Language == 3) {
                objectName.text = GameSettings.TORVATRASkinCfg.GetData(id).Namezhhant;
            } else {
                objectName.text = GameSettings.TORVATRASkinCfg.GetData(id).englishName;
            }
            for (int i = 0; i < character3D.transform.childCount; i++) {
                character3D.transform.GetChild(i).gameObject.SetActive(false);
            }
            if (character3D.transform.Find(GameSettings.TORVATRASkinCfg.GetData(id).prefabName) != null) {              // 皮肤
                character3D.transform.Find(GameSettings.TORVATRASkinCfg.GetData(id).prefabName).gameObject.SetActive(true);
            } else {
                character3D.transform.Find("boy").gameObject.SetActive(true);
            }
        } else if (id == 15002) {
            HideAll();
            sousou.SetActive(true);
            if (GL.Language == 1) {
                objectName.text = "皮肤券 * " + count;
            } else if (GL.Language == 3) {
                objectName.text = "扮裝券 * " + count;
            } else {
                objectName.text = "Skin Ticket * " + count;
            }
        } else if (id == 15003) {
            HideAll();
            duoduo.SetActive(true);
            if (GL.Language == 1) {
                objectName.text = "部件券 * " + count;
            } else if (GL.Language == 3) {
                objectName.text = "扮裝券 * " + count;
            } else {
                objectName.text = "Object Ticket * " + count;
            }
        } else if (id.ToString().StartsWith("1600")) {                                                                 // 称号
            HideAll();
            title.SetActive(true);
            for (int i = 0; i < title.transform.childCount; i++) {
                title.transform.GetChild(i).gameObject.SetActive(false);
            }
            // Needs a child named exactly with the id string.
            title.transform.FindChild(id.ToString()).gameObject.SetActive(true);
            if (GL.Language == 1) {
                objectName.text = "称号 ";
            } else if (GL.Language == 3) {
                objectName.text = "稱號 ";
            } else {
                objectName.text = "Title ";
            }
        } else if (id.ToString().StartsWith("1700")) {                                                                 // 弹幕
            HideAll();
            danmaku.SetActive(true);
            for (int i = 0; i < danmaku.transform.childCount; i++) {
                danmaku.transform.GetChild(i).gameObject.SetActive(false);
            }
            danmaku.transform.FindChild(id.ToString()).gameObject.SetActive(true);                               // 相应弹幕激活
            if (GL.Language == 1) {
                objectName.text = "特殊弹幕";
            } else if (GL.Language == 3) {
                objectName.text = "特殊彈幕";
            } else {
                objectName.text = "Special Danmaku";
            }
        } else if (id.ToString().StartsWith("110")) {                                                                 // 部件
            HideAll();
            item3D.SetActive(true);
            for (int i = 0; i < item3D.transform.childCount; i++) {
                item3D.transform.GetChild(i).gameObject.SetActive(false);
            }
            if (item3D.transform.Find(GameSettings.TORVATRAObjectsCfg.GetData(id).prefabName + "") != null) {        // 相应部件
                item3D.transform.Find(GameSettings.TORVATRAObjectsCfg.GetData(id).prefabName + "").gameObject.SetActive(true);
            }
            if (GL.Language == 1) {
                objectName.text = GameSettings.TORVATRAObjectsCfg.GetData(id).name;
            } else if (GL.Language == 3) {
                objectName.text = GameSettings.TORVATRAObjectsCfg.GetData(id).twName;
            } else {
                objectName.text = GameSettings.TORVATRAObjectsCfg.GetData(id).englishName;
            }
        } else if (id.ToString().StartsWith("1003")) {
            HideAll();
            effect.SetActive(false);
            character3D.SetActive(true);
            for (int i = 0; i < character3D.transform.childCount; i++) {
                character3D.transform.GetChild(i).gameObject.SetActive(false);
            }
            if (character3D.transform.Find(GameSettings.TORVATRASkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName) != null) {              // 皮肤
                character3D.transform.Find(GameSettings.TORVATRASkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName).gameObject.SetActive(true);
            }
            track3D.SetActive(true);
            for (int i = 0; i < track3D.transform.childCount; i++) {
                track3D.transform.GetChild(i).gameObject.SetActive(false);
            }
            if (track3D.transform.Find(GameSettings.TORVATRATrackCfg.GetData(id).prefabName) != null) {
                track3D.transform.Find(GameSettings.TORVATRATrackCfg.GetData(id).prefabName).gameObject.SetActive(true);
            }
            if (GL.Language == 1) {
                objectName.text = GameSettings.TORVATRATrackCfg.GetData(id).name;
            } else if (GL.Language == 3) {
                objectName.text = GameSettings.TORVATRATrackCfg.GetData(id).Namezhhant;
            } else {
                objectName.text = GameSettings.TORVATRATrackCfg.GetData(id).englishName;
            }

        } else {
            // Unknown ids hide the popup and return before the callback is added.
            this.gameObject.SetActive(false);
            return;
        }
        // Adding a null callback leaves the delegate unchanged.
        CloseEventCall += callback;
    }
}
