/*
 * Drives a two-page leaderboard panel: one page ranks players by victories (the "jushu" branch)
 * and one by kills (the "cishu" branch). Awake caches the UI objects by fixed child paths, fills
 * the rule labels from rows 1–7 of TORVATRARankCfg, binds click handlers and subscribes ShowList
 * and SelfList to the static requrest action, so invoking requrest rebuilds the rows, the
 * top-three names and models, and the local player's own entry from User.Local. Each frame, Update
 * eases the panel toward the page chosen by the static index and shows one queued rank reward
 * whenever the pop-up is closed. Row objects live in static lists, so the static ClearList can
 * destroy them before a rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankListScrollView : MonoBehaviour
{
    bool isButtonDown;
    /// <summary>
    /// Width of one page, read from UIWrapContent.itemSize in Awake; UpdatePic multiplies it by
    /// index to get the target x position.
    /// </summary>
    float translateX;
    Transform gridName;
    Transform gridNum;

    UILabel nameLabel;
    UILabel numLabel;
    /// <summary>
    /// The claim buttons stay inactive until HideOrShowReward finds a claimable reward, and each
    /// one is hidden again as soon as it is clicked.
    /// </summary>
    GameObject victoryReward;
    GameObject killReward;
    UIButton buttonReward;
    UILabel labelOnVictoryList;
    UILabel labelOnKillList;
    UILabel labelVictorySelfName;
    UILabel labelKillSelfName;
    UILabel labelVictorySelfGrade;
    UILabel labelKillSelfGrade;
    UILabel labelVictoryNO1;
    UILabel labelVictoryNO2;
    UILabel labelVictoryNO3;
    UILabel labelKillNO1;
    UILabel labelKillNO2;
    UILabel labelKillNO3;
    /// <summary>
    /// Each of these holds one child per character model; ShowCosplay leaves at most one child of
    /// each active.
    /// </summary>
    GameObject victoryCosplayNO1;
    GameObject victoryCosplayNO2;
    GameObject victoryCosplayNO3;
    GameObject killCosplayNO1;
    GameObject killCosplayNO2;
    GameObject killCosplayNO3;
    /// <summary>
    /// Prefab names for the top three models; they stay null until GetSeekName sees a list long
    /// enough to set them, and a slot keeps its earlier value when a later list is shorter.
    /// </summary>
    string seekVictoryName1;
    string seekVictoryName2;
    string seekVictoryName3;
    string seekKillName1;
    string seekKillName2;
    string seekKillName3;

    /// <summary>
    /// Static, so the rows outlive any one instance until ClearList destroys them. ShowList always
    /// adds a name and a score together, so each name list keeps the same length as its score list,
    /// and ClearList relies on that by indexing both with one counter.
    /// </summary>
    public static List<GameObject> victoryName = new List<GameObject>();
    public static List<GameObject> victoryScore = new List<GameObject>();
    public static List<GameObject> killName = new List<GameObject>();
    public static List<GameObject> killScore = new List<GameObject>();

    /// <summary>
    /// Filled only by Sort; nothing else in this class writes to them.
    /// </summary>
    List<string> rankVictoryName = new List<string>();
    List<int> rankVictoryScore = new List<int>();
    List<string> rankKillName = new List<string>();
    List<int> rankKillScore = new List<int>();
    UILabel victoryNameLabel;
    UILabel victoryScoreLabel;
    UILabel killNameLabel;
    UILabel killScoreLabel;

    /// <summary>
    /// 1 means the victory reward pop-up is open and 2 means the kill reward pop-up; CloseReward
    /// passes it to RewardRankList. At its initial 0, CloseReward only plays the click sound.
    /// </summary>
    int type;

    /// <summary>
    /// The shared "lastRank" pop-up two levels up; it shows the previous rank for whichever reward
    /// type was clicked.
    /// </summary>
    GameObject rank;
    GameObject victoryHelp;
    GameObject killHelp;
    UIGrid victoryGrid;
    UIGrid victoryScoreGrid;
    UIGrid killGrid;
    UIGrid killScoreGrid;

    /// <summary>
    /// Of the seven rank-text labels, Awake assigns only 4 to 7.
    /// </summary>
    UILabel ruleVictoryRank1;
    UILabel ruleVictoryRank2;
    UILabel ruleVictoryRank3;
    UILabel ruleVictoryRank4;
    UILabel ruleVictoryRank5;
    UILabel ruleVictoryRank6;
    UILabel ruleVictoryRank7;

    UILabel ruleSkinTicket1;
    UILabel ruleSkinTicket2;
    UILabel ruleSkinTicket3;
    UILabel ruleSkinTicket4;
    UILabel ruleSkinTicket5;
    UILabel ruleSkinTicket6;
    UILabel ruleSkinTicket7;

    UILabel ruleCoin1;
    UILabel ruleCoin2;
    UILabel ruleCoin3;
    UILabel ruleCoin4;
    UILabel ruleCoin5;
    UILabel ruleCoin6;
    UILabel ruleCoin7;

    UILabel ruleTitle1;
    UILabel ruleTitle2;
    UILabel ruleTitle3;
    UILabel ruleTitle4;
    UILabel ruleTitle5;
    UILabel ruleTitle6;
    UILabel ruleTitle7;

    UILabel ruleDanmaku1;
    UILabel ruleDanmaku2;
    UILabel ruleDanmaku3;
    UILabel ruleDanmaku4;
    UILabel ruleDanmaku5;
    UILabel ruleDanmaku6;
    UILabel ruleDanmaku7;

    /// <summary>
    /// Each array is one config row's reward string split on ';'. Elements 0 and 1 each hold a
    /// "key_value" pair, and Awake shows the part after '_'.
    /// </summary>
    string[] rank1reward1;
    string[] rank1reward2;
    string[] rank1reward3;
    string[] rank1reward4;
    string[] rank1reward5;
    string[] rank1reward6;
    string[] rank1reward7;
    string[] rank2reward1;
    string[] rank2reward2;
    string[] rank2reward3;
    string[] rank2reward4;
    string[] rank2reward5;
    string[] rank2reward6;
    string[] rank2reward7;

    UILabel lastVictoryRank;
    UILabel lastKillRank;
    GameObject closeReward;

    /// <summary>
    /// Click gate checked by both claim handlers and by CloseReward.
    /// </summary>
    bool canClick = true;

    UILabel lastRank;

    /// <summary>
    /// Static action that another component invokes to refresh the lists; every live instance is
    /// subscribed through Awake.
    /// </summary>
    public static System.Action requrest;

    /// <summary>
    /// Caches everything by fixed hierarchy paths. If a path is missing, FindChild returns null and
    /// the following .gameObject or GetComponent call throws, which stops the rest of Awake.
    /// </summary>
    void Awake()
    {
        gridName = transform.FindChild("UIWrap Content/jushu/Scroll View/Grid");
        gridNum = transform.FindChild("UIWrap Content/jushu/Scroll View/ranking");
        translateX = transform.FindChild("UIWrap Content").GetComponent<UIWrapContent>().itemSize;
        victoryReward = transform.FindChild("UIWrap Content/jushu/scene/rail/reward").gameObject;
        killReward = transform.FindChild("UIWrap Content/cishu/scene/rail/reward").gameObject;
        victoryHelp = transform.FindChild("UIWrap Content/jushu/scene/help").gameObject;
        killHelp = transform.FindChild("UIWrap Content/cishu/scene/help").gameObject;
        // closeReward, rank and lastRank sit two parents up, outside this scroll view, so this
        // component must stay at that depth under the panel root.
        closeReward = transform.parent.parent.FindChild("lastRank/confirm").gameObject;

        rank = transform.parent.parent.FindChild("lastRank").gameObject;
        lastRank = transform.parent.parent.FindChild("lastRank/lastRank").gameObject.GetComponent<UILabel>();

        victoryNameLabel = transform.FindChild("UIWrap Content/jushu/Scroll View/Grid/LabelName").GetComponent<UILabel>();
        victoryScoreLabel = transform.FindChild("UIWrap Content/jushu/Scroll View/Grid/LabelScore").GetComponent<UILabel>();
        killNameLabel = transform.FindChild("UIWrap Content/cishu/Scroll View/Grid/LabelName").GetComponent<UILabel>();
        killScoreLabel = transform.FindChild("UIWrap Content/cishu/Scroll View/Grid/LabelScore").GetComponent<UILabel>();
        labelOnVictoryList = transform.FindChild("UIWrap Content/jushu/selfrank/OnList").GetComponent<UILabel>();
        labelOnKillList = transform.FindChild("UIWrap Content/cishu/selfrank/OnList").GetComponent<UILabel>();
        labelVictorySelfName = transform.FindChild("UIWrap Content/jushu/selfrank/Name").GetComponent<UILabel>();
        labelKillSelfName = transform.FindChild("UIWrap Content/cishu/selfrank/Name").GetComponent<UILabel>();
        labelVictorySelfGrade = transform.FindChild("UIWrap Content/jushu/selfrank/Grade").GetComponent<UILabel>();
        labelKillSelfGrade = transform.FindChild("UIWrap Content/cishu/selfrank/Grade").GetComponent<UILabel>();

        labelVictoryNO1 = transform.FindChild("UIWrap Content/jushu/scene/best/name1").GetComponent<UILabel>();
        labelVictoryNO2 = transform.FindChild("UIWrap Content/jushu/scene/best/name2").GetComponent<UILabel>();
        labelVictoryNO3 = transform.FindChild("UIWrap Content/jushu/scene/best/name3").GetComponent<UILabel>();
        labelKillNO1 = transform.FindChild("UIWrap Content/cishu/scene/best/name1").GetComponent<UILabel>();
        labelKillNO2 = transform.FindChild("UIWrap Content/cishu/scene/best/name2").GetComponent<UILabel>();
        labelKillNO3 = transform.FindChild("UIWrap Content/cishu/scene/best/name3").GetComponent<UILabel>();

        victoryCosplayNO1 = transform.FindChild("UIWrap Content/jushu/scene/best/seek1").gameObject;
        victoryCosplayNO2 = transform.FindChild("UIWrap Content/jushu/scene/best/seek2").gameObject;
        victoryCosplayNO3 = transform.FindChild("UIWrap Content/jushu/scene/best/seek3").gameObject;
        killCosplayNO1 = transform.FindChild("UIWrap Content/cishu/scene/best/seek1").gameObject;
        killCosplayNO2 = transform.FindChild("UIWrap Content/cishu/scene/best/seek2").gameObject;
        killCosplayNO3 = transform.FindChild("UIWrap Content/cishu/scene/best/seek3").gameObject;

        // Language 1 selects one text set and every other value selects English. These "not
        // listed, zero score" defaults show until SelfList overwrites them.
        if (GL.Language == 1)
        {
            labelOnVictoryList.text = "未上榜";
            labelVictorySelfGrade.text = "0 局";
        }
        else
        {
            labelOnVictoryList.text = "Not\nlisted";
            labelVictorySelfGrade.text = "0 Win";
        }
        if (GL.Language == 1)
        {
            labelOnKillList.text = "未上榜";
            labelKillSelfGrade.text = "0 人";
        }
        else
        {
            labelOnKillList.text = "Not\nlisted";
            labelKillSelfGrade.text = "0 Kill";
        }

        // Rows 1 to 7 of the rank config are read by id. Example: a reward string "a_5;b_100"
        // splits into ["a_5", "b_100"]; element 0 split on '_' gives "5" for the skin-ticket label
        // and element 1 gives "100" for the coin label. A row with fewer than two ';' parts, or a
        // part without '_', throws IndexOutOfRangeException here.
        rank1reward1 = GameSettings.TORVATRARankCfg.GetData(1).Rank1Reward.Split(';');
        rank1reward2 = GameSettings.TORVATRARankCfg.GetData(2).Rank1Reward.Split(';');
        rank1reward3 = GameSettings.TORVATRARankCfg.GetData(3).Rank1Reward.Split(';');
        rank1reward4 = GameSettings.TORVATRARankCfg.GetData(4).Rank1Reward.Split(';');
        rank1reward5 = GameSettings.TORVATRARankCfg.GetData(5).Rank1Reward.Split(';');
        rank1reward6 = GameSettings.TORVATRARankCfg.GetData(6).Rank1Reward.Split(';');
        rank1reward7 = GameSettings.TORVATRARankCfg.GetData(7).Rank1Reward.Split(';');
        rank2reward1 = GameSettings.TORVATRARankCfg.GetData(1).Rank2Reward.Split(';');
        rank2reward2 = GameSettings.TORVATRARankCfg.GetData(2).Rank2Reward.Split(';');
        rank2reward3 = GameSettings.TORVATRARankCfg.GetData(3).Rank2Reward.Split(';');
        rank2reward4 = GameSettings.TORVATRARankCfg.GetData(4).Rank2Reward.Split(';');
        rank2reward5 = GameSettings.TORVATRARankCfg.GetData(5).Rank2Reward.Split(';');
        rank2reward6 = GameSettings.TORVATRARankCfg.GetData(6).Rank2Reward.Split(';');
        rank2reward7 = GameSettings.TORVATRARankCfg.GetData(7).Rank2Reward.Split(';');

        // Only tiers 4 to 7 get their rank text from config.
        ruleVictoryRank4 = transform.parent.parent.transform.Find("rule/ditu/rank/ranknum/4").GetComponent<UILabel>();
        ruleVictoryRank4.text = GameSettings.TORVATRARankCfg.GetData(4).Rank;
        ruleVictoryRank5 = transform.parent.parent.transform.Find("rule/ditu/rank/ranknum/5").GetComponent<UILabel>();
        ruleVictoryRank5.text = GameSettings.TORVATRARankCfg.GetData(5).Rank;
        ruleVictoryRank6 = transform.parent.parent.transform.Find("rule/ditu/rank/ranknum/6").GetComponent<UILabel>();
        ruleVictoryRank6.text = GameSettings.TORVATRARankCfg.GetData(6).Rank;
        ruleVictoryRank7 = transform.parent.parent.transform.Find("rule/ditu/rank/ranknum/7").GetComponent<UILabel>();
        ruleVictoryRank7.text = GameSettings.TORVATRARankCfg.GetData(7).Rank;

        ruleSkinTicket1 = transform.parent.parent.transform.Find("rule/ditu/skin/reward/1").GetComponent<UILabel>();
        ruleSkinTicket1.text = rank1reward1[0].Split('_')[1];
        ruleSkinTicket2 = transform.parent.parent.transform.Find("rule/ditu/skin/reward/2").GetComponent<UILabel>();
        ruleSkinTicket2.text = rank1reward2[0].Split('_')[1];
        ruleSkinTicket3 = transform.parent.parent.transform.Find("rule/ditu/skin/reward/3").GetComponent<UILabel>();
        ruleSkinTicket3.text = rank1reward3[0].Split('_')[1];
        ruleSkinTicket4 = transform.parent.parent.transform.Find("rule/ditu/skin/reward/4").GetComponent<UILabel>();
        ruleSkinTicket4.text = rank1reward4[0].Split('_')[1];
        ruleSkinTicket5 = transform.parent.parent.transform.Find("rule/ditu/skin/reward/5").GetComponent<UILabel>();
        ruleSkinTicket5.text = rank1reward5[0].Split('_')[1];
        ruleSkinTicket6 = transform.parent.parent.transform.Find("rule/ditu/skin/reward/6").GetComponent<UILabel>();
        ruleSkinTicket6.text = rank1reward6[0].Split('_')[1];
        ruleSkinTicket7 = transform.parent.parent.transform.Find("rule/ditu/skin/reward/7").GetComponent<UILabel>();
        ruleSkinTicket7.text = rank1reward7[0].Split('_')[1];

        ruleCoin1 = transform.parent.parent.transform.Find("rule/ditu/coin/reward/1").GetComponent<UILabel>();
        ruleCoin1.text = rank1reward1[1].Split('_')[1];
        ruleCoin2 = transform.parent.parent.transform.Find("rule/ditu/coin/reward/2").GetComponent<UILabel>();
        ruleCoin2.text = rank1reward2[1].Split('_')[1];
        ruleCoin3 = transform.parent.parent.transform.Find("rule/ditu/coin/reward/3").GetComponent<UILabel>();
        ruleCoin3.text = rank1reward3[1].Split('_')[1];
        ruleCoin4 = transform.parent.parent.transform.Find("rule/ditu/coin/reward/4").GetComponent<UILabel>();
        ruleCoin4.text = rank1reward4[1].Split('_')[1];
        ruleCoin5 = transform.parent.parent.transform.Find("rule/ditu/coin/reward/5").GetComponent<UILabel>();
        ruleCoin5.text = rank1reward5[1].Split('_')[1];
        ruleCoin6 = transform.parent.parent.transform.Find("rule/ditu/coin/reward/6").GetComponent<UILabel>();
        ruleCoin6.text = rank1reward6[1].Split('_')[1];
        ruleCoin7 = transform.parent.parent.transform.Find("rule/ditu/coin/reward/7").GetComponent<UILabel>();
        ruleCoin7.text = rank1reward7[1].Split('_')[1];

        // buttonReward wraps only the victory button.
        buttonReward = victoryReward.GetComponent<UIButton>();
        // NGUI click callbacks: both help buttons open the same rule panel, and the confirm button
        // on the shared pop-up claims whichever type was chosen last.
        UIEventListener.Get(victoryReward).onClick = GetVictoryReward;
        UIEventListener.Get(killReward).onClick = GetKillReward;
        UIEventListener.Get(victoryHelp).onClick = OpenHelp;
        UIEventListener.Get(killHelp).onClick = OpenHelp;
        UIEventListener.Get(closeReward).onClick = CloseReward;
        // Static delegate. It outlives this component, so OnDestroy removes ShowList and SelfList
        // again.
        requrest += ShowList;
        requrest += SelfList;

        // Only turns buttons on; a button stays in its prefab state when its reward is not
        // claimable.
        HideOrShowReward();
    }

    /// <summary>
    /// Runs both every frame: the page slide and the reward pop-up queue.
    /// </summary>
    void Update()
    {
        UpdatePic();
        RewardPanel();
    }

    void OnDestroy()
    {
        requrest -= ShowList;
        requrest -= SelfList;
    }

    /// <summary>
    /// Page number written from outside this class and read every frame by UpdatePic; 0 is the
    /// first page and each step moves one translateX to the left.
    /// </summary>
    public static int index = 0;

    /// <summary>
    /// Maps the characterId of each of the first three entries, in list order, to a model prefab
    /// name through TORVATRASkinCfg. Example: with 2 victory entries, names 1 and 2 are set and
    /// name 3 is left as it was. The kill list is read only inside the VictoryList null check, so a
    /// non-null VictoryList requires KillList to be non-null too.
    /// </summary>
    public void GetSeekName()
    {
        if (User.Local.VictoryList != null)
        {
            if (User.Local.VictoryList.Count == 1)
            {
                seekVictoryName1 = GameSettings.TORVATRASkinCfg.GetData(User.Local.VictoryList[0].characterId).prefabName;
            }
            if (User.Local.VictoryList.Count == 2)
            {
                seekVictoryName1 = GameSettings.TORVATRASkinCfg.GetData(User.Local.VictoryList[0].characterId).prefabName;
                seekVictoryName2 = GameSettings.TORVATRASkinCfg.GetData(User.Local.VictoryList[1].characterId).prefabName;
            }
            if (User.Local.VictoryList.Count >= 3)
            {
                seekVictoryName1 = GameSettings.TORVATRASkinCfg.GetData(User.Local.VictoryList[0].characterId).prefabName;
                seekVictoryName2 = GameSettings.TORVATRASkinCfg.GetData(User.Local.VictoryList[1].characterId).prefabName;
                seekVictoryName3 = GameSettings.TORVATRASkinCfg.GetData(User.Local.VictoryList[2].characterId).prefabName;
            }
            if (User.Local.KillList.Count == 1)
            {
                seekKillName1 = GameSettings.TORVATRASkinCfg.GetData(User.Local.KillList[0].characterId).prefabName;
            }
            if (User.Local.KillList.Count == 2)
            {
                seekKillName1 = GameSettings.TORVATRASkinCfg.GetData(User.Local.KillList[0].characterId).prefabName;
                seekKillName2 = GameSettings.TORVATRASkinCfg.GetData(User.Local.KillList[1].characterId).prefabName;
            }
            if (User.Local.KillList.Count >= 3)
            {
                seekKillName1 = GameSettings.TORVATRASkinCfg.GetData(User.Local.KillList[0].characterId).prefabName;
                seekKillName2 = GameSettings.TORVATRASkinCfg.GetData(User.Local.KillList[1].characterId).prefabName;
                seekKillName3 = GameSettings.TORVATRASkinCfg.GetData(User.Local.KillList[2].characterId).prefabName;
            }
        }
    }

    /// <summary>
    /// Claims the reward for the type set by the last claim click by calling RewardRankList with 1
    /// or 2, then hides the pop-up. When type is still 0 or canClick is false, only the sound
    /// plays.
    /// </summary>
    public void CloseReward(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
        }
        if (type == 1 && canClick)
        {
            User.Local.RewardRankList(1, null);
            rank.SetActive(false);
        }
        if (type == 2 && canClick)
        {
            User.Local.RewardRankList(2, null);
            rank.SetActive(false);
        }
    }

    /// <summary>
    /// Sets type to 1 so the confirm button claims the victory reward, hides this claim button so
    /// the pop-up cannot be reopened, and shows the last victory rank followed by the suffix "名".
    /// </summary>
    public void GetVictoryReward(GameObject go)
    {
        if (canClick)
        {
            canClick = false;
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
            }
            canClick = true;
            type = 1;
            victoryReward.SetActive(false);
            rank.SetActive(true);
            lastRank.text = User.Local.LastVictoryRank.ToString() + "名";
        }
    }

    /// <summary>
    /// Same flow as GetVictoryReward for the kill list, with type 2 and LastKillRank.
    /// </summary>
    public void GetKillReward(GameObject go)
    {
        if (canClick)
        {
            canClick = false;
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
            }
            canClick = true;
            type = 2;
            killReward.SetActive(false);
            rank.SetActive(true);
            lastRank.text = User.Local.LastKillRank.ToString() + "名";
        }
    }

    /// <summary>
    /// Activates each claim button whose CanRewardVictory or CanRewardKill flag is set; Awake calls
    /// it once.
    /// </summary>
    public void HideOrShowReward()
    {
        if (User.Local.CanRewardVictory)
        {
            victoryReward.SetActive(true);
        }
        if (User.Local.CanRewardKill)
        {
            killReward.SetActive(true);
        }
    }

    /// <summary>
    /// Drains RankRewardList one item at a time. An item is shown only while the pop-up is
    /// inactive, and it is removed from the queue as it opens. Example: with 3 queued items, the
    /// first shows at once, and the second shows on the first frame after the player closes that
    /// pop-up.
    /// </summary>
    public void RewardPanel()
    {
        if (UIMgr.GetInstance().PopWinPanel.activeSelf == false && User.Local.RankRewardList != null && User.Local.RankRewardList.Count > 0)
        {
            UIMgr.GetInstance().PopWinPanel.SetActive(true);
            UIMgr.GetInstance().uiPopWin.Init(User.Local.RankRewardList[0].id, User.Local.RankRewardList[0].count, null);
            User.Local.RankRewardList.RemoveAt(0);
        }
    }

    /// <summary>
    /// Opens the static rule panel held by UIRankList; both help buttons share this handler.
    /// </summary>
    public void OpenHelp(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
        }
        UIRankList.rule.SetActive(true);
    }

    /// <summary>
    /// Static so it can run without an instance. Destroy removes the objects only at the end of the
    /// frame, so the lists are emptied now to stop a rebuild in the same frame from touching those
    /// rows again.
    /// </summary>
    public static void ClearList()
    {
        if (victoryName != null && victoryName.Count != 0)
        {
            // The same counter indexes victoryScore, which holds because ShowList adds both lists
            // in pairs.
            for (int i = 0; i < victoryName.Count; i++)
            {
                GameObject.Destroy(victoryName[i].gameObject);
                GameObject.Destroy(victoryScore[i].gameObject);
            }
        }

        if (killName != null && killName.Count != 0)
        {
            for (int i = 0; i < killName.Count; i++)
            {
                GameObject.Destroy(killName[i].gameObject);
                GameObject.Destroy(killScore[i].gameObject);
            }
        }

        if (victoryName.Count != 0)
        {
            victoryName.Clear();
        }
        if (victoryScore.Count != 0)
        {
            victoryScore.Clear();
        }
        if (killName.Count != 0)
        {
            killName.Clear();
        }
        if (killScore.Count != 0)
        {
            killScore.Clear();
        }
    }

    /// <summary>
    /// Eases toward page index. The lerp factor is Time.deltaTime * 5, so each frame covers about 5
    /// * dt of the remaining gap. Example: translateX 800, index 1, x 0 and dt 0.02 give a factor
    /// of 0.1, so x becomes -80 and then -152 on the next frame.
    /// </summary>
    public void UpdatePic()
    {
        int i = index;
        float posX = Mathf.Lerp(gameObject.transform.localPosition.x, -translateX * i, Time.deltaTime * 5);
        gameObject.transform.localPosition = new Vector3(posX, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        // The panel moves by posX while clipOffset moves by -posX, so the clip window stays fixed
        // on screen while the content under it slides.
        GetComponent<UIPanel>().clipOffset = new Vector2(-posX, GetComponent<UIPanel>().clipOffset.y);
    }

    /// <summary>
    /// Builds one name row and one score row for each entry by cloning the hidden template labels
    /// next to them. Rows are appended: ClearList must run first, or the new rows land on top of
    /// the old ones at the same positions.
    /// </summary>
    public void ShowList()
    {
        if (User.Local.VictoryList != null)
        {
            int VictoryCount = User.Local.VictoryList.Count;
            int KillCount = User.Local.KillList.Count;

            for (int i = 0; i < VictoryCount; i++)
            {
                GameObject victoryName_ = GameObject.Instantiate(victoryNameLabel.gameObject) as GameObject;
                UILabel Vc_ = victoryName_.transform.GetComponent<UILabel>();
                // The local player's own row is wrapped in NGUI [b] bold markup when its userId
                // matches PrimaryKey.
                if (User.Local.VictoryList[i].userId.Equals(User.Local.PrimaryKey))
                {
                    Vc_.text = "[b]" + GL.GetNameColor(User.Local.VictoryList[i].nickName, User.Local.VictoryList[i].nameColor) + "[/b]";
                }
                else
                {
                    Vc_.text = GL.GetNameColor(User.Local.VictoryList[i].nickName, User.Local.VictoryList[i].nameColor);
                }
                // The parent is set before the local position and scale so that both are read in
                // the grid's space. Rows step down 40 units each, so i = 3 lands at y = -120.
                victoryName_.transform.parent = victoryNameLabel.transform.parent;
                victoryName_.transform.localPosition = new Vector3(-120, 0 - 40 * i);
                victoryName_.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                victoryName.Add(victoryName_);

                GameObject victoryScore_ = GameObject.Instantiate(victoryScoreLabel.gameObject) as GameObject;
                UILabel Vs_ = victoryScore_.transform.GetComponent<UILabel>();
                // Language 1 selects one suffix for the victory count, and every other value
                // selects " Win".
                if (GL.Language == 1)
                {
                    Vs_.text = "" + User.Local.VictoryList[i].score + " 局";
                }
                else
                {
                    Vs_.text = "" + User.Local.VictoryList[i].score + " Win";
                }
                victoryScore_.transform.parent = victoryScoreLabel.transform.parent;
                victoryScore_.transform.localPosition = new Vector3(40, 0 - 40 * i);
                victoryScore_.transform.localScale = Vector3.one;
                victoryScore.Add(victoryScore_);
            }

            // Mirrors the victory loop with the kill list's templates and suffixes.
            for (int i = 0; i < KillCount; i++)
            {
                GameObject killName_ = GameObject.Instantiate(killNameLabel.gameObject) as GameObject;
                UILabel Kp_ = killName_.transform.GetComponent<UILabel>();
                if (User.Local.KillList[i].userId.Equals(User.Local.PrimaryKey))
                {
                    Kp_.text = "[b]" + GL.GetNameColor(User.Local.KillList[i].nickName, User.Local.KillList[i].nameColor) + "[/b]";
                }
                else
                {
                    Kp_.text = GL.GetNameColor(User.Local.KillList[i].nickName, User.Local.KillList[i].nameColor);
                }
                killName_.transform.parent = killNameLabel.transform.parent;
                killName_.transform.localPosition = new Vector3(-120, 0 - 40 * i);
                killName_.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                killName.Add(killName_);

                GameObject killScore_ = GameObject.Instantiate(killScoreLabel.gameObject) as GameObject;
                UILabel Ks_ = killScore_.transform.GetComponent<UILabel>();
                if (GL.Language == 1)
                {
                    Ks_.text = "" + User.Local.KillList[i].score + " 人";
                }
                else
                {
                    Ks_.text = "" + User.Local.KillList[i].score + " Kill";
                }

                killScore_.transform.parent = killScoreLabel.transform.parent;
                killScore_.transform.localPosition = new Vector3(40, 0 - 40 * i);
                killScore_.transform.localScale = Vector3.one;
                killScore.Add(killScore_);
            }
        }

        // These three run even when VictoryList is null, so the models and top-three names then
        // keep their previous state.
        GetSeekName();
        ShowCosplay();
        BestList();
    }

    /// <summary>
    /// Copies scores and nicknames into the rank lists. Sort followed by Reverse orders the scores
    /// high to low, so [3, 7, 5] becomes [7, 5, 3]. The names are sorted alphabetically in their
    /// own list, and the kill names are not sorted.
    /// </summary>
    public void Sort()
    {
        int VictoryCount = User.Local.VictoryList.Count;
        for (int i = 0; i < VictoryCount; i++)
        {
            rankVictoryScore.Add(User.Local.VictoryList[i].score);
            rankVictoryName.Add(User.Local.VictoryList[i].nickName);
        }
        rankVictoryScore.Sort();
        rankVictoryScore.Reverse();
        rankVictoryName.Sort();

        int KillCount = User.Local.KillList.Count;
        for (int i = 0; i < KillCount; i++)
        {
            rankKillScore.Add(User.Local.KillList[i].score);
            rankKillName.Add(User.Local.KillList[i].nickName);
        }
        rankKillScore.Sort();
        rankKillScore.Reverse();
    }

    /// <summary>
    /// Writes the first up-to-three nicknames in list order, using the same count cases as
    /// GetSeekName. Labels past the list's length are not cleared.
    /// </summary>
    public void BestList()
    {
        if (User.Local.VictoryList != null)
        {
            if (User.Local.VictoryList.Count == 1)
            {
                labelVictoryNO1.text = User.Local.VictoryList[0].nickName;
            }
            if (User.Local.VictoryList.Count == 2)
            {
                labelVictoryNO1.text = User.Local.VictoryList[0].nickName;
                labelVictoryNO2.text = User.Local.VictoryList[1].nickName;
            }
            if (User.Local.VictoryList.Count >= 3)
            {
                labelVictoryNO1.text = User.Local.VictoryList[0].nickName;
                labelVictoryNO2.text = User.Local.VictoryList[1].nickName;
                labelVictoryNO3.text = User.Local.VictoryList[2].nickName;
            }


            if (User.Local.KillList.Count == 1)
            {
                labelKillNO1.text = User.Local.KillList[0].nickName;
            }
            if (User.Local.KillList.Count == 2)
            {
                labelKillNO1.text = User.Local.KillList[0].nickName;
                labelKillNO2.text = User.Local.KillList[1].nickName;
            }
            if (User.Local.KillList.Count >= 3)
            {
                labelKillNO1.text = User.Local.KillList[0].nickName;
                labelKillNO2.text = User.Local.KillList[1].nickName;
                labelKillNO3.text = User.Local.KillList[2].nickName;
            }
        }
    }

    /// <summary>
    /// First turns off every model under each slot, then turns each slot root back on, so the
    /// containers are active but empty. Then, for each non-null name, it enables the child of that
    /// name, or the child "boy" when no child has that name; a slot whose name is null stays empty.
    /// </summary>
    public void ShowCosplay()
    {
        victoryCosplayNO1.gameObject.SetActiveRecursively(false);
        victoryCosplayNO2.gameObject.SetActiveRecursively(false);
        victoryCosplayNO3.gameObject.SetActiveRecursively(false);
        killCosplayNO1.gameObject.SetActiveRecursively(false);
        killCosplayNO2.gameObject.SetActiveRecursively(false);
        killCosplayNO3.gameObject.SetActiveRecursively(false);

        victoryCosplayNO1.gameObject.SetActive(true);
        victoryCosplayNO2.gameObject.SetActive(true);
        victoryCosplayNO3.gameObject.SetActive(true);
        killCosplayNO1.gameObject.SetActive(true);
        killCosplayNO2.gameObject.SetActive(true);
        killCosplayNO3.gameObject.SetActive(true);

        if (seekVictoryName1 != null)
        {
            if (victoryCosplayNO1.transform.FindChild(seekVictoryName1) != null)
            {
                victoryCosplayNO1.transform.FindChild(seekVictoryName1).gameObject.SetActiveRecursively(true);
            }
            else
            {
                victoryCosplayNO1.transform.FindChild("boy").gameObject.SetActiveRecursively(true);
            }
        }
        if (seekVictoryName2 != null)
        {
            if (victoryCosplayNO2.transform.FindChild(seekVictoryName2) != null)
            {
                victoryCosplayNO2.transform.FindChild(seekVictoryName2).gameObject.SetActiveRecursively(true);
            }
            else
            {
                victoryCosplayNO2.transform.FindChild("boy").gameObject.SetActiveRecursively(true);
            }
        }
        if (seekVictoryName3 != null)
        {
            if (victoryCosplayNO3.transform.FindChild(seekVictoryName3) != null)
            {
                victoryCosplayNO3.transform.FindChild(seekVictoryName3).gameObject.SetActiveRecursively(true);
            }
            else
            {
                victoryCosplayNO3.transform.FindChild("boy").gameObject.SetActiveRecursively(true);
            }
        }


        if (seekKillName1 != null)
        {
            if (killCosplayNO1.transform.FindChild(seekKillName1) != null)
            {
                killCosplayNO1.transform.FindChild(seekKillName1).gameObject.SetActiveRecursively(true);
            }
            else
            {
                killCosplayNO1.transform.FindChild("boy").gameObject.SetActiveRecursively(true);
            }
        }
        if (seekKillName2 != null)
        {
            if (killCosplayNO2.transform.FindChild(seekKillName2) != null)
            {
                killCosplayNO2.transform.FindChild(seekKillName2).gameObject.SetActiveRecursively(true);
            }
            else
            {
                killCosplayNO2.transform.FindChild("boy").gameObject.SetActiveRecursively(true);
            }
        }
        if (seekKillName3 != null)
        {
            if (killCosplayNO3.transform.FindChild(seekKillName3) != null)
            {
                killCosplayNO3.transform.FindChild(seekKillName3).gameObject.SetActiveRecursively(true);
            }
            else
            {
                killCosplayNO3.transform.FindChild("boy").gameObject.SetActiveRecursively(true);
            }
        }
    }

    /// <summary>
    /// Fills the local player's own rows on both pages. The nickname is shown first and is replaced
    /// only when the matching leaderboard info exists.
    /// </summary>
    public void SelfList()
    {
        labelVictorySelfName.text = User.Local.NickName;
        labelKillSelfName.text = User.Local.NickName;

        if (User.Local.UserVictoryLeaderboradInfos != null)
        {
            // Only ranks 1 to 500 show a place. Example: rank 37 shows "#37" in English, while 0,
            // a negative rank or 501 shows the not-listed text.
            if (User.Local.UserVictoryLeaderboradInfos.rank <= 500 && User.Local.UserVictoryLeaderboradInfos.rank > 0)
            {
                if (GL.Language == 1)
                {
                    labelOnVictoryList.text = "第" + User.Local.UserVictoryLeaderboradInfos.rank + "名";
                }
                else
                {
                    labelOnVictoryList.text = "#" + User.Local.UserVictoryLeaderboradInfos.rank;
                }
            }
            else
            {
                if (GL.Language == 1)
                {
                    labelOnVictoryList.text = "未上榜";
                }
                else
                {
                    labelOnVictoryList.text = "Not\nlisted";
                }
            }

            labelVictorySelfName.text = User.Local.UserVictoryLeaderboradInfos.nickName;
            labelVictorySelfName.text = GL.GetNameColor(User.Local.UserVictoryLeaderboradInfos.nickName, User.Local.UserVictoryLeaderboradInfos.nameColor);

            // The Language 1 suffix here has no leading space, unlike the default text set in
            // Awake.
            if (GL.Language == 1)
            {
                labelVictorySelfGrade.text = User.Local.UserVictoryLeaderboradInfos.score.ToString() + "局";
            }
            else
            {
                labelVictorySelfGrade.text = User.Local.UserVictoryLeaderboradInfos.score.ToString() + " Win";

            }
        }

        // Same rules as the victory block, applied to the kill leaderboard info and labels.
        if (User.Local.UserKillLeaderboradInfos != null)
        {
            if (User.Local.UserKillLeaderboradInfos.rank <= 500 && User.Local.UserKillLeaderboradInfos.rank > 0)
            {
                if (GL.Language == 1)
                {
                    labelOnKillList.text = "第" + User.Local.UserKillLeaderboradInfos.rank + "名";
                }
                else
                {
                    labelOnKillList.text = "#" + User.Local.UserKillLeaderboradInfos.rank;
                }
            }
            else
            {
                if (GL.Language == 1)
                {
                    labelOnKillList.text = "未上榜";
                }
                else
                {
                    labelOnKillList.text = "Not\nlisted";
                }
            }

            labelKillSelfName.text = User.Local.UserKillLeaderboradInfos.nickName;
            labelKillSelfName.text = GL.GetNameColor(User.Local.UserKillLeaderboradInfos.nickName, User.Local.UserKillLeaderboradInfos.nameColor);

            if (GL.Language == 1)
            {
                labelKillSelfGrade.text = User.Local.UserKillLeaderboradInfos.score.ToString() + "人";
            }
            else
            {
                labelKillSelfGrade.text = User.Local.UserKillLeaderboradInfos.score.ToString() + " Kill";


            }
        }
    }
}
