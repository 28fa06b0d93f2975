/*
 * Controls the gift-pack panel, which shows one pack at a time. FilterShowGift rotates through
 * candidate pack ids and stores the next unbought one in the static currShowGiftId. ShowGiftPanel
 * then copies that id into currMark and activates the matching child, so FilterShowGift must run
 * first. The buy buttons compare the pack's diamond price with the user's diamonds. They either
 * request the purchase or open a GeneralFrame prompt, and a "Yes" on that prompt opens the shop's
 * diamond tab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 礼包界面的控制
/// </summary>
public class GiftManager : MonoBehaviour
{
    /// <summary>
    /// "-1" or an empty string means no pack is chosen; ShowGiftPanel then shows nothing.
    /// </summary>
    public static string currShowGiftId = "-1";
    /// <summary>
    /// Invoked at the end of every FilterShowGift call so listeners can refresh after the selection
    /// changes.
    /// </summary>
    public Action changeGiftUI;
    private static GiftManager instance;

    public static GiftManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Looks up the "GiftPanel" child under the "UI Root" object on first access.
                instance = UnityEngine.GameObject.Find("UI Root").transform.FindChild("GiftPanel").GetComponent<GiftManager>();
            }
            return instance;
        }
    }
    /// <summary>
    /// Maps pack ids, as strings, to their child panels. The ids FilterShowGift can return (14, 13,
    /// 6, 7, 5) are all registered here.
    /// </summary>
    public Dictionary<string, GameObject> giftRelation = new Dictionary<string, GameObject>();
    private bool isInit;
    /// <summary>
    /// Id of the pack currently on screen; it is cleared on close.
    /// </summary>
    private string currMark = string.Empty;

    // Use this for initialization
    void Start()
    {
        transform.localPosition = new Vector3(0, 0, -500);
        User.Local.ChangeLanguage += ChangeLanguage;
    }

    void ChangeLanguage()
    {
    }

    private void Init()
    {

        if (!isInit)
        {
            isInit = true;
            giftRelation.Clear();
            giftRelation.Add("8", transform.FindChild("AdsRemove").gameObject);
            giftRelation.Add("5", transform.FindChild("DoubleCoins").gameObject);
            giftRelation.Add("6", transform.FindChild("FatalityGirl").gameObject);
            giftRelation.Add("7", transform.FindChild("KoIriGirl").gameObject);
            giftRelation.Add("13", transform.FindChild("FirstPack").gameObject);
            giftRelation.Add("14", transform.FindChild("SantaPack").gameObject);
            UIEventListener.Get(transform.FindChild("Close").gameObject).onClick += CloseGiftPanel;
            UIEventListener.Get(transform.FindChild("DoubleCoins/GoBuy").gameObject).onClick += ClickBuyGift;
            UIEventListener.Get(transform.FindChild("FatalityGirl/GoBuy").gameObject).onClick += ClickBuyGift;
            UIEventListener.Get(transform.FindChild("KoIriGirl/GoBuy").gameObject).onClick += ClickBuyGift;
            UIEventListener.Get(transform.FindChild("SantaPack/GoBuy").gameObject).onClick += ClickBuyGift;
            UIEventListener.Get(transform.FindChild("FirstPack/GoBuy").gameObject).onClick += ClickBuyFirstPack;


        }
    }

    public void ClickBuyGift(GameObject go)
    {
        // currMark must hold a numeric id, which ShowGiftPanel sets before any buy button is
        // visible.
        int id = int.Parse(currMark);
        UnityEngine.Debug.Log("主界面礼包购买 ：BuyGift( " + go.name + " " + GameSettings.DMMShopGiftCfg.GetData(id).name);
        // Missing diamonds: price 60 with 45 owned gives 15, which appears in the prompt; zero or
        // less means the user can afford it.
        int needCharge = GameSettings.DMMShopGiftCfg.GetData(id).diamond - User.Local.PbCurrency.diamond;
        if (needCharge <= 0)
        {
            //扣除钻石相关处理， 在协议返回中处理
            User.Local.BuyGiftDiamond(id, null);
            CloseGiftPanel(null);

            //数据统计
            if (GL.isUseTD)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("IOS内购" + id, 1);
                TalkingDataGA.OnEvent("IOS", dic);
            }
        }
        else
        {
            // A prompt exists only for languages 1, 2 and 3; any other language value shows
            // nothing when diamonds are short.
            if (GL.Language == 1)
            {
                GeneralFrame.Instance.ShowFrame(
                "[000000]钻石不足",
                string.Format("[000000]您的钻石不足，是否前往购买？\n当前拥有 [E47833]{0}[000000] 钻石，还需要 [E47833]{1}[000000] 即可购买",
                User.Local.PbCurrency.diamond,
                needCharge),
                NoEnoughDiamond);
            }
            else if (GL.Language == 2)
            {
                GeneralFrame.Instance.ShowFrame(
                "[000000]Lack of diamonds",
                string.Format("[000000]Your diamond is insufficient, whether to go to buy?  Currently with [E47833]{0}[000000] diamond, you also need [E47833]{1}[000000] to buy",
                User.Local.PbCurrency.diamond,
                needCharge),
                NoEnoughDiamond);
            }
            else if (GL.Language == 3)
            {
                GeneralFrame.Instance.ShowFrame(
                "[000000]鑽石不足",
                string.Format("[000000]您的鑽石不足，是否前往購買？\n當前擁有 [E47833]{0}[000000] 鑽石，還需要 [E47833]{1}[000000] 即可購買",
                User.Local.PbCurrency.diamond,
                needCharge),
                NoEnoughDiamond);
            }
        }
    }

    public void ClickBuyFirstPack(GameObject go)
    {
        Debug.LogError("购买一元礼包");
        // The first pack always goes through the in-app purchase agent with id 13, not through the
        // diamond price check.
        IAPagent.StartPurchase(13, string.Empty);

        if (GL.isUseTD)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("Android内购 13", 1);
            TalkingDataGA.OnEvent("Android", dic);
        }
    }


    /// <summary>
    /// 没有足够钻石时的处理
    /// </summary>
    /// <param name="res"></param>
    public void NoEnoughDiamond(string res)
    {
        // Only the "Yes" answer acts; "No" leaves the gift panel open.
        if (res.Equals("Yes"))
        {
            //点击购买钻石
            UIMgr.GetInstance().ShopPanel.transform.Find("box").GetComponent<UIToggle>().startsActive = false;
            UIMgr.GetInstance().ShopPanel.gameObject.SetActive(true);
            UIMgr.GetInstance().ShopPanel.transform.Find("charge").GetComponent<UIToggle>().value = true;
            UIMgr.GetInstance().uiMain.HideAllButton();
            UIShopCharge.Instance.SwitchSecondTabs("selectDiamond");
            CloseGiftPanel(null);
        }
    }

    /// <summary>
    /// 显示这个界面
    /// </summary>
    public void ShowGiftPanel()
    {
        Init();
        currMark = currShowGiftId;
        // The panel opens only for a real id. That id must be a key registered in Init, or the
        // lookup below fails.
        if (!string.IsNullOrEmpty(currMark) && !currMark.Equals("-1"))
        {
            UnityEngine.Debug.Log("0:屏蔽广告，1:金币翻倍，2:傲娇，3:小萝莉 == " + User.Local.haveBuyChargeIds.Count + " : " + JsonParser.jsonEncode(User.Local.haveBuyChargeIds.ToArray()) + "  :  " + currMark);
            gameObject.SetActive(true);
            giftRelation[currMark].SetActive(true);
        }
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
    public void CloseGiftPanel(GameObject go)
    {
        gameObject.SetActive(false);

        // Since currMark is cleared here, a second close without a new show only logs the empty
        // mark.
        if (giftRelation.ContainsKey(currMark))
        {
            giftRelation[currMark].SetActive(false);

            currMark = string.Empty;
        }
        else
        {
            UnityEngine.Debug.LogError("当前显示礼包标志 == " + currMark);
        }

    }

    /// <summary>
    /// 返回当前显示的礼包ID， 0:屏蔽广告，1:金币翻倍，2:傲娇，3:小萝莉
    /// </summary>
    /// <returns></returns>
    public static string FilterShowGift()
    {
        // With no current pack, the search starts from 0, which is not a candidate, so the first
        // pick is 14.
        int filterId = 0;
        if (!currShowGiftId.Equals("-1") && !string.IsNullOrEmpty(currShowGiftId))
        {
            filterId = int.Parse(currShowGiftId);
        }
        // Cleared before the search, so if every candidate is already bought the result is an
        // empty string.
        currShowGiftId = string.Empty;
        //筛选要显示哪些礼包
        for (int i = 0; i < 5; i++)
        {
            int tmpCurr = filterId;
            List<int> array = new List<int>();
            array.Add(14);
            array.Add(13);
            array.Add(6);
            array.Add(7);
            array.Add(5);
            // Example: current "6" with 7 already bought; step one gives 7 (bought), step two
            // gives 5, which becomes the result. Five steps cover the whole cycle of five ids.
            filterId = NextNum(tmpCurr, array);
            //没有买过的加入
            if (!User.Local.haveBuyChargeIds.Contains(filterId))
            {
                currShowGiftId = filterId.ToString();
                break;
            }
        }
        // Accessing Instance here needs the gift panel to exist in the scene, even when only the
        // id is wanted.
        if (Instance.changeGiftUI != null)
        {
            Instance.changeGiftUI();
        }
        return currShowGiftId;
    }

    /// <summary>
    /// 获得下一个套娃的数
    /// </summary>
    /// <param name="curr"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    static int NextNum(int curr, int min, int max)
    {
        // Steps forward and wraps to min once past max or when below min: curr 5 with range 0–5
        // returns 0.
        curr++;
        if (curr > max || curr < min)
        {
            curr = min;
        }
        return curr;
    }

    static int NextNum(int curr, List<int> array)
    {
        // In language 2, id 13 is dropped from the candidates, so that language never selects it.
        // The list is rebuilt on every FilterShowGift step, so the removal happens each time.
        if (GL.Language == 2)
        {
            if (array.Contains(13))
            {
                array.Remove(13);
            }
        }
        // A value not in the list restarts at the first element; the last element wraps around to
        // the first.
        int currPos = 0;
        if (array.Contains(curr))
        {
            currPos = array.IndexOf(curr);
            if (currPos == array.Count - 1)
            {
                curr = array[0];
            }
            else
            {
                curr = array[currPos + 1];
            }
        }
        else
        {
            curr = array[0];
        }
        return curr;
    }

}
