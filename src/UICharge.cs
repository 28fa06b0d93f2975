/*
 * Shows a purchase popup for a shop entry. ShowCorrectPop picks, per id, the atlas from
 * GameCtrlManager.Instance.atlasDict, the sprite name, the pixel size and a bold caption. Ids 1 to
 * 4 read the coin count from the DMMShopCfg row's items string through DecomposeItems, ids 5 to 14
 * use fixed captions per language, and any other id takes its text from namenew. The confirm
 * button only hides the panel, while the public id together with the C and N keys steps through
 * the popups in play.
 */
using UnityEngine;

public class UICharge : MonoBehaviour
{
    UISprite money;
    UILabel moneyNum;
    GameObject confirm;
    GameObject tips;

    /// <summary>
    /// Used only by the key handling in Update; inside ShowCorrectPop, the parameter of the same
    /// name hides this field.
    /// </summary>
    public int id = 1;
    void Awake()
    {

        money = transform.Find("money").GetComponent<UISprite>();
        moneyNum = transform.Find("moneyNum").GetComponent<UILabel>();
        confirm = transform.Find("confirm").gameObject;
        tips = transform.Find("tips").gameObject;
        UIEventListener.Get(confirm).onClick = Confirm;

    }

    void Confirm(GameObject go)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// tips is hidden first so it stays hidden unless the chosen case turns it back on, which only
    /// cases 6, 7 and 13 do.
    /// </summary>
    public void ShowCorrectPop(int id)
    {
        tips.SetActive(false);
        switch (id)
        {
            case 1:
                // Every case except the default sets the atlas before the sprite name, so the name
                // resolves in the intended atlas.
                money.atlas = GameCtrlManager.Instance.atlasDict["Charge"];
                money.spriteName = "2";
                money.SetDimensions(126, 136);
                // If the row's items is "x_300", Language 1 gives "[b]300" followed by the Chinese
                // suffix, and any other value gives "[b]300 Coins". "[b]" is the NGUI bold tag.
                if (GL.Language == 1)
                    moneyNum.text = "[b]" + DecomposeItems(GameSettings.DMMShopCfg.GetData(1).items) + "金币";
                else
                    moneyNum.text = "[b]" + DecomposeItems(GameSettings.DMMShopCfg.GetData(1).items) + " Coins";
                break;
            case 2:
                money.atlas = GameCtrlManager.Instance.atlasDict["Charge"];
                money.spriteName = "6";
                money.SetDimensions(154, 210);
                if (GL.Language == 1)
                    moneyNum.text = "[b]" + DecomposeItems(GameSettings.DMMShopCfg.GetData(2).items) + "金币";
                else
                    moneyNum.text = "[b]" + DecomposeItems(GameSettings.DMMShopCfg.GetData(2).items) + " Coins";
                break;
            case 3:
                money.atlas = GameCtrlManager.Instance.atlasDict["Charge"];
                money.spriteName = "10";
                money.SetDimensions(174, 210);
                if (GL.Language == 1)
                    moneyNum.text = "[b]" + DecomposeItems(GameSettings.DMMShopCfg.GetData(3).items) + "金币";
                else
                    moneyNum.text = "[b]" + DecomposeItems(GameSettings.DMMShopCfg.GetData(3).items) + " Coins";
                break;
            case 4:
                money.atlas = GameCtrlManager.Instance.atlasDict["Charge"];
                money.spriteName = "30";
                money.SetDimensions(190, 203);
                if (GL.Language == 1)
                    moneyNum.text = "[b]" + DecomposeItems(GameSettings.DMMShopCfg.GetData(4).items) + "金币";
                else
                    moneyNum.text = "[b]" + DecomposeItems(GameSettings.DMMShopCfg.GetData(4).items) + " Coins";
                break;
            // Reuses the sprite and size of case 4 but shows a fixed caption instead of a count
            // from config.
            case 5:
                money.atlas = GameCtrlManager.Instance.atlasDict["Charge"];
                money.spriteName = "30";
                money.SetDimensions(190, 203);
                if (GL.Language == 1)
                    moneyNum.text = "[b]金币翻倍";
                else
                    moneyNum.text = "[b]Double Coins";
                break;
            case 6:
                money.atlas = GameCtrlManager.Instance.atlasDict["GiftAtlas"];
                money.spriteName = "icon_aojiao_juese";
                money.SetDimensions(150, 152);
                tips.SetActive(true);
                if (GL.Language == 1)
                    moneyNum.text = "[b]傲娇女孩礼包";
                else
                    moneyNum.text = "[b]Proud Girl Pack";
                break;
            case 7:
                money.atlas = GameCtrlManager.Instance.atlasDict["GiftAtlas"];
                money.spriteName = "icon_loli_juese";
                money.SetDimensions(108, 142);
                tips.SetActive(true);
                if (GL.Language == 1)
                    moneyNum.text = "[b]小萝莉礼包";
                else
                    moneyNum.text = "[b]Little Girl Pack";
                break;
            case 8:
                money.atlas = GameCtrlManager.Instance.atlasDict["Advertisement"];
                money.spriteName = "视频球";
                money.SetDimensions(176, 158);
                if (GL.Language == 1)
                    moneyNum.text = "[b]去除广告";
                else
                    moneyNum.text = "[b]Ads Remove";
                break;
            case 9:
                money.atlas = GameCtrlManager.Instance.atlasDict["DemandShop"];
                money.spriteName = "Demand_1";
                money.SetDimensions(256, 256);
                if (GL.Language == 1)
                    moneyNum.text = "[b]66钻石";
                else
                    moneyNum.text = "[b]66 Diamond";
                break;
            case 10:
                money.atlas = GameCtrlManager.Instance.atlasDict["DemandShop"];
                money.spriteName = "Demand_2";
                money.SetDimensions(256, 256);
                if (GL.Language == 1)
                    moneyNum.text = "[b]145钻石";
                else
                    moneyNum.text = "[b]145 Diamond";
                break;
            case 11:
                money.atlas = GameCtrlManager.Instance.atlasDict["DemandShop"];
                money.spriteName = "Demand_3";
                money.SetDimensions(256, 256);
                if (GL.Language == 1)
                    moneyNum.text = "[b]375钻石";
                else
                    moneyNum.text = "[b]375 Diamond";
                break;
            case 12:
                money.atlas = GameCtrlManager.Instance.atlasDict["DemandShop"];
                money.spriteName = "Demand_4";
                money.SetDimensions(256, 256);
                if (GL.Language == 1)
                    moneyNum.text = "[b]900钻石";
                else
                    moneyNum.text = "[b]900 Diamond";
                break;
            case 13:
                money.atlas = GameCtrlManager.Instance.atlasDict["GiftAtlas"];
                money.spriteName = "mry_1";
                money.SetDimensions(112, 166);
                tips.SetActive(true);
                if (GL.Language == 1)
                    moneyNum.text = "[b]1元礼包";
                else
                    moneyNum.text = "[b]First Pack";
                break;
            case 14:
                money.atlas = GameCtrlManager.Instance.atlasDict["GiftAtlas"];
                money.spriteName = "Santa_gift";
                money.SetDimensions(116, 146);
                // Only this case checks for Language 3 and has a third caption; every other case
                // treats any value except 1 as English.
                if (GL.Language == 1)
                    moneyNum.text = "[b]圣诞老人礼包";
                else if (GL.Language == 3)
                    moneyNum.text = "[b]聖誕老人禮包";
                else
                    moneyNum.text = "[b]Santa Claus Pack";
                break;
            // The default sets neither atlas nor size, so the sprite "2" is looked up in whatever
            // atlas, and drawn at whatever dimensions, the previous call left. Both language
            // branches build the same text from the row's namenew, which must hold at least two
            // '_'-separated fields.
            default:
                money.spriteName = "2";
                if (GL.Language == 1)
                    moneyNum.text = "[b]"+ DecomposeItems(GameSettings.DMMShopCfg.GetData(id).namenew);
                else
                    moneyNum.text = "[b]" + DecomposeItems(GameSettings.DMMShopCfg.GetData(id).namenew);
                break;
        }
    }

    /// <summary>
    /// Returns the second '_'-separated field, so "a_b_c" gives "b". A string without '_' yields a
    /// single field and throws IndexOutOfRangeException, and a null items throws
    /// NullReferenceException.
    /// </summary>
    public string DecomposeItems(string items)
    {
        var tempArray = items.Split('_');
        return tempArray[1];
    }

    /// <summary>
    /// C redisplays the popup for the current id. N displays it and then increments id, so repeated
    /// N presses show ids 1, 2, 3 and onward from the default.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            ShowCorrectPop(id);
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            ShowCorrectPop(id);
            id++;
        }
    }

}
