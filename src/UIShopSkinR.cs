/*
 * Builds and maintains a scrollable grid of skin cards, a preview panel for one skin, and the
 * character model on the main panel. Awake caches UI nodes, wires click handlers, collects the
 * owned skin ids and subscribes to user events. Start then clones one card per entry of GL.skins.
 * Each card's GameObject name holds its skin id, and every later step reads it back to find the
 * config row: re-sorting, refreshing buttons, previewing, equipping and buying. The preview panel
 * shares skinBuyID and skinShowID with the buy and equip handlers, so a card must be opened with
 * SkinShow before those buttons act on it. Purchase success arrives through a user event, which
 * equips the skin and records it as owned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using UnityEngine;
using UnityEngine.UI;

public class UIShopSkinR : MonoBehaviour
{
    /// <summary>
    /// Template card, hidden right after lookup. Init clones it, so the template itself never
    /// appears in the grid.
    /// </summary>
    private GameObject skinCard;

	private Transform grid;

	private UILabel skinNumText;

    /// <summary>
    /// Id of the card last opened by clicking the card itself. SetSkin reads it while the preview
    /// panel is open.
    /// </summary>
    private int skinShowID;
    private int skinNum;

    /// <summary>
    /// Cards in grid order. Each card's name is the id of the skin it currently shows. The sort
    /// methods relabel the cards by index rather than moving them.
    /// </summary>
    private List<GameObject> skins = new List<GameObject>();
    /// <summary>
    /// Ids of owned skins, without zero entries. Purchases append to it, so it can hold duplicates;
    /// the loops that read it only repeat the same activations.
    /// </summary>
    private List<int> haveSkinID = new List<int>();

    private GameObject PopWinSkin;

    private GameObject prop3D;
    private GameObject black;
    private GameObject popShare;
    private GameObject skinShowPanel;
    private GameObject showProp3D;
    private GameObject bg;
    private GameObject buy;
    private GameObject set;
    private GameObject use;
    private GameObject ticketBuy;
    private GameObject coinBuy;
    private UILabel title;
    private UILabel describe;
    private UILabel price;

    /// <summary>
    /// Skin currently previewed. BuyModel, OnChangeModelSuccess and SetSkinAfterBuy all act on this
    /// id.
    /// </summary>
    private int skinBuyID;
    private int usedSkinID;

    private UILabel skinName;
    private UILabel ticketNum;

    // Sort
    private GameObject defultSort;
    private GameObject priceSort;

    /// <summary>
    /// Records which list the card titles follow, so ChangeName relabels each card from the same
    /// list it was filled from.
    /// </summary>
    bool IsSortByPrice;

	void Awake()
	{
        // The template is found and hidden before Start runs Init, which clones it.
        skinCard = transform.Find("scroll/UISkin").gameObject;
        skinCard.SetActive(false);

        // Total skin count for the counter label, taken from the number of keys in GL.skinDic.
        skinNum = GL.skinDic.Keys.Count;

		grid = transform.Find ("scroll/Grid");

		skinNumText = transform.Find ("num/num").GetComponent<UILabel> ();
        // The owned counter is written only here in this class, so purchases made while the screen
        // is open do not update it.
        skinNumText.text = (User.Local.UserCharacter.characterList.Count - 1) + "/" + skinNum;

        usedSkinID = User.Local.UserCharacter.usingCharacterId;

        skinShowPanel = transform.parent.Find("SkinShowPanel").gameObject;
        bg = transform.parent.Find("SkinShowPanel/black").gameObject;
        buy = transform.parent.Find("SkinShowPanel/button/buy").gameObject;
        set = transform.parent.Find("SkinShowPanel/button/set").gameObject;
        ticketBuy = transform.parent.Find("SkinShowPanel/button/ticketBuy").gameObject;
        coinBuy = transform.parent.Find("SkinShowPanel/button/coinBuy").gameObject;
        showProp3D = transform.parent.Find("SkinShowPanel/prop3D").gameObject;
        use = transform.parent.Find("SkinShowPanel/using").gameObject;
        title = transform.parent.Find("SkinShowPanel/title").GetComponent<UILabel>();
        describe = transform.parent.Find("SkinShowPanel/describe").GetComponent<UILabel>();
        price = transform.parent.Find("SkinShowPanel/button/buy/price").GetComponent<UILabel>();

        // Label for the skin coupon balance, refreshed by ShowTickets.
        ticketNum = transform.Find("codeNum").GetComponent<UILabel>();

        // Sort
        defultSort = transform.Find("default").gameObject;
        priceSort = transform.Find("price").gameObject;
        // Sort buttons relabel the existing cards in place; no cards are created or destroyed.
        UIEventListener.Get(defultSort).onClick = SkinCardSortBydefault;
        UIEventListener.Get(priceSort).onClick = SkinCardSortByPrice;

        // All three purchase buttons share one handler. BuyModel tells them apart by GameObject
        // name, so these node names must stay "buy", "ticketBuy" and "coinBuy".
        UIEventListener.Get(buy).onClick = BuyModel;
        UIEventListener.Get(ticketBuy).onClick = BuyModel;
        UIEventListener.Get(coinBuy).onClick = BuyModel;
        UIEventListener.Get(set).onClick = SetSkin;
        // Clicking the dark backdrop of the preview closes it.
        UIEventListener.Get(bg).onClick = CloseSkinShowPanel;

        // Zero entries in characterList are skipped, so haveSkinID holds only non-zero ids.
        for (int i = 0; i < User.Local.UserCharacter.characterList.Count; i++)
        {
            if (User.Local.UserCharacter.characterList[i] != 0)
            {
                haveSkinID.Add(User.Local.UserCharacter.characterList[i]);
            }
        }
        // The main panel model shows the equipped skin as soon as the shop opens.
        ShowMainModel(usedSkinID);

        // Fills the coupon label once now. The Changed subscription below keeps it current
        // afterwards.
        ShowTickets();
        // Each subscription here has a matching removal in OnDestroy. Without it, a destroyed
        // panel would keep receiving user events.
        User.Local.Changed += ShowTickets;
        User.Local.ActionUpdateChangeCharacter += OnChangeModelSuccess;

        User.Local.ModelChanged += ShowButton;

        // Change Name
        User.Local.ChangeLanguage += ChangeName;
	}

    /// <summary>
    /// Cards are built in Start so that haveSkinID and the cached nodes from Awake already exist.
    /// </summary>
    void Start()
    {
        // GL.skins order becomes the grid order. SkinCardSortBydefault and ChangeName assume the
        // card at index i shows GL.skins[i].
        Init(GL.skins);
    }

    void OnDestroy()
    {
        User.Local.ActionUpdateChangeCharacter -= OnChangeModelSuccess;
        User.Local.ModelChanged -= ShowButton;
        User.Local.Changed -= ShowTickets;

        // Change Name
        User.Local.ChangeLanguage -= ChangeName;
    }

    //按照小票从小到大排序
    private void SkinCardSortByPrice(GameObject go)
    {
        // Sorts the shared GL.PriceSkins list in place with SortSkinCfg. Card i is then rewritten
        // to show the skin at index i, which requires that list to hold at least as many rows as
        // there are cards.
        GL.PriceSkins.Sort(SortSkinCfg);

        IsSortByPrice = true;

        for (int i = 0; i < skins.Count; i++)
        {
            if (GL.Language == 1)
            {
                skins[i].transform.Find("title").GetComponent<UILabel>().text = GL.PriceSkins[i].name;
            }
            else
            {
                skins[i].transform.Find("title").GetComponent<UILabel>().text = GL.PriceSkins[i].englishName;
            }

            // Hides every model under the card, so only the one picked next is visible.
            for (int j = 0; j < skins[i].transform.Find("prop3D").childCount; j++)
            {
                skins[i].transform.Find("prop3D").GetChild(j).gameObject.SetActive(false);
            }

            if (skins[i].transform.Find("prop3D/" + GL.PriceSkins[i].prefabName) != null)
            {
                skins[i].transform.Find("prop3D/" + GL.PriceSkins[i].prefabName).gameObject.SetActive(true);
            }
            else
            {
                // Falls back to the "boy" model when the card has no child named after the prefab.
                skins[i].transform.Find("prop3D/boy").gameObject.SetActive(true);
            }
            

            // Renaming the card rebinds it to the new skin id. The owned and equipped checks below
            // compare against this name.
            skins[i].transform.name = GL.PriceSkins[i].id.ToString();

            // Resets the card to the not-owned look before the rules below apply. Each later rule
            // overrides the earlier ones: a "-1" price, then owned, then equipped.
            skins[i].transform.Find("bottom").gameObject.SetActive(false);
            skins[i].transform.Find("button").gameObject.SetActive(true);
            skins[i].transform.Find("kuang/unuse").gameObject.SetActive(true);
            skins[i].transform.Find("kuang/using").gameObject.SetActive(false);
           
            skins[i].transform.Find("button/dontHave").gameObject.SetActive(true);
            skins[i].transform.Find("button/have").gameObject.SetActive(false);
            skins[i].transform.Find("Label").gameObject.SetActive(false);

            // A cost of exactly ";" is skipped. Otherwise the cost is "type_amount", possibly
            // followed by ";" and a second pair, and an amount of "-1" after the first "_" shows
            // the "Label" node instead of the buy button.
            if (!GL.PriceSkins[i].gold.Equals(";"))
            {
                var gold = GL.PriceSkins[i].gold.Split('_');
                if (gold[1].Equals("-1"))
                {
                    skins[i].transform.Find("button/dontHave").gameObject.SetActive(false);
                    skins[i].transform.Find("Label").gameObject.SetActive(true);
                }
            }
            
            for (int h = 0; h < haveSkinID.Count; h++)
            {
                if (skins[i].name.Equals(haveSkinID[h].ToString()))
                {
                    skins[i].transform.Find("button/dontHave").gameObject.SetActive(false);
                    skins[i].transform.Find("button/have").gameObject.SetActive(true);
                    // Owned cards get an equip button. Their card and buy-button click handlers
                    // remain SkinShow from Init.
                    UIEventListener.Get(skins[i].transform.Find("button/have").gameObject).onClick = SetSkin;
                    skins[i].transform.Find("Label").gameObject.SetActive(false);
                }
            }

            // The equipped skin hides all buttons and shows the "bottom" and "using" frame nodes,
            // overriding the owned state set above.
            if (skins[i].name.Equals(User.Local.UserCharacter.usingCharacterId.ToString()))
            {
                skins[i].transform.Find("button").gameObject.SetActive(false);
                skins[i].transform.Find("bottom").gameObject.SetActive(true);
                skins[i].transform.Find("kuang/unuse").gameObject.SetActive(false);
                skins[i].transform.Find("kuang/using").gameObject.SetActive(true);
                skins[i].transform.Find("Label").gameObject.SetActive(false);
            }
        }
    }

    //返回到默认排序
    private void SkinCardSortBydefault(GameObject go)
    {
        // Same relabelling as the price sort, but driven by GL.skins, which restores the order the
        // cards were created in.
        IsSortByPrice = false;
        for (int i = 0; i < skins.Count; i++)
        {
            if (GL.Language == 1)
            {
                skins[i].transform.Find("title").GetComponent<UILabel>().text = GL.skins[i].name;
            }
            else
            {
                skins[i].transform.Find("title").GetComponent<UILabel>().text = GL.skins[i].englishName;
            }

            for (int j = 0; j < skins[i].transform.Find("prop3D").childCount; j++)
            {
                skins[i].transform.Find("prop3D").GetChild(j).gameObject.SetActive(false);
            }

            // Picks the card model named by the prefab, falling back to "boy" when the card has no
            // such child.
            if (skins[i].transform.Find("prop3D/" + GL.skins[i].prefabName) != null)
            {
                skins[i].transform.Find("prop3D/" + GL.skins[i].prefabName).gameObject.SetActive(true);
            }
            else
            {
                skins[i].transform.Find("prop3D/boy").gameObject.SetActive(true);
            }
            

            // Restores the card name to the skin id of the default order, so later lookups by name
            // resolve correctly.
            skins[i].transform.name = GL.skins[i].id.ToString();

            skins[i].transform.Find("bottom").gameObject.SetActive(false);
            skins[i].transform.Find("button").gameObject.SetActive(true);
            skins[i].transform.Find("kuang/unuse").gameObject.SetActive(true);
            skins[i].transform.Find("kuang/using").gameObject.SetActive(false);
           
            skins[i].transform.Find("button/dontHave").gameObject.SetActive(true);
            skins[i].transform.Find("button/have").gameObject.SetActive(false);
            skins[i].transform.Find("Label").gameObject.SetActive(false);

            // Applies the same rule as the price sort: a "-1" amount in the first pair hides the
            // buy button and shows "Label", unless a later owned or equipped check overrides it.
            if (!GL.skins[i].gold.Equals(";"))
            {
                var gold = GL.skins[i].gold.Split('_');
                if (gold[1].Equals("-1"))
                {
                    skins[i].transform.Find("button/dontHave").gameObject.SetActive(false);
                    skins[i].transform.Find("Label").gameObject.SetActive(true);
                }
            }
            
            for (int h = 0; h < haveSkinID.Count; h++)
            {
                if (skins[i].name.Equals(haveSkinID[h].ToString()))
                {
                    skins[i].transform.Find("button/dontHave").gameObject.SetActive(false);
                    skins[i].transform.Find("button/have").gameObject.SetActive(true);
                    UIEventListener.Get(skins[i].transform.Find("button/have").gameObject).onClick = SetSkin;
                    skins[i].transform.Find("Label").gameObject.SetActive(false);
                }
            }

            if (skins[i].name.Equals(User.Local.UserCharacter.usingCharacterId.ToString()))
            {
                skins[i].transform.Find("button").gameObject.SetActive(false);
                skins[i].transform.Find("bottom").gameObject.SetActive(true);
                skins[i].transform.Find("kuang/unuse").gameObject.SetActive(false);
                skins[i].transform.Find("kuang/using").gameObject.SetActive(true);
                skins[i].transform.Find("Label").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clones one card per row of skinList and applies the same state rules as the sort methods.
    /// Both the card and its buy button open the preview through SkinShow.
    /// </summary>
    private void Init(List<SkinCfgRowData> skinList)
    {
        for (int i = 0; i < skinList.Count; i++)
        {
            var skinCardClone = GameObject.Instantiate(skinCard) as GameObject;
            if (GL.Language == 1)
            {
                skinCardClone.transform.Find("title").GetComponent<UILabel>().text = skinList[i].name;
            }
            else
            {
                skinCardClone.transform.Find("title").GetComponent<UILabel>().text = skinList[i].englishName;
            }

            // Shows the model named by the prefab, or the "boy" fallback. A fresh clone starts
            // with whichever models the template has active.
            if (skinCardClone.transform.Find("prop3D/" + skinList[i].prefabName) != null)
            {
                skinCardClone.transform.Find("prop3D/" + skinList[i].prefabName).gameObject.SetActive(true);
            }
            else
            {
                skinCardClone.transform.Find("prop3D/boy").gameObject.SetActive(true);
            }
            

            // The id is stored as the card name. Every later lookup parses or compares this name.
            skinCardClone.transform.name = skinList[i].id.ToString();
            // The card is parented under the grid first, so the local position and scale reset
            // below apply inside the grid.
            skinCardClone.transform.SetParent(grid);
            skinCardClone.SetActive(true);

            skinCardClone.transform.Find("kuang/unuse").gameObject.SetActive(true);
            skinCardClone.transform.Find("kuang/using").gameObject.SetActive(false);
           
            skinCardClone.transform.Find("button/dontHave").gameObject.SetActive(true);
            skinCardClone.transform.Find("button/have").gameObject.SetActive(false);

            UIEventListener.Get(skinCardClone.transform.Find("button/dontHave").gameObject).onClick = SkinShow;
            // Clicking the card body opens the preview too. SkinShow tells a card click from a
            // button click by checking for a UIButton component.
            UIEventListener.Get(skinCardClone).onClick = SkinShow;

            if (!skinList[i].gold.Equals(";"))
            {
                var gold = skinList[i].gold.Split('_');
                if (gold[1].Equals("-1"))
                {
                    skinCardClone.transform.Find("button/dontHave").gameObject.SetActive(false);
                    skinCardClone.transform.Find("Label").gameObject.SetActive(true);
                }
            }
            
            for (int j = 0; j < haveSkinID.Count; j++)
            {
                if (skinList[i].id == haveSkinID[j])
                {
                    skinCardClone.transform.Find("Label").gameObject.SetActive(false);
                    skinCardClone.transform.Find("button/dontHave").gameObject.SetActive(false);
                    skinCardClone.transform.Find("button/have").gameObject.SetActive(true);
                    // Owned skins get the equip handler on their "have" button. SetSkin walks two
                    // parents up from that button to reach the card and read its id.
                    UIEventListener.Get(skinCardClone.transform.Find("button/have").gameObject).onClick = SetSkin;
                }
            }

            // Checked last, so the equipped state overrides both the "-1" label and the owned
            // button.
            if (skinList[i].id == User.Local.UserCharacter.usingCharacterId)
            {
                skinCardClone.transform.Find("button").gameObject.SetActive(false);
                skinCardClone.transform.Find("bottom").gameObject.SetActive(true);
                skinCardClone.transform.Find("kuang/unuse").gameObject.SetActive(false);
                skinCardClone.transform.Find("kuang/using").gameObject.SetActive(true);
                skinCardClone.transform.Find("Label").gameObject.SetActive(false);
            }

            skinCardClone.transform.localPosition = Vector3.zero;
            skinCardClone.transform.localScale = Vector3.one;
            // Repositions the grid and resets the scroll view after each clone, so the layout
            // stays correct as cards are added.
            grid.GetComponent<UIGrid>().Reposition();
            grid.parent.GetComponent<UIScrollView>().ResetPosition();

            skins.Add(skinCardClone);
        }
    }

    /// <summary>
    /// Handler for the ModelChanged event. It rebuilds every card's button state from the config
    /// row named by the card and from the live characterList, instead of from haveSkinID.
    /// </summary>
    public void ShowButton()
    {
        for (int i = 0; i < skins.Count; i++)
        {
            skins[i].transform.Find("bottom").gameObject.SetActive(false);
            skins[i].transform.Find("button").gameObject.SetActive(true);
            skins[i].transform.Find("kuang/unuse").gameObject.SetActive(true);
            skins[i].transform.Find("kuang/using").gameObject.SetActive(false);
            skins[i].transform.Find("button/dontHave").gameObject.SetActive(true);
            skins[i].transform.Find("button/have").gameObject.SetActive(false);

            // Looks up the config row by parsing the card name. A card name that is not a valid id
            // would throw here.
            if (!GameSettings.TORVATRASkinCfg.GetData(int.Parse((skins[i].name))).gold.Equals(";"))
            {
                var gold = GameSettings.TORVATRASkinCfg.GetData(int.Parse((skins[i].name))).gold.Split('_');
                if (gold[1].Equals("-1"))
                {
                    skins[i].transform.Find("button/dontHave").gameObject.SetActive(false);
                    skins[i].transform.Find("Label").gameObject.SetActive(true);
                }
            }
            


            // Reassigns the preview handlers, so cards relabelled by the sort methods open the
            // preview for their current skin.
            UIEventListener.Get(skins[i].transform.Find("button/dontHave").gameObject).onClick = SkinShow;
            UIEventListener.Get(skins[i]).onClick = SkinShow;

            // Compares against every characterList entry, including zeros. A zero entry matches
            // only a card whose name is "0".
            for (int j = 0; j < User.Local.UserCharacter.characterList.Count; j++)
            {
                if (skins[i].name.Equals(User.Local.UserCharacter.characterList[j].ToString()))
                {
                    skins[i].transform.Find("Label").gameObject.SetActive(false);
                    skins[i].transform.Find("button/dontHave").gameObject.SetActive(false);
                    skins[i].transform.Find("button/have").gameObject.SetActive(true);
                    UIEventListener.Get(skins[i].transform.Find("button/have").gameObject).onClick = SetSkin;
                }
            }

            if (skins[i].name.Equals(User.Local.UserCharacter.usingCharacterId.ToString()))
            {
                skins[i].transform.Find("Label").gameObject.SetActive(false);
                skins[i].transform.Find("button").gameObject.SetActive(false);
                skins[i].transform.Find("bottom").gameObject.SetActive(true);
                skins[i].transform.Find("kuang/unuse").gameObject.SetActive(false);
                skins[i].transform.Find("kuang/using").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Linear search by card name. Returns null when no card shows the given id.
    /// </summary>
    private GameObject GetSkinById(int id)
    {
        for (int i = 0; i < skins.Count; i++)
        {
            if (skins[i].name.Equals(id.ToString()))
            {
                return skins[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Equips a skin from either the preview panel or a card's "have" button, then hides the
    /// preview and applies the model both locally and through User.Local.ChangeModel.
    /// </summary>
    public void SetSkin(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1);
        }
 
        // While the preview is open, the id comes from skinShowID, which is assigned only when a
        // card itself was clicked. Otherwise go is a card's "button/have" node, and its
        // grandparent is the card.
        if (skinShowPanel.activeSelf)
        {
            usedSkinID = int.Parse(GetSkinById(skinShowID).transform.name);
        }
        else
        {
            usedSkinID = int.Parse(go.transform.parent.parent.name);
        }
        
        // Unity's object truth test, so a destroyed panel is not touched.
        if (skinShowPanel)
        {
            skinShowPanel.SetActive(false);
        }
        ShowMainModel(usedSkinID);
        User.Local.ChangeModel(usedSkinID);
    }

    // show skinShowPanel
    public void SkinShow(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1);
        }

        GameObject skin;
        // A UIButton means go is the card's buy button, two levels below the card. Otherwise go is
        // the card itself, and only this path updates skinShowID.
        if (go.GetComponent<UIButton>() != null)
        {
            skin = go.transform.parent.parent.gameObject;
        }
        else
        {
            skin = go;
            skinShowID = int.Parse(skin.transform.name);
        }

        skinShowPanel.SetActive(true);

        skinBuyID = int.Parse(skin.name);
        string skinBuyGold = GameSettings.TORVATRASkinCfg.GetData(skinBuyID).gold;


        //检测是否含有铜钱和小票
        if (skinBuyGold.Contains(";"))
        {
            buy.SetActive(false);
            ticketBuy.SetActive(true);
            coinBuy.SetActive(true);
            string[] str = GameSettings.TORVATRASkinCfg.GetData(skinBuyID).gold.Split(';');
            coinBuy.transform.Find("price").GetComponent<UILabel>().text = str[0].Split('_')[1];
            ticketBuy.transform.Find("price").GetComponent<UILabel>().text = str[1].Split('_')[1];
        }
        else
        {
            buy.SetActive(true);
            string[] str = GameSettings.TORVATRASkinCfg.GetData(skinBuyID).gold.Split('_');
            // With a single pair, the type code selects the icon: "15001" shows the "icon" node,
            // and any other code shows "ticket".
            if (str[0].Equals("15001"))
            {
                buy.transform.Find("icon").gameObject.SetActive(true);
                buy.transform.Find("ticket").gameObject.SetActive(false);
            }
            else
            {
                buy.transform.Find("icon").gameObject.SetActive(false);
                buy.transform.Find("ticket").gameObject.SetActive(true);
            }
            price.text = str[1];

            ticketBuy.SetActive(false);
            coinBuy.SetActive(false);

            // "special" is cleared first, so it stays visible only when the amount below is "-1".
            skinShowPanel.transform.Find("special").gameObject.SetActive(false);
            //检测是否为特殊皮肤
            if (str[1].Equals("-1"))
            {
                buy.SetActive(false);
                set.SetActive(false);
                ticketBuy.SetActive(false);
                coinBuy.SetActive(false);
                skinShowPanel.transform.Find("special").gameObject.SetActive(true);
            }
            
        }
        
        // Resets equip and in-use controls. The owned and equipped checks below may turn them back
        // on.
        use.SetActive(false);
        set.SetActive(false);

        // Owned skins swap the purchase buttons for the equip button.
        for (int i = 0; i < haveSkinID.Count; i++)
        {
            if (skinBuyID == haveSkinID[i])
            {
                buy.SetActive(false);
                set.SetActive(true);
                ticketBuy.SetActive(false);
                coinBuy.SetActive(false);
                skinShowPanel.transform.Find("special").gameObject.SetActive(false);
            }
        }

        // The equipped skin shows only the in-use marker, overriding the owned state above.
        if (int.Parse(skin.name) == User.Local.UserCharacter.usingCharacterId)
        {
            buy.SetActive(false);
            set.SetActive(false);
            ticketBuy.SetActive(false);
            coinBuy.SetActive(false);
            use.SetActive(true);
            skinShowPanel.transform.Find("special").gameObject.SetActive(false);
        }

        if (GL.Language == 1)
        {
            title.text = "" + GameSettings.TORVATRASkinCfg.GetData(int.Parse(skin.name)).name;
            describe.text = "" + GameSettings.TORVATRASkinCfg.GetData(skinBuyID).text;
        }
        else
        {
            title.text = "" + GameSettings.TORVATRASkinCfg.GetData(int.Parse(skin.name)).englishName;
            describe.text = "" + GameSettings.TORVATRASkinCfg.GetData(skinBuyID).englishText;
        }
        
        // The preview model uses the same hide-all-then-show-one step as the cards, with the "boy"
        // fallback.
        for (int i = 0; i < showProp3D.transform.childCount; i++)
        {
            showProp3D.transform.GetChild(i).gameObject.SetActive(false);
        }
        if (showProp3D.transform.Find(GameSettings.TORVATRASkinCfg.GetData(skinBuyID).prefabName) != null)
        {
            showProp3D.transform.Find(GameSettings.TORVATRASkinCfg.GetData(skinBuyID).prefabName).gameObject.SetActive(true);
        }
        else
        {
            showProp3D.transform.Find("boy").gameObject.SetActive(true);
        }   
    }
    
    
    /// <summary>
    /// Checks the balance for the clicked purchase button against the amount in the previewed
    /// skin's cost string. If the balance is short, it shows a localized toast and returns before
    /// any request is sent.
    /// </summary>
    public void BuyModel(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1);
        }

        // The coupon button reads the second pair of a two-pair cost and compares the amount with
        // SkinCoupon.
        if (go.name.Equals("ticketBuy"))
        {
            string[] ticketBuyGold = GameSettings.TORVATRASkinCfg.GetData(skinBuyID).gold.Split(';');
            if (User.Local.PbCurrency.SkinCoupon < int.Parse(ticketBuyGold[1].Split('_')[1]))
            {
                if (GL.Language == 1)
                {
                    Helper.ToastShow("您的皮肤券不足，无法购买！皮肤券可通过排行榜获得。", true);
                }
                else
                {
                    Helper.ToastShow("Your Skin Scroll is not enough, can not buy！Skin Scroll can be get in Ranking List.", true);
                }
                return;
            }
            // The request carries the skin id and the type code matching the currency just
            // checked. The result arrives later through OnChangeModelSuccess.
            User.Local.SendModelID(skinBuyID, 15002);
        }

        // The coin button reads the first pair and compares the amount with the gold balance.
        if (go.name.Equals("coinBuy"))
        {
            string[] coinBuyGold = GameSettings.TORVATRASkinCfg.GetData(skinBuyID).gold.Split(';');
            if (User.Local.PbCurrency.gold < int.Parse(coinBuyGold[0].Split('_')[1]))
            {
                if (GL.Language == 1)
                {
                    Helper.ToastShow("您的金币不足，无法购买！", true);
                }
                else
                {
                    Helper.ToastShow("Your coins is not enough, can not buy！", true);
                }
                return;
            }
            User.Local.SendModelID(skinBuyID, 15001);
        }

        // The single-currency button uses the type code of its only pair to pick which balance to
        // check and which code to send.
        if (go.name.Equals("buy"))
        {
            string[] buyString = GameSettings.TORVATRASkinCfg.GetData(skinBuyID).gold.Split('_');
            if (buyString[0].Equals("15001"))
            {
                if (User.Local.PbCurrency.gold < int.Parse(buyString[1]))
                {
                    if (GL.Language == 1)
                    {
                        Helper.ToastShow("您的金币不足，无法购买！", true);
                    }
                    else
                    {
                        Helper.ToastShow("Your coins is not enough, can not buy！", true);
                    }
                    return;
                }
                User.Local.SendModelID(skinBuyID, 15001);
            }
            if (buyString[0].Equals("15002"))
            {
                if (User.Local.PbCurrency.SkinCoupon < int.Parse(buyString[1]))
                {
                    if (GL.Language == 1)
                    {
                        Helper.ToastShow("您的皮肤券不足，无法购买！皮肤券可通过排行榜获得。", true);
                    }
                    else
                    {
                        Helper.ToastShow("Your Skin Scroll is not enough, can not buy！Skin Scroll can be get in Ranking List.", true);
                    }
                    return;
                }
                User.Local.SendModelID(skinBuyID, 15002);
            }
        }

        // Reached only when no balance check returned early.
        if (GL.isUseTD)
        {
            TDGAItem.OnPurchase("皮肤1售卖数量", 1, 100);
        }
    }

    // Buy Skin Success
    public void OnChangeModelSuccess()
    {
        skinShowPanel.SetActive(false);

        UIMgr.GetInstance().PopWinPanel.SetActive(true);

        UIMgr.GetInstance().uiPopWin.Init(GL.skinID, 1);

        User.Local.ChangeModel(GL.skinID);

        // Updates ownership locally, so the next preview or sort shows the equip button without a
        // reload.
        haveSkinID.Add(skinBuyID);

        if (GL.isUseTD)
        {
            TDGAItem.OnPurchase(GameSettings.TORVATRASkinCfg.GetData(GL.skinID).name + "售卖数量：", 1, 100);
            Dictionary<String, object> tdDic = new Dictionary<string, object>();
            tdDic.Add(GameSettings.TORVATRASkinCfg.GetData(GL.skinID).name + "消费", 1);
            TalkingDataGA.OnEvent("皮肤", tdDic);
        }
    }

    /// <summary>
    /// Shows and equips skinBuyID; the id argument is not read.
    /// </summary>
    public void SetSkinAfterBuy(int id)
    {
        ShowMainModel(skinBuyID);
        User.Local.ChangeModel(skinBuyID);
    }

    #region main Model
    /// <summary>
    /// Switches the main panel character to the prefab for the given id. If no child has that name,
    /// all models stay hidden, because unlike the cards there is no "boy" fallback.
    /// </summary>
    public void ShowMainModel(int id)
    {
        GameObject character = transform.parent.parent.Find("MainPanel/changeShape/character3D").gameObject;
        for (int i = 0; i < character.transform.childCount; i++)
        {
            character.transform.GetChild(i).gameObject.SetActive(false);
        }
        if (character.transform.Find(GameSettings.TORVATRASkinCfg.GetData(id).prefabName) != null)
        {
            character.transform.Find(GameSettings.TORVATRASkinCfg.GetData(id).prefabName).gameObject.SetActive(true);
        }
    }
    #endregion


    #region sortSkinCfg
    /// <summary>
    /// 小到大排序
    /// </summary>
    public int SortSkinCfg(SkinCfgRowData a1, SkinCfgRowData a2)
    {
        // The cost string is "type_amount" (a coin and coupon cost is sorted by its first part), so
        // a1Str[0] is the currency type and a1Str[1] the amount. Types are compared first, which
        // groups every skin of one currency before any skin of the other. Only after that does the
        // amount decide the order.
        string[] a1Str = a1.gold.Split(';')[0].Split('_');
        string[] a2Str = a2.gold.Split(';')[0].Split('_');

        // Compares the type codes as strings, so every skin with one type code sorts before every
        // skin with another.
        if (a1Str[0].CompareTo(a2Str[0]) != 0)
        {
            return a1Str[0].CompareTo(a2Str[0]);
        }
        else if (a1Str[1].CompareTo(a2Str[1]) != 0)
        {

            // Amounts are compared as integers, because a string comparison would put "100" before
            // "20". For example, 20 and 100 give -1, so the 20 skin comes first.
            if (int.Parse(a1Str[1]) < int.Parse(a2Str[1]))
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        // Identical type and amount strings fall back to the id, which keeps the order stable
        // between sorts.
        return a1.id.CompareTo(a2.id);
    }
    #endregion

    #region close skinShowPanel
    /// <summary>
    /// Only hides the preview. skinBuyID and skinShowID keep their values until the next SkinShow.
    /// </summary>
    public void CloseSkinShowPanel(GameObject go)
    {
        skinShowPanel.SetActive(false);
    }
    #endregion


    #region ChangeName
    /// <summary>
    /// Runs on ChangeLanguage. It rewrites only the titles, taking card i's name from the list the
    /// current sort used, so each title stays matched to the model on that card.
    /// </summary>
    public void ChangeName()
    {
        for (int i = 0; i < skins.Count; i++)
        {
            if (GL.Language == 1)
            {
                if (IsSortByPrice)
                {
                    skins[i].transform.Find("title").GetComponent<UILabel>().text = GL.PriceSkins[i].name;
                }
                else
                {
                    skins[i].transform.Find("title").GetComponent<UILabel>().text = GL.skins[i].name;
                }
            }
            else
            {
                if (IsSortByPrice)
                {
                    skins[i].transform.Find("title").GetComponent<UILabel>().text = GL.PriceSkins[i].englishName;
                }
                else
                {
                    skins[i].transform.Find("title").GetComponent<UILabel>().text = GL.skins[i].englishName;
                }
            }
        }
    }
    #endregion

    #region show tickets event
    /// <summary>
    /// Runs on User.Local.Changed and in Awake. The label is left unchanged while PbCurrency is
    /// null.
    /// </summary>
    public void ShowTickets()
    {
        if (User.Local.PbCurrency != null)
        {
            ticketNum.text = "" + User.Local.PbCurrency.SkinCoupon;
        }
    }

    #endregion
}
