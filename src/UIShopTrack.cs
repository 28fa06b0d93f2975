/*
 * Builds a scrolling list of trail cards from GL.trackDic by cloning a template card once per row
 * and naming each clone with its row id, so that click handlers can parse the id back from the
 * name. A card's look (normal, selected, owned, in use) is set by switching child objects on and
 * off. selectedTrack remembers the last card clicked, and ShowEffect restores that card's state
 * before highlighting the new one and previewing its trail next to the player's current character
 * model. Buying and equipping go through User.Local: its ChangeTrack event runs RefreshState,
 * which rebuilds ownership from GL.userTracks, and its ChangeLanguage event relabels the cards.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI商店拖尾
/// </summary>
public class UIShopTrack : MonoBehaviour {

    private GameObject trackCard;
    private Transform grid;
    private GameObject prop3D, track3D;
    /// <summary>
    /// The card last clicked, or the first card after Init; ShowEffect reads its name to restore
    /// its earlier state.
    /// </summary>
    private GameObject selectedTrack;
    private GameObject bg;
    /// <summary>
    /// Every cloned card in creation order; GetTackByID searches this list by name.
    /// </summary>
    private List<GameObject> tracks = new List<GameObject>();
    /// <summary>
    /// Ids of owned trails, copied from GL.userTracks in Awake and rebuilt in RefreshState;
    /// ShowEffect uses them to decide the state a deselected card returns to.
    /// </summary>
    private List<int> hadTrackID = new List<int>();

    private void Awake()
    {
        trackCard = transform.Find("scroll/UITrack").gameObject;
        grid = transform.Find("scroll/Grid");
        prop3D = transform.Find("prop3D").gameObject;
        track3D = transform.Find("track3D").gameObject;
        bg = transform.Find("bg").gameObject;
        for (int i = 0; i < GL.userTracks.Count; i++)
        {
            hadTrackID.Add(GL.userTracks[i].id);
        }
    }

    private void Start()
    {
        // Handlers are added here and removed in OnDestroy.
        User.Local.ChangeTrack += RefreshState;
        User.Local.ChangeLanguage += ChangeName;
        // Init runs only from Start, so re-enabling the panel does not create the cards again.
        Init(GL.trackDic);
    }

    private void OnDestroy()
    {
        User.Local.ChangeTrack -= RefreshState;
        User.Local.ChangeLanguage -= ChangeName;
    }

    private void Update()
    {

    }

    public void Show3D()
    {
        bg.SetActive(true);
        track3D.SetActive(true);
        prop3D.SetActive(true);
    }

    public void Hide3D()
    {
        bg.SetActive(false);
        track3D.SetActive(false);
        prop3D.SetActive(false);
    }

    private void OnEnable()
    {
        // Each time the panel becomes active, the preview is reset to the character in use; if its
        // prefab name matches no child, the "boy" child is shown.
        for (int i = 0; i < prop3D.transform.childCount; i++)
        { //变身之前，关闭所有的角色模型
            prop3D.transform.GetChild(i).gameObject.SetActive(false);
        }
        //变身之后，打开所选择的模型
        if (prop3D.transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName) != null)
        {
            prop3D.transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName).gameObject.SetActive(true);
        }
        else
        {
            prop3D.transform.Find("boy").gameObject.SetActive(true);
        }
    }
    
    void Init(List<TrackCfgRowData> trackList)
    {
        for(int i=0;i<trackList.Count;i++)
        {
            // Each clone takes the row id as its name, which ShowEffect, BuyTrack, SetTrack,
            // RefreshState and GetTackByID parse back.
            GameObject go = (GameObject)GameObject.Instantiate(trackCard);
            // A Language of 1 uses the name column; any other value uses englishName.
            if (GL.Language == 1)
            {
                go.transform.Find("title").GetComponent<UILabel>().text = trackList[i].name;
            }
            else
            {
                go.transform.Find("title").GetComponent<UILabel>().text = trackList[i].englishName;
            }
            go.transform.name = trackList[i].id.ToString();
            go.transform.SetParent(grid);
            go.SetActive(true);
            UIEventListener.Get(go).onClick = ShowEffect;
            // Every card starts in the normal state, and only the first (i == 0) becomes
            // selectedTrack with the selected style.
            NormalState(go);
            if(i==0)
            {
                selectedTrack = go;
                SelectedState(selectedTrack);
            }
            // The price is split on underscores and its second part is shown, so "1_500" shows
            // 500; a price without an underscore throws on str[1].
            string[] str = trackList[i].price.Split('_');
            go.transform.Find("button/dontHave/price").GetComponent<UILabel>().text = str[1];
            UIEventListener.Get(go.transform.Find("button/dontHave").gameObject).onClick = BuyTrack;
            UIEventListener.Get(go.transform.Find("button/have").gameObject).onClick = SetTrack;
            // Ownership here is checked against User.Local.UserTrack.tracks, not hadTrackID;
            // matching cards get the owned button in place of the buy button.
            for (int j=0;j<User.Local.UserTrack.tracks.Count;j++)
            {
                if (trackList[i].id == User.Local.UserTrack.tracks[j].id)
                {
                    // 已有的拖尾
                    go.transform.Find("button/dontHave").gameObject.SetActive(false);
                    go.transform.Find("button/have").gameObject.SetActive(true);
                }
            }
            // Applied last, so the equipped card hides both buttons and shows the in-use text,
            // overriding the earlier states.
            if (trackList[i].id == GL.userTrackId)
            {
                UsingState(go);
            }            
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // The grid is laid out again after each card is added, so positions stay correct while
            // the list grows.
            grid.GetComponent<UIGrid>().Reposition();
            tracks.Add(go);

            // The character preview is reset on every pass with the same result each time, with
            // the same "boy" fallback as OnEnable.
            for (int j = 0; j < prop3D.transform.childCount; j++)
            { //变身之前，关闭所有的角色模型
                prop3D.transform.GetChild(j).gameObject.SetActive(false);
            }
            //变身之后，打开所选择的模型
            if (prop3D.transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName) != null)
            {
                prop3D.transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName).gameObject.SetActive(true);
            }
            else
            {
                prop3D.transform.Find("boy").gameObject.SetActive(true);
            }
        }
    }

    public void ShowEffect(GameObject go)
    {
        // Card names hold ids, so int.Parse throws if a name is not a number.
        int id = int.Parse(go.transform.name);
        int preTrackId = int.Parse(selectedTrack.transform.name);
        // The previous card returns to the first matching state: in use, then owned, then normal.
        if (preTrackId == GL.userTrackId)
        {
            UsingState(selectedTrack);
        }
        else if (hadTrackID.Contains(preTrackId))
        {
            HaveState(selectedTrack);
        }
        else
        {
            NormalState(selectedTrack);
        }
        // selectedTrack changes only when the id is found among the cards; the clicked card is
        // styled below either way.
        if (GetTackByID(id) != null)
        {
            selectedTrack = GetTackByID(id);
        }
        for (int j = 0; j < prop3D.transform.childCount; j++)
        { //变身之前，关闭所有的角色模型
            prop3D.transform.GetChild(j).gameObject.SetActive(false);
        }
        //变身之后，打开所选择的模型
        if (prop3D.transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName) != null)
        {
            prop3D.transform.Find(GameSettings.DMMSkinCfg.GetData(User.Local.UserCharacter.usingCharacterId).prefabName).gameObject.SetActive(true);
        }
        // All trail previews are hidden, then only the one whose prefab name matches the clicked
        // id is shown.
        for (int i = 0; i < track3D.transform.childCount; i++)
        {
            track3D.transform.GetChild(i).gameObject.SetActive(false);
        }
        if (track3D.transform.Find(GameSettings.DMMTrackCfg.GetData(id).prefabName) != null)
        {
            track3D.transform.Find(GameSettings.DMMTrackCfg.GetData(id).prefabName).gameObject.SetActive(true);
        }
        // The in-use text stays visible only when the clicked trail is the equipped one; any
        // clicked card gets the selected frame and bottom.
        if (id != GL.userTrackId)
        {
            go.transform.Find("kuang/using/text").gameObject.SetActive(false);
        }
        go.transform.Find("kuang/unuse").gameObject.SetActive(false);
        go.transform.Find("kuang/using").gameObject.SetActive(true);
        go.transform.Find("bottom").gameObject.SetActive(true);
        go.transform.Find("top").gameObject.SetActive(false);
    }

    public void RefreshState()
    {
        // Ownership is rebuilt, then each card is reset to normal, raised to owned and then to in
        // use; the equipped card also goes through ShowEffect, which makes it selectedTrack and
        // previews it.
        hadTrackID.Clear();
        for (int i = 0; i < GL.userTracks.Count; i++)
        {
            hadTrackID.Add(GL.userTracks[i].id);
        }
        for(int i=0;i<tracks.Count;i++)
        {
            NormalState(tracks[i]);

            if (hadTrackID.Contains(int.Parse(tracks[i].name)))
            {
                HaveState(tracks[i]);
            }
            if (tracks[i].name.Equals(GL.userTrackId.ToString()))
            {
                UsingState(tracks[i]);
                ShowEffect(tracks[i]);
            }
        }
    }

    public void BuyTrack(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton);
        }
        // The button sits two levels below its card, whose name holds the trail id.
        int id = int.Parse(go.transform.parent.parent.name);
        string[] str = GameSettings.DMMTrackCfg.GetData(id).price.Split('_');
        // Gold is compared with the same price part shown on the card; when short, a toast in the
        // current language appears, the card is reselected and no request is sent.
        if (User.Local.PbCurrency.gold < int.Parse(str[1]))
        {
            if (GL.Language == 1)
            {
                ToastHelper.ToastShow("您的金币不足，无法购买！", true);
            }
            else
            {
                ToastHelper.ToastShow("Your coins is not enough, can not buy！", true);
            }
            ShowEffect(GetTackByID(id));
            return;
        }
        // Card states change only when ChangeTrack runs RefreshState, not here.
        User.Local.SendTrackID(id);
        Hide3D();
        if (GL.isUseTD)
        {
            TDGAItem.OnPurchase("拖尾售卖数量", 1, 100);
        }
    }

    public void SetTrack(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(this.gameObject, AudioCfg.Audio.mainButton);
        }
        // The id is found two levels up, as in BuyTrack, and sent as the trail to equip.
        int id = int.Parse(go.transform.parent.parent.name);
        User.Local.SendUseTrackID(id);
    }

    /// <summary>
    /// 通过id从一个gameObject中找出具体的一个UITrack物体
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public GameObject GetTackByID(int id)
    {
        // Compares the id's string form with each card name and returns the first match, or null
        // when none match.
        for (int i = 0; i < tracks.Count; i++)
        {
            if (id.ToString().Equals(tracks[i].name))
            {
                return tracks[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 选中的样式
    /// </summary>
    /// <param name="go"></param>
    public void SelectedState(GameObject go)
    {
        // Selected but not owned: the highlighted frame, no in-use text, and the buy button.
        go.transform.Find("bottom").gameObject.SetActive(true);
        go.transform.Find("top").gameObject.SetActive(false);
        go.transform.Find("kuang/unuse").gameObject.SetActive(false);
        go.transform.Find("kuang/using").gameObject.SetActive(true);
        go.transform.Find("kuang/using/text").gameObject.SetActive(false);
        go.transform.Find("button/dontHave").gameObject.SetActive(true);
        go.transform.Find("button/have").gameObject.SetActive(false);
    }
    /// <summary>
    /// 没有，没有选中的样式
    /// </summary>
    /// <param name="go"></param>
    public void NormalState(GameObject go)
    {
        // Neither owned nor selected: the plain frame and the buy button.
        go.transform.Find("bottom").gameObject.SetActive(false);
        go.transform.Find("top").gameObject.SetActive(true);
        go.transform.Find("kuang/unuse").gameObject.SetActive(true);
        go.transform.Find("kuang/using").gameObject.SetActive(false);
        go.transform.Find("button/dontHave").gameObject.SetActive(true);
        go.transform.Find("button/have").gameObject.SetActive(false);
    }
    /// <summary>
    /// 已拥有，没有选中的样式
    /// </summary>
    /// <param name="go"></param>
    public void HaveState(GameObject go)
    {
        go.transform.Find("bottom").gameObject.SetActive(false);
        go.transform.Find("top").gameObject.SetActive(true);
        go.transform.Find("kuang/unuse").gameObject.SetActive(true);
        go.transform.Find("kuang/using").gameObject.SetActive(false);
        go.transform.Find("button/dontHave").gameObject.SetActive(false);
        go.transform.Find("button/have").gameObject.SetActive(true);
    }
    /// <summary>
    /// 正在使用,没有选中的样式
    /// </summary>
    /// <param name="go"></param>
    public void UsingState(GameObject go)
    {
        // Equipped: the highlighted frame with its text, and both buttons hidden.
        go.transform.Find("bottom").gameObject.SetActive(true);
        go.transform.Find("top").gameObject.SetActive(false);
        go.transform.Find("kuang/unuse").gameObject.SetActive(false);
        go.transform.Find("kuang/using").gameObject.SetActive(true);
        go.transform.Find("kuang/using/text").gameObject.SetActive(true);
        go.transform.Find("button/dontHave").gameObject.SetActive(false);
        go.transform.Find("button/have").gameObject.SetActive(false);
    }
    /// <summary>
    /// 已拥有，选中的样式
    /// </summary>
    /// <param name="go"></param>
    public void HaveAndSelectedState(GameObject go)
    {
        go.transform.Find("bottom").gameObject.SetActive(true);
        go.transform.Find("top").gameObject.SetActive(false);
        go.transform.Find("kuang/unuse").gameObject.SetActive(false);
        go.transform.Find("kuang/using").gameObject.SetActive(true);
        go.transform.Find("kuang/using/text").gameObject.SetActive(false);
        go.transform.Find("button/dontHave").gameObject.SetActive(false);
        go.transform.Find("button/have").gameObject.SetActive(true);
    }

    public void ChangeName()
    {
        // Each card's title is looked up again from the trail config by the id in its name, using
        // the same language rule as Init.
        for (int i = 0; i < tracks.Count; i++)
        {
            if (GL.Language == 1)
            {
                tracks[i].transform.Find("title").GetComponent<UILabel>().text = GameSettings.DMMTrackCfg.GetData(int.Parse(tracks[i].name)).name;
            }
            else
            {
                tracks[i].transform.Find("title").GetComponent<UILabel>().text = GameSettings.DMMTrackCfg.GetData(int.Parse(tracks[i].name)).englishName;
            }
        }
    }
}
