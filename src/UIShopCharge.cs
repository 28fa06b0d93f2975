/*
 * Runs the charge panel, which has coin, diamond and gift tabs plus an optional first pack.
 * Instance finds the component under UIMgr's shop panel, and an isInit guard keeps Init to a
 * single run whether Awake or Instance calls it first. Init builds a ShopItem for each child named
 * "i_". Coins use shop ids 1-4, diamonds 9-12, gifts gift ids 5-8 and 14, and the first pack shop
 * id 13. Buy button names carry these ids, and the click handlers parse them back. Coins, diamonds
 * and the first pack start a store purchase through IAPagent, while gifts are paid in diamonds.
 * RefreshUI marks bought items and pushes them down the sort order.
 */
using Blue.MessageManager;
using kg.Framework.GameData;
using System;
using UnityEngine;
using System.Collections.Generic;
public class UIShopCharge : MonoBehaviour
{
    /// <summary>
    /// Other code can invoke this to refresh the panel. Init subscribes RefreshUI to it, and
    /// OnDestroy removes that subscription.
    /// </summary>
    public Action ChangeShopItemPrice;

    private static UIShopCharge instance;

    /// <summary>
    /// Static and shared by all instances. When it is false the first pack is never built and
    /// firstPack stays null, which is why ChangeLanguage and RefreshUI check it first.
    /// </summary>
    public static bool haveFirstPack = true;
    public static UIShopCharge Instance
    {
        get
        {
            // Resolves the component lazily and returns null while UIMgr is missing. If Awake has
            // already run, the Init call does nothing because of isInit.
            if (instance == null && UIMgr.GetInstance() != null)
            {
                instance = UIMgr.GetInstance().ShopPanel.transform.FindChild("chargePanel").GetComponent<UIShopCharge>();
                instance.Init();
            }
            return instance;
        }
    }

    private string goodsID = string.Empty;
    private string orderID = string.Empty;
    private string gameID = "1099";
    private int itemCount = 0;

    [Serializable]
    public class ShopItem
    {//商店商品信息
        public GameObject itemObj;
        public int productID;
        public string identify;//pap计费点，也与服务器通讯的标识
        public ShopCfgRowData data;
        public UILabel name;
        public UILabel price;
        public GameObject buyBtn;

        public ShopItem() { }

        /// <summary>
        /// Looks up the shop config row for id and renames the buy button to "id#markId", which
        /// BuyMoney later splits. For example, id 3 with markId M gives "3#M". The item is renamed
        /// to data.list so SortByLevelID orders the grid by that number.
        /// </summary>
        public ShopItem(Transform item, int id)
        {
            itemObj = item.gameObject;
            name = item.FindChild("titleNum").GetComponent<UILabel>();
            price = item.FindChild("select/price").GetComponent<UILabel>();
            buyBtn = item.FindChild("select").gameObject;

            data = GameSettings.DMMShopCfg.GetData(id);
            buyBtn.name = id + "#" + data.markId;
            identify = data.markId;
            productID = id;
            item.name = data.list.ToString();
        }
    }

    /// <summary>
    /// Coin and diamond items are keyed by markId. Two items with the same markId would make Add
    /// throw during Init.
    /// </summary>
    private Dictionary<string, ShopItem> relationCoins = new Dictionary<string, ShopItem>();
    private Dictionary<string, ShopItem> relationDiamond = new Dictionary<string, ShopItem>();
    /// <summary>
    /// Gift items are keyed by slot number "1" to "5", not by config id.
    /// </summary>
    private Dictionary<string, ShopItem> relationGift = new Dictionary<string, ShopItem>();
    private ShopItem firstPack;
    /// <summary>
    /// Used whenever SwitchSecondTabs is called with no tag, so the panel opens on the coins tab.
    /// </summary>
    private string currSecondTabs = "selectCoins";
    private GameObject selectCoins;
    private GameObject selectDiamond;
    private GameObject selectGift;
    private GameObject coinsView;
    private GameObject diamondView;
    private GameObject giftView;
    private UIGrid coinsGrid;
    private UIGrid diamondGrid;
    private UIGrid giftGrid;
    bool isInit;
    //所有购买过的id
    private int haveChargeIdCount = 0;
    private Dictionary<string, string> priceInfo = new Dictionary<string, string>();
    /// <summary>
    /// Ids that can be bought only once. HaveBuy reports 20 for these after purchase.
    /// </summary>
    private List<int> allDisposableid = new List<int>{ 5, 6, 7, 8, 14 };

    private void Awake()
    {
        Init();
    }

    private void ChangeLanguage()
    {
        // Chinese shows rmb divided by 100, so an rmb value of 600 shows as 6; English shows usd
        // unchanged. For any other language the price labels are left untouched.
        if (GL.Language == (int)Language.zh)
        {
            string end = "元  购买";
            //计费点1-4
            for (int i = 1; i <= 4; i++)
            {
                // Every config id 1-4 must have a matching item in relationCoins. If Init skipped
                // a missing child, this indexer throws.
                relationCoins[GameSettings.DMMShopCfg.GetData(i).markId].price.text = (GameSettings.DMMShopCfg.GetData(i).rmb / 100) + end;
            }
            for (int i = 9; i <= 12; i++)
            {
                relationDiamond[GameSettings.DMMShopCfg.GetData(i).markId].price.text = (GameSettings.DMMShopCfg.GetData(i).rmb / 100) + end;
            }
            if (haveFirstPack)
            {
                firstPack.itemObj.SetActive(true);
                firstPack.price.text = (GameSettings.DMMShopCfg.GetData(13).rmb / 100) + end;
            }
        }
        else
        if (GL.Language == (int)Language.en)
        {
            string end = "USD  Buy";
            //计费点1-4
            for (int i = 1; i <= 4; i++)
            {
                relationCoins[GameSettings.DMMShopCfg.GetData(i).markId].price.text = (GameSettings.DMMShopCfg.GetData(i).usd) + end;
            }
            for (int i = 9; i <= 12; i++)
            {
                relationDiamond[GameSettings.DMMShopCfg.GetData(i).markId].price.text = (GameSettings.DMMShopCfg.GetData(i).usd) + end;
            }
            if (haveFirstPack)
            {
                // In English the first pack is hidden, though its price text is still set.
                firstPack.itemObj.SetActive(false);
                firstPack.price.text = (GameSettings.DMMShopCfg.GetData(13).usd) + end;
            }
        }
    }
    private void Init()
    {
        if (!isInit)
        {
            isInit = true;
            // Setting instance here makes Instance return this component even when the scene, not
            // Instance, created it.
            instance = this;
            ChangeShopItemPrice += RefreshUI;
            User.Local.ChangeLanguage += ChangeLanguage;
            itemCount = 4;

            //金币计费，单独
            for (int i = 1; i <= 4; i++)
            {
                // Children are looked up as "scroll/1_" to "scroll/4_". Missing ones are skipped
                // with no item created.
                Transform item = transform.FindChild("scroll/" + i + "_");
                if (item != null)
                {
                    ShopItem newItem = new ShopItem(item, i);
                    UIEventListener.Get(newItem.buyBtn).onClick += BuyMoney;
                    relationCoins.Add(newItem.identify, newItem);
                }
            }
            for (int i = 1; i <= 4; i++)
            {
                Transform item = transform.FindChild("scrollDiamond/" + i + "_");
                if (item != null)
                {
                    // Diamond slot i maps to shop id i + 8, so slots 1-4 become ids 9-12.
                    ShopItem newItem = new ShopItem(item, i + 8);
                    UIEventListener.Get(newItem.buyBtn).onClick += BuyMoney;
                    relationDiamond.Add(newItem.identify, newItem);
                }
            }

            //计费点信息
            for (int i = 1; i <= 5; i++)
            {
                Transform item = transform.FindChild("scrollGift/" + i + "_");
                if (item != null)
                {
                    ShopItem newItem = new ShopItem();
                    // Gift slots 1-4 map to gift ids 5-8, and slot 5 maps to 14. The button name
                    // is the plain id, which BuyGift parses.
                    int id = i + 4;
                    if (i == 5)
                    {
                        id = 14;
                    }
                    ShopGiftCfgRowData data = GameSettings.DMMShopGiftCfg.GetData(id);
                    newItem.itemObj = item.gameObject;
                    newItem.name = item.FindChild("titleNum").GetComponent<UILabel>();
                    newItem.price = item.FindChild("select/price").GetComponent<UILabel>();
                    // A gift's price label shows its diamond cost.
                    newItem.price.text = data.diamond.ToString();
                    newItem.buyBtn = item.FindChild("select").gameObject;
                    newItem.buyBtn.name = id.ToString();
                    item.name = data.list.ToString();
                    UIEventListener.Get(newItem.buyBtn).onClick += BuyGift;
                    relationGift.Add(i.ToString(), newItem);

                    // Slot 4 (gift id 8) is hidden when MM.getIsHaveAd returns false.
                    if (i == 4)
                    {
                        if (!MM.getIsHaveAd(string.Empty))
                        {
                            newItem.itemObj.SetActive(false);
                        }
                    }
                }
            }

            if (haveFirstPack)
            {
                int i = 13;
                Transform item = transform.FindChild("scrollGift/" + i + "_");
                if (item != null)
                {
                    ShopItem newItem = new ShopItem();
                    ShopCfgRowData data = GameSettings.DMMShopCfg.GetData(i);
                    newItem.itemObj = item.gameObject;
                    newItem.name = item.FindChild("titleNum").GetComponent<UILabel>();
                    newItem.price = item.FindChild("select/price").GetComponent<UILabel>();
                    newItem.buyBtn = item.FindChild("select").gameObject;
                    newItem.buyBtn.name = i.ToString();
                    item.name = data.list.ToString();
                    UIEventListener.Get(newItem.buyBtn).onClick += BuyFirstPack;
                    firstPack = newItem;
                }
            }

            selectCoins = transform.FindChild("secondTabs/selectCoins").gameObject;
            selectDiamond = transform.FindChild("secondTabs/selectDiamond").gameObject;
            selectGift = transform.FindChild("secondTabs/selectGift").gameObject;
            coinsView = transform.FindChild("scroll").gameObject;
            diamondView = transform.FindChild("scrollDiamond").gameObject;
            giftView = transform.FindChild("scrollGift").gameObject;
            coinsGrid = coinsView.GetComponent<UIGrid>();
            diamondGrid = diamondView.GetComponent<UIGrid>();
            giftGrid = giftView.GetComponent<UIGrid>();
            // All three grids sort their children by integer name. Every item must therefore be
            // named with a number, which the renames to data.list provide.
            coinsGrid.onCustomSort += SortByLevelID;
            diamondGrid.GetComponent<UIGrid>().onCustomSort += SortByLevelID;
            giftGrid.GetComponent<UIGrid>().onCustomSort += SortByLevelID;
            UIEventListener.Get(selectCoins).onClick += SwitchSecondTabs;
            UIEventListener.Get(selectDiamond).onClick += SwitchSecondTabs;
            UIEventListener.Get(selectGift).onClick += SwitchSecondTabs;

            // The activities block appears only when UserActivity exists. Its Receive button is
            // shown when either state equals 1. RefreshUI repeats this check.
            if (User.Local.UserActivity != null)
            {
                transform.FindChild("secondTabs/Activities").gameObject.SetActive(true);
                UIEventListener.Get(transform.FindChild("secondTabs/Activities/Receive").gameObject).onClick += ReceiveEventsAward;
                if (User.Local.UserActivity.state == 1 || User.Local.UserActivity.state2 == 1)
                {
                    transform.FindChild("secondTabs/Activities/Receive").gameObject.SetActive(true);
                }
                else
                {
                    transform.FindChild("secondTabs/Activities/Receive").gameObject.SetActive(false);
                }
            }
            else
            {
                transform.FindChild("secondTabs/Activities").gameObject.SetActive(false);
            }

            // Prices are filled in only after every item has been built, because ChangeLanguage
            // indexes the dictionaries and firstPack.
            ChangeLanguage();
        }
    }

    public void RefreshUI()
    {
        //礼包刷新
        if (haveChargeIdCount != User.Local.haveBuyChargeIds.Count)
        {
            haveChargeIdCount = User.Local.haveBuyChargeIds.Count;
            for (int i = 1; i <= 5; i++)
            {
                int id = i + 4;
                if (i == 5)
                {
                    id = 14;
                }
                if (User.Local.haveBuyChargeIds.Contains(id))
                {
                    // Adding 20 to the list value moves a bought gift later in the sort order; a
                    // list value of 2 becomes 22.
                    relationGift[i.ToString()].itemObj.name = (GameSettings.DMMShopGiftCfg.GetData(id).list + 20).ToString();
                    relationGift[i.ToString()].buyBtn.transform.FindChild("diamond").gameObject.SetActive(false);
                    relationGift[i.ToString()].buyBtn.transform.FindChild("price").gameObject.SetActive(false);
                    relationGift[i.ToString()].buyBtn.transform.FindChild("text").gameObject.SetActive(true);
                    // With the click handler removed, the bought item can no longer be bought
                    // again; only its label children change.
                    UIEventListener.Get(relationGift[i.ToString()].buyBtn).onClick -= BuyGift;
                }
            }

            if (haveFirstPack && User.Local.haveBuyChargeIds.Contains(13))
            {
                firstPack.itemObj.name = (GameSettings.DMMShopCfg.GetData(13).list + 20).ToString();
                firstPack.buyBtn.transform.FindChild("priceText").gameObject.SetActive(false);
                firstPack.buyBtn.transform.FindChild("price").gameObject.SetActive(false);
                firstPack.buyBtn.transform.FindChild("priceTextBuy").gameObject.SetActive(false);
                firstPack.buyBtn.transform.FindChild("text").gameObject.SetActive(true);
                UIEventListener.Get(firstPack.buyBtn).onClick -= BuyFirstPack;
            }
        }
        // Repositioning applies the new names to the gift grid's order.
        giftGrid.Reposition();
        if (User.Local.UserActivity != null)
        {
            transform.FindChild("secondTabs/Activities").gameObject.SetActive(true);
            if (User.Local.UserActivity.state == 1 || User.Local.UserActivity.state2 == 1)
            {
                transform.FindChild("secondTabs/Activities/Receive").gameObject.SetActive(true);
            }
            else
            {
                transform.FindChild("secondTabs/Activities/Receive").gameObject.SetActive(false);
            }
        }
        else
        {
            transform.FindChild("secondTabs/Activities").gameObject.SetActive(false);
        }
    }

    private void Start()
    {
        // The panel is refreshed first, then the current tab's view is applied.
        RefreshUI();
        SwitchSecondTabs();
    }

    private int HaveBuy(int id)
    {
        // Only once-only ids that have already been bought return 20. BuyMoney treats any nonzero
        // result as already purchased.
        if (allDisposableid.Contains(id) && User.Local.haveBuyChargeIds.Contains(id))
        {
            return 20;
        }
        return 0;
    }
    public void BuyGift(GameObject go)
    {
        // gap is the cost minus the diamonds owned. A cost of 100 with 30 owned gives 70 and opens
        // the shortage dialog; with 100 owned the gap is 0 and the purchase goes ahead.
        int gap = GameSettings.DMMShopGiftCfg.GetData(int.Parse(go.name)).diamond - User.Local.PbCurrency.diamond;
        if (gap <= 0)
        {
            User.Local.BuyGiftDiamond(int.Parse(go.name), null);
        }
        else
        {
            // Only Chinese, English and the hk language show a shortage dialog. Any other language
            // shows nothing.
            if (GL.Language == (int)Language.zh)
            {
                GeneralFrame.Instance.ShowFrame("[000000]钻石不足", string.Format("[000000]您的钻石不足，是否前往购买？\n当前拥有 [E47833]{0}[000000] 钻石，还需要 [E47833]{1}[000000] 即可购买", User.Local.PbCurrency.diamond, gap), NoEnoughDiamond);
            }
            else
            {
                if (GL.Language == (int)Language.en)
                {
                    GeneralFrame.Instance.ShowFrame("[000000]Lack of diamonds", string.Format("[000000]Your diamond is insufficient, whether to go to buy?  Currently with [E47833]{0}[000000] diamond, you also need [E47833]{1}[000000] to buy", User.Local.PbCurrency.diamond, gap), NoEnoughDiamond);
                }
                else
                {
                    if (GL.Language == (int)Language.hk)
                    {
                        GeneralFrame.Instance.ShowFrame("[000000]鑽石不足", string.Format("[000000]您的鑽石不足，是否前往購買？\n當前擁有 [E47833]{0}[000000] 鑽石，還需要 [E47833]{1}[000000] 即可購買", User.Local.PbCurrency.diamond, gap), NoEnoughDiamond);
                    }
                }
            }
        }
    }

    public void BuyFirstPack(GameObject go)
    {
        Debug.LogError("购买一元礼包 : " + go);
        // The purchase always uses id 13, whichever button raised the click.
        IAPagent.StartPurchase(13, string.Empty);
        if (GL.isUseTD)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("Android内购 13", 1);
            TalkingDataGA.OnEvent("Android", dict);
        }
    }
    public void NoEnoughDiamond(string res)
    {
        // Only the exact reply "Yes" switches to the diamond tab.
        if (res.Equals("Yes"))
        {
            SwitchSecondTabs(selectDiamond.name);
        }
    }
    public void BuyMoney(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1, false);
        }
        // The button name is split on '#'. For "9#M" the id is 9. A non-numeric first part makes
        // int.Parse throw.
        string[] gos = go.name.Split('#');
        if (gos.Length >= 2)
        {
            int id = int.Parse(gos[0]);
            if (HaveBuy(id) == 0)
            {
                Debug.Log("商城购买 == " + id + " : " + GameSettings.DMMShopCfg.GetData(id).namenew);
                IAPagent.StartPurchase(id, string.Empty);

                if (GL.isUseTD)
                {
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    dict.Add("Android内购 " + gos[0], 1);
                    TalkingDataGA.OnEvent("Android", dict);
                }
            }
            else
            {
                Debug.LogError("此计费点已经购买：" + id + " : " + go.name);
            }
        }
        else
        {
            Debug.LogError("解析出错：" + go.name);
        }
    }

    private int SortByLevelID(Transform a, Transform b)
    {
        // Both names must parse as integers, or the sort throws.
        return int.Parse(a.name).CompareTo(int.Parse(b.name));
    }

    private void SwitchSecondTabs(GameObject go)
    {
        SwitchSecondTabs(go.name);
    }

    /// <summary>
    /// An empty tag keeps the current tab. An unknown tag is stored anyway, but it matches no case,
    /// so the views stay as they were.
    /// </summary>
    public void SwitchSecondTabs(string tag = "")
    {
        if (!string.IsNullOrEmpty(tag))
        {
            currSecondTabs = tag;
        }
        switch (currSecondTabs)
        {
            case "selectCoins":
                // The selected tab gets one sprite and the other two get another. Only the
                // selected view is made active and repositioned.
                selectCoins.GetComponent<UIButton>().normalSprite = "Purple #10280";
                selectDiamond.GetComponent<UIButton>().normalSprite = "Yellow #0004045";
                selectGift.GetComponent<UIButton>().normalSprite = "Yellow #0004045";
                selectCoins.GetComponent<UIButton>().pressedSprite = "Purple #10280";
                selectDiamond.GetComponent<UIButton>().pressedSprite = "Yellow #0004045";
                selectGift.GetComponent<UIButton>().pressedSprite = "Yellow #0004045";
                coinsView.SetActive(true);
                coinsView.GetComponent<UIGrid>().Reposition();
                diamondView.SetActive(false);
                giftView.SetActive(false);
                break;
            case "selectDiamond":
                selectCoins.GetComponent<UIButton>().normalSprite = "Yellow #0004045";
                selectDiamond.GetComponent<UIButton>().normalSprite = "Purple #10280";
                selectGift.GetComponent<UIButton>().normalSprite = "Yellow #0004045";
                selectCoins.GetComponent<UIButton>().pressedSprite = "Yellow #0004045";
                selectDiamond.GetComponent<UIButton>().pressedSprite = "Purple #10280";
                selectGift.GetComponent<UIButton>().pressedSprite = "Yellow #0004045";
                coinsView.SetActive(false);
                diamondView.SetActive(true);
                diamondView.GetComponent<UIGrid>().Reposition();
                giftView.SetActive(false);
                break;
            case "selectGift":
                selectCoins.GetComponent<UIButton>().normalSprite = "Yellow #0004045";
                selectDiamond.GetComponent<UIButton>().normalSprite = "Yellow #0004045";
                selectGift.GetComponent<UIButton>().normalSprite = "Purple #10280";
                selectCoins.GetComponent<UIButton>().pressedSprite = "Yellow #0004045";
                selectDiamond.GetComponent<UIButton>().pressedSprite = "Yellow #0004045";
                selectGift.GetComponent<UIButton>().pressedSprite = "Purple #10280";
                coinsView.SetActive(false);
                diamondView.SetActive(false);
                giftView.SetActive(true);
                giftView.GetComponent<UIGrid>().Reposition();
                break;
        }
    }

    private void ReceiveEventsAward(GameObject go)
    {
        Debug.LogError("领取国庆活动奖励:" + go);
        // The reward request is sent with no callback.
        User.Local.SendReceiveActivityReward(null);
    }

    private void OnDestroy()
    {
        // Both subscriptions made in Init are removed here.
        ChangeShopItemPrice -= RefreshUI;
        User.Local.ChangeLanguage -= ChangeLanguage;
    }
}
