/*
 * Builds a shop panel of title and barrage cards and keeps it up to date, along with two buttons
 * for changing the player's name and name colour. Awake looks up the scene objects, clones one
 * title card for each GL.titleDic entry that has a matching prefab child, and wires up the barrage
 * cards already placed under the grid. Handlers on User.Local events redraw the cards when titles,
 * language or name colour change. Each card is named after its id, and the click handlers read
 * that name from the clicked button's grandparent to know which id to send. Update counts down
 * owned title cards and refreshes the two prices every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIShopTitle : MonoBehaviour
{
    /// <summary>
    /// Template card, hidden in Awake, that InitCard clones once for each title it shows.
    /// </summary>
    private GameObject titleCard;
    /// <summary>
    /// Grid that receives the cloned title cards and already holds the barrage cards that InitCard
    /// finds by name.
    /// </summary>
    private Transform cardParent;
    private GameObject button;
    /// <summary>
    /// Every cloned title card, in creation order; titleCardIndex holds, at the same position, the
    /// GL.titleDic index the card was cloned from.
    /// </summary>
    private List<GameObject> titleCards = new List<GameObject>();
    /// <summary>
    /// Owned title cards that TimeLeft ticks; FreshTitleCard clears and rebuilds it from
    /// GL.userTitles.
    /// </summary>
    private List<GameObject> hadTitleCards = new List<GameObject>();
    /// <summary>
    /// Seconds left per owned card, seeded from GL.userTitles and lowered by one on each TimeLeft
    /// tick.
    /// </summary>
    private Dictionary<GameObject, int> cardTimeLeft = new Dictionary<GameObject, int>();
    private List<int> titleCardIndex = new List<int>();
    /// <summary>
    /// Cleared at the start of the barrage pass in InitCard, so a repeat call rebuilds it rather
    /// than appending after old entries.
    /// </summary>
    private List<GameObject> BarrageCards = new List<GameObject>(); 
    private GameObject changeName;
    private GameObject changeColor;
    private UILabel namePrice;
    private UILabel colorPrice;
    private UILabel name;
    /// <summary>
    /// Name popup, opened as the callback of a colour change and closed by tapping its black
    /// background.
    /// </summary>
    private GameObject PopWinName;
    private GameObject black;

    private int usedID;

    /// <summary>
    /// Seconds built up since the last countdown tick.
    /// </summary>
    private float time;
    private TimeSpan ts;
    void Awake()
    {
        // Transform.Find returns null for a missing path, so a wrong path here throws at
        // .gameObject or GetComponent; the popup parts are looked up under the parent rather than
        // under this object.
        titleCard = transform.Find("scroll/UITitle").gameObject;
        cardParent = transform.Find("scroll/Grid");
        changeName = transform.Find("scroll/Grid/union0/select").gameObject;
        changeColor = transform.Find("scroll/Grid/union1/select").gameObject;
        namePrice = transform.Find("scroll/Grid/union0/select/price").GetComponent<UILabel>();
        colorPrice = transform.Find("scroll/Grid/union1/select/price").GetComponent<UILabel>();
        black = transform.parent.Find("PopWinName/black").gameObject;
        PopWinName = transform.parent.Find("PopWinName").gameObject;
        name = transform.parent.Find("PopWinName/kuang/name").GetComponent<UILabel>();
        // onClick passes a GameObject, so this binds the ChangeName(GameObject) overload; the
        // parameterless ChangeName is the language handler subscribed in Start.
        UIEventListener.Get(changeName).onClick = ChangeName;
        UIEventListener.Get(changeColor).onClick = ChangeColor;
        UIEventListener.Get(black).onClick = ClosePopWin;
        // ColorChanged is subscribed here and removed in OnDestroy, like ChangeTitle
        // and ChangeLanguage.
        User.Local.ColorChanged += ShowColor;

        // Only the clones are shown; InitCard activates each one after setting it up.
        titleCard.SetActive(false);
        usedID = GL.userTitleId;
        // InitCard runs before Start subscribes to ChangeTitle and ChangeLanguage, so the first
        // layout uses the GL values present at Awake.
        InitCard();

    }
    private void Start()
    {
        User.Local.ChangeTitle += FreshTitleCard;
        User.Local.ChangeLanguage += ChangeName;
    }
    private void OnDestroy()
    {
        // Removes the handlers added in Awake and Start; otherwise User.Local's events would keep
        // invoking methods on this destroyed component.
        User.Local.ChangeTitle -= FreshTitleCard;
        User.Local.ChangeLanguage -= ChangeName;
        User.Local.ColorChanged -= ShowColor;
    }

    /// <summary>
    /// The countdown runs only while some title is owned, but ShowUI reads both prices from config
    /// on every frame.
    /// </summary>
    void Update()
    {
        if (hadTitleCards.Count > 0)
        {
            TimeLeft(hadTitleCards);
        }
        ShowUI();
    }
    /// <summary>
    /// Clones and labels the title cards, then sets owned and in-use states, then does the same for
    /// the barrage cards. It is called once from Awake; later changes go through FreshTitleCard.
    /// </summary>
    public void InitCard()
    {
        for (int i = 0; i < GL.titleDic.Count; i++)
        {
            // Entries with no matching propTitle child in the template get no card, so titleCards
            // can be shorter than GL.titleDic; titleCardIndex keeps the mapping.
            if (titleCard.transform.Find("propTitle/" + GL.titleDic[i].prefabName) != null)
            {
                GameObject card = Instantiate(titleCard);
                if (GL.Language == 1)
                {
                    card.transform.Find("title").GetComponent<UILabel>().text = GL.titleDic[i].name;
                }
                else
                {
                    card.transform.Find("title").GetComponent<UILabel>().text = GL.titleDic[i].englishName;
                }
                card.transform.parent = cardParent;
                if (GL.Language == 1)
                {
                    card.transform.Find("propTitle/" + GL.titleDic[i].prefabName).gameObject.SetActive(true);
                }
                else
                {
                    card.transform.Find("propTitle/" + GL.titleDic[i].englishPrefabName).gameObject.SetActive(true);
                }
                // Default state is "not owned": the button group shows dontHave, and the in-use
                // markers, bottom and time are hidden.
                card.transform.Find("button").gameObject.SetActive(true);
                card.transform.Find("top/unuse").gameObject.SetActive(true);
                card.transform.Find("top/use").gameObject.SetActive(false);
                card.transform.Find("button/dontHave").gameObject.SetActive(true);
                card.transform.Find("button/have").gameObject.SetActive(false);
                card.transform.Find("kuang/unuse").gameObject.SetActive(true);
                card.transform.Find("kuang/using").gameObject.SetActive(false);
                card.transform.Find("bottom").gameObject.SetActive(false);
                card.transform.Find("time").gameObject.SetActive(false);
                UIEventListener.Get(card.transform.Find("button/dontHave").gameObject).onClick = OnClickTips;
                for (int j = 0; j < GL.userTitles.Count; j++)
                {
                    // An owned title swaps dontHave for the have button and joins hadTitleCards so
                    // TimeLeft ticks it.
                    if (GL.titleDic[i].id == GL.userTitles[j].id)
                    {
                        // Each card keeps its own countdown in cardTimeLeft.
                        cardTimeLeft[card] = GL.userTitles[j].second;
                        card.transform.Find("button/dontHave").gameObject.SetActive(false);
                        card.transform.Find("button/have").gameObject.SetActive(true);
                        // Only titles whose GL.titleDic time is non-zero show the time block,
                        // although every owned card is ticked.
                        if (GL.titleDic[i].time != 0)
                        {
                            card.transform.Find("time").gameObject.SetActive(true);
                        }
                        UIEventListener.Get(card.transform.Find("button/have").gameObject).onClick = OnClickUseTitle;
                        hadTitleCards.Add(card);
                    }
                }
                // The in-use title hides the whole button group and shows the use markers and
                // bottom, overriding the owned state set above.
                if (GL.titleDic[i].id == GL.userTitleId)
                {
                    card.transform.Find("top/unuse").gameObject.SetActive(false);
                    card.transform.Find("top/use").gameObject.SetActive(true);
                    card.transform.Find("kuang/unuse").gameObject.SetActive(false);
                    card.transform.Find("kuang/using").gameObject.SetActive(true);
                    card.transform.Find("bottom").gameObject.SetActive(true);
                    card.transform.Find("button").gameObject.SetActive(false);
                }
                // The id becomes the card's name; OnClickTips, OnClickUseTitle and FreshTitleCard
                // all rely on it.
                card.transform.name = GL.titleDic[i].id.ToString();
                card.SetActive(true);
                // Assigning transform.parent keeps world scale, so the local scale is reset to one
                // under the grid.
                card.transform.localScale = Vector3.one;
                titleCards.Add(card);
                titleCardIndex.Add(i);
            }
        }
        BarrageCards.Clear();
        for (int i = 0; i < GameSettings.DMMBarrageCfg.datas.Count; i++)
        {
			// Barrage cards are not cloned here; they are found under cardParent by name, and
			// their ids count up from 170001 with no gaps. BarrageCards is indexed by id - 170001,
			// so a config entry without a matching child gets a null slot to keep the indices aligned.
			if (cardParent.FindChild((170001 + i).ToString()))
			{
				BarrageCards.Add(cardParent.FindChild((170001 + i).ToString()).gameObject);
				// Every barrage card found starts in the "not owned" state with the tips handler
				// on dontHave.
				GameObject dontHave = BarrageCards[i].transform.FindChild("button/dontHave").gameObject;
                dontHave.SetActive(true);
                UIEventListener.Get(dontHave).onClick = OnClickTips;
				GameObject have = BarrageCards[i].transform.FindChild("button/have").gameObject;
                have.SetActive(false);
                UIEventListener.Get(have).onClick = OnClickUseBarrage;
				BarrageCards [i].transform.FindChild ("time").gameObject.SetActive (false);
                // Language 1 uses name and 2 uses englishName; any other value leaves the label
                // text unchanged.
                if (GL.Language == 1)
                {
					BarrageCards[i].transform.FindChild("title").GetComponent<UILabel>().text = GameSettings.DMMBarrageCfg.GetData(170001 + i).name;
                }
                else if (GL.Language == 2)
                {
					BarrageCards[i].transform.FindChild("title").GetComponent<UILabel>().text = GameSettings.DMMBarrageCfg.GetData(170001 + i).englishName;
                }
            }
            else
            {
                BarrageCards.Add(null);
            }
        }
        // Ownership pass: each owned barrage hides dontHave; the one matching usingId also hides
        // have and shows the use markers, and the rest show have.
        for (int i = 0; i < User.Local.UserBarrage.barrages.Count; i++)
        {
			BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.FindChild ("button/dontHave").gameObject.SetActive (false);
            if (User.Local.UserBarrage.barrages[i].id == User.Local.UserBarrage.usingId)
            {
				// Unlike title cards, the button group itself stays active for the barrage in use;
				// only its have child is hidden.
				BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.FindChild ("button/have").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("kuang/unuse").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("kuang/using").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("top/unuse").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("top/use").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("bottom").gameObject.SetActive (true);
            }
            else
            {
				BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.FindChild ("button/have").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("kuang/unuse").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("kuang/using").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("top/unuse").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("top/use").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [i].id - 170001].transform.Find ("bottom").gameObject.SetActive (false);
            }
        }
    }
    /// <summary>
    /// Redraws ownership and in-use state on existing cards without cloning; it is called on
    /// ChangeTitle. Each title card is reset to "not owned", then owned and in-use states are
    /// applied again by comparing the card's name with id strings.
    /// </summary>
    public void FreshTitleCard()
    {
        // Cleared first so a title that is no longer owned stops being ticked; its old
        // cardTimeLeft entry stays but is never read.
        hadTitleCards.Clear();
        for (int i = 0; i < titleCards.Count; i++)
        {
            titleCards[i].transform.Find("top/unuse").gameObject.SetActive(true);
            titleCards[i].transform.Find("top/use").gameObject.SetActive(false);
            titleCards[i].transform.Find("button").gameObject.SetActive(true);
            titleCards[i].transform.Find("button/dontHave").gameObject.SetActive(true);
            titleCards[i].transform.Find("button/have").gameObject.SetActive(false);
            titleCards[i].transform.Find("kuang/unuse").gameObject.SetActive(true);
            titleCards[i].transform.Find("kuang/using").gameObject.SetActive(false);
            titleCards[i].transform.Find("time").gameObject.SetActive(false);
            titleCards[i].transform.Find("bottom").gameObject.SetActive(false);
            UIEventListener.Get(titleCards[i].transform.Find("button/dontHave").gameObject).onClick = OnClickTips;
            for (int j = 0; j < GL.userTitles.Count; j++)
            {
                if (titleCards[i].name.Equals(GL.userTitles[j].id.ToString()))
                {
                    // The countdown restarts from the server's second value, replacing any value
                    // TimeLeft had lowered.
                    cardTimeLeft[titleCards[i]] = GL.userTitles[j].second;
                    titleCards[i].transform.Find("button/dontHave").gameObject.SetActive(false);
                    titleCards[i].transform.Find("button/have").gameObject.SetActive(true);
                    // The time flag comes from the GL.titleDic entry the card was built from.
                    if (GL.titleDic[titleCardIndex[i]].time != 0)
                    {
                        titleCards[i].transform.Find("time").gameObject.SetActive(true);
                    }
                    hadTitleCards.Add(titleCards[i]);
                    UIEventListener.Get(titleCards[i].transform.Find("button/have").gameObject).onClick = OnClickUseTitle;
                }
            }
            if (titleCards[i].name.Equals(GL.userTitleId.ToString()))
            {
                titleCards[i].transform.Find("top/unuse").gameObject.SetActive(false);
                titleCards[i].transform.Find("top/use").gameObject.SetActive(true);
                titleCards[i].transform.Find("kuang/unuse").gameObject.SetActive(false);
                titleCards[i].transform.Find("kuang/using").gameObject.SetActive(true);
                titleCards[i].transform.Find("bottom").gameObject.SetActive(true);
                titleCards[i].transform.Find("button").gameObject.SetActive(false);
            }
        }
        // Same barrage ownership pass as in InitCard, re-applied on every title change.
        for (int j = 0; j < User.Local.UserBarrage.barrages.Count; j++)
        {
			BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.FindChild ("button/dontHave").gameObject.SetActive (false);
            if (User.Local.UserBarrage.barrages[j].id == User.Local.UserBarrage.usingId)
            {
				BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.FindChild ("button/have").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("kuang/unuse").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("kuang/using").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("top/unuse").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("top/use").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("bottom").gameObject.SetActive (true);
            }
            else
            {
				BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.FindChild ("button/have").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("kuang/unuse").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("kuang/using").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("top/unuse").gameObject.SetActive (true);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("top/use").gameObject.SetActive (false);
                BarrageCards [User.Local.UserBarrage.barrages [j].id - 170001].transform.Find ("bottom").gameObject.SetActive (false);
            }
        }
    }
    /// <summary>
    /// Language handler: relabels every title and barrage card for GL.Language without rebuilding
    /// ownership state.
    /// </summary>
    public void ChangeName()
    {
        for (int i = 0; i < titleCards.Count; i++)
        {
            if (GL.Language == 1)
            {
                // Card i is labelled from the GL.titleDic entry it was built from in InitCard.
                titleCards[i].transform.Find("title").GetComponent<UILabel>().text = GL.titleDic[titleCardIndex[i]].name;
            }
            else
            {
                titleCards[i].transform.Find("title").GetComponent<UILabel>().text = GL.titleDic[titleCardIndex[i]].englishName;
            }
            if (GL.Language == 1)
            {
                // Every propTitle child is hidden first; otherwise the prefab for the previous
                // language would stay visible next to the new one.
                int n = titleCards[i].transform.Find("propTitle").childCount;
                for (int j = 0; j < n; j++)
                {
                    titleCards[i].transform.Find("propTitle").GetChild(j).gameObject.SetActive(false);
                }
                titleCards[i].transform.Find("propTitle/" + GL.titleDic[titleCardIndex[i]].prefabName).gameObject.SetActive(true);
            }
            else
            {
                int n = titleCards[i].transform.Find("propTitle").childCount;
                for (int j = 0; j < n; j++)
                {
                    titleCards[i].transform.Find("propTitle").GetChild(j).gameObject.SetActive(false);
                }
                titleCards[i].transform.Find("propTitle/" + GL.titleDic[titleCardIndex[i]].englishPrefabName).gameObject.SetActive(true);
            }
        }
        // Loops over the config count because BarrageCards was built with one slot per config
        // entry; null slots have no card to relabel.
        for (int i = 0; i < GameSettings.DMMBarrageCfg.datas.Count; i++)
        {
            if (BarrageCards[i] == null)
            {
                continue;
            }
            if (GL.Language == 1)
            {
				BarrageCards[i].transform.FindChild("title").GetComponent<UILabel>().text = GameSettings.DMMBarrageCfg.GetData(170001 + i).name;
            }
            else if (GL.Language == 2)
            {
				BarrageCards[i].transform.FindChild("title").GetComponent<UILabel>().text = GameSettings.DMMBarrageCfg.GetData(170001 + i).englishName;
            }
        }
    }
    /// <summary>
    /// Runs every frame. Elapsed time builds up in `time`, and each card's time left drops by one
    /// each time a full second has passed.
    /// </summary>
    public void TimeLeft(List<GameObject> hadTitle)
    {
        // time is reset to zero rather than reduced by one, so any part of a frame beyond the full
        // second is dropped.
        time += Time.deltaTime;
        if (time >= 1)
        {
            time = 0;
            for (int i = 0; i < hadTitle.Count; i++)
            {
                // ts is built before the decrement, so the value shown lags the countdown by one
                // second. For example, 3725 seconds left shows 01:02:05. Whole days are counted
                // into the hour field.
                ts = new TimeSpan(0, 0, cardTimeLeft[hadTitle[i]]);
                cardTimeLeft[hadTitle[i]] -= 1;
                // Hours come from TotalHours, so 90061 seconds shows 25:01:01, and 36000 seconds
                // shows "10" with no padding.
                if ((int)ts.TotalHours < 10)
                {
                    hadTitle[i].transform.Find("time/hour").GetComponent<UILabel>().text = "0" + ((int)ts.TotalHours).ToString();
                }
                else
                {
                    hadTitle[i].transform.Find("time/hour").GetComponent<UILabel>().text = ((int)ts.TotalHours).ToString();
                }
                if (ts.Minutes < 10)
                {
                    hadTitle[i].transform.Find("time/minute").GetComponent<UILabel>().text = "0" + ts.Minutes.ToString();
                }
                else
                {
                    hadTitle[i].transform.Find("time/minute").GetComponent<UILabel>().text = ts.Minutes.ToString();
                }
                if (ts.Seconds < 10)
                {
                    hadTitle[i].transform.Find("time/second").GetComponent<UILabel>().text = "0" + ts.Seconds.ToString();
                }
                else
                {
                    hadTitle[i].transform.Find("time/second").GetComponent<UILabel>().text = ts.Seconds.ToString();
                }
            }
        }
    }
    /// <summary>
    /// go is button/dontHave, so its parent's parent is the card and that name is the id. Cards
    /// named 170002 or 160007 get the activity message; all other cards get the ranking-list
    /// message, each in Chinese or English.
    /// </summary>
    public void OnClickTips(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1);
        }

        switch (go.transform.parent.parent.name)
        {
            case "170002":
            case "160007":
                {
                    if (GL.Language == 1)
                    {
                        Helper.ToastShow("该道具可通过活动获得。", true);
                    }
                    else
                    {
                        Helper.ToastShow("The prop can be get in activity.", true);
                    }
                }
                break;
            default:
                {
                    if (GL.Language == 1)
                    {
                        Helper.ToastShow("该道具可通过排行榜获得。", true);
                    }
                    else
                    {
                        Helper.ToastShow("The prop can be get in Ranking List.", true);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Sends the id parsed from the card name. The cards are not changed here; they are redrawn by
    /// FreshTitleCard when User.Local raises ChangeTitle.
    /// </summary>
    public void OnClickUseTitle(GameObject go)
    {
        usedID = GL.userTitleId;
        User.Local.SendUseTitleID(int.Parse(go.transform.parent.parent.name));
    }
    /// <summary>
    /// Sends the barrage id from the card name; no card state is changed in this method.
    /// </summary>
    public void OnClickUseBarrage(GameObject go)
    {
        User.Local.SendUseBarrageID(int.Parse(go.transform.parent.parent.name));
    }
    /// <summary>
    /// Called every frame from Update. Concatenating with string.Empty turns each config price into
    /// label text; the name price uses GL.playerNameID and the colour price uses GL.changeNameID.
    /// </summary>
    public void ShowUI()
    {
        namePrice.text = string.Empty + GameSettings.DMMGoldShopCfg.GetData(GL.playerNameID).price;
        colorPrice.text = string.Empty + GameSettings.DMMGoldShopCfg.GetData(GL.changeNameID).price;
    }

    /// <summary>
    /// Button handler, separate from the parameterless language handler: plays the click sound when
    /// an AudioManger instance exists, then shows the name panel.
    /// </summary>
    public void ChangeName(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1);
        }
        NGUITools.SetActive(UIMgr.GetInstance().NamePanel, true);
    }

    public void ChangeColor(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton, false, false, 1);
        }
        // Compares gold with the same config price that ShowUI puts on colorPrice; if gold is
        // short it shows the 05017 toast and returns before any request or report.
        if (User.Local.PbCurrency.gold < GameSettings.DMMGoldShopCfg.GetData(GL.changeNameID).price)
        {
            Helper.ToastShow("05017", false);
            return;
        }
        // OpenPopWin is handed over as the callback, so the popup opens through
        // User.Local.ChangeColor rather than here.
        User.Local.ChangeColor(OpenPopWin);
        // When GL.isUseTD is set, a purchase and a custom event are reported to TalkingData.
        if (GL.isUseTD)
		{
            TDGAItem.OnPurchase("昵称颜色修改数量", 1, 50);
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("更改昵称颜色", 1);
            TalkingDataGA.OnEvent("昵称", dic);
		}
    }

    /// <summary>
    /// Handler for ColorChanged that puts the nickname on the popup label in the configured colour.
    /// With no config entry for nameColorId the colour stays white (1, 1, 1).
    /// </summary>
    public void ShowColor()
    {
        float r = 1, g = 1, b = 1;

        if (GameSettings.DMMColorCfg.GetData(User.Local.UserExtra.nameColorId) != null)
        {
            // Config channels are divided by 255f to get Unity's 0–1 range; for example a channel
            // value of 128 becomes about 0.502.
            r = GameSettings.DMMColorCfg.GetData(User.Local.UserExtra.nameColorId).r / 255f;
            g = GameSettings.DMMColorCfg.GetData(User.Local.UserExtra.nameColorId).g / 255f;
            b = GameSettings.DMMColorCfg.GetData(User.Local.UserExtra.nameColorId).b / 255f;
        }
        name.text = User.Local.NickName;
        name.color = new Color(r, g, b);
    }

    /// <summary>
    /// Callback passed to User.Local.ChangeColor.
    /// </summary>
    public void OpenPopWin()
    {
        PopWinName.SetActive(true);
    }
    /// <summary>
    /// Bound to the popup's black background in Awake; it plays the close sound when an AudioManger
    /// instance exists.
    /// </summary>
    public void ClosePopWin(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.mainButton);
        }
        PopWinName.SetActive(false);
    }
}
