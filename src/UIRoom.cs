/*
 * Drives the room panel, which has two halves: a join form that takes a 4 to 6 digit room
 * password, and a create-room setup with map, match type, AI, voice and friend-invite choices.
 * Both forms send the same password field to User.Local. On success, OnStartMatchingSuccess either
 * opens the create setup (when GamePlayURL is "-1") or invites the selected friends, connects to
 * the game-play server and enters the ready state. Map checkmarks and selectMapIDs are kept in
 * step by ClickSelectMapId. Friend checkmarks, selectFriends, currFriendNum and isCheckAll are
 * kept in step by CheckAllBtn and rebuilt by OnFriendUpdate each time the panel is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.dorsavik.protobuf;

public class UIRoom : MonoBehaviour
{

    private GameObject CreateRoomPanel;
    private GameObject JoinRoomPanel;

    private GameObject creatRoomBtn;
    private GameObject closeBtn;
    private GameObject addAIBtn;
    private GameObject voiceChatBtn;
    private GameObject rightBtn;
    private GameObject leftBtn;

    private GameObject checkmark_Ai;
    private GameObject checkmark_Chat;

    /// <summary>
    /// Toggled by AddAI together with checkmark_Ai, and passed to both CreatRoom and EnterReady.
    /// </summary>
    private bool isAddAI = true;
    private bool isVoiceChat = true;

    /// <summary>
    /// Carousel position from 0 to 10, wrapped by OnClickRight and OnClickLeft and turned into
    /// currentMap in GamePlayConnectAndEnterReady.
    /// </summary>
    private int mapId = 0;
    private int currentMap = 0;

    private UILabel password;

    private MapChangeScrollView changeView;

    /// <summary>
    /// Keyed by the map item's GameObject name, which must also parse as an int map id because the
    /// same name is added to selectMapIDs.
    /// </summary>
    private Dictionary<string, MapItem> MapSeletion = new Dictionary<string, MapItem>();
    /// <summary>
    /// Holds the id of every map whose checkmark is on; it starts with all maps and
    /// ClickSelectMapId never lets it drop below one entry.
    /// </summary>
    public List<int> selectMapIDs = new List<int>();

    public static int index = 0;

    private UIPopupList popupList;
    private UILabel currentMatchLabel;
    /// <summary>
    /// 0, 1 or 2, matching the popup item order set in OnChangeLanguage; it is sent to the server
    /// as currentMatchIndex + 1.
    /// </summary>
    private int currentMatchIndex = 0;

    /// <summary>
    /// Wraps one map entry of the carousel; it is a struct, so each dictionary value is its own
    /// copy of the references taken in Init.
    /// </summary>
    struct MapItem
    {
        public GameObject mapItem;
        public UILabel mapName;
        public GameObject checkBtn;
        public GameObject checkmark;

        /// <summary>
        /// Looks up the label and check children by path and starts the entry checked, matching the
        /// fact that Awake puts every map id into selectMapIDs.
        /// </summary>
        public void Init(GameObject item)
        {
            mapItem = item;
            mapName = item.transform.FindChild("Label").GetComponent<UILabel>();
            checkBtn = item.transform.FindChild("check").gameObject;
            checkmark = item.transform.FindChild("check/checkmark").gameObject;

            checkmark.SetActive(true);
        }

        /// <summary>
        /// return isActive.
        /// </summary>
        public bool ChangeCheckmark()
        {
            bool isActive = !checkmark.activeSelf;
            checkmark.SetActive(isActive);

            return isActive;
        }
    }

    private GameObject checkAllBtn;
    private GameObject checkmark_checkAll;

    private GameObject friendItemBase;
    private GameObject friendLiseGrid;
    private GameObject NoItems;

    private UILabel friendSelectNum;

    /// <summary>
    /// Friend count from the last OnFriendUpdate; currFriendNum reaching it is what turns
    /// isCheckAll back on.
    /// </summary>
    private int maxFriendNum;
    private int currFriendNum;
    private bool isCheckAll = true;

    public List<PBFriend> selectFriends = new List<PBFriend>();

    /// <summary>
    /// One row of the friend list; Init with a GameObject builds a new row, while the
    /// three-argument Init refills an existing row and needs the child references already set.
    /// </summary>
    [SerializeField]
    struct FriendItem
    {
        public GameObject friendItem;
        public string friendId;
        public string friendName;
        public GameObject checkBtn;
        public GameObject checkmark;
        public UILabel friendNameLabel;
        public PBFriend pbFriend;

        public void Init(GameObject item, string id, string name, PBFriend friend)
        {
            friendItem = item;
            friendId = id;
            friendName = name;
            checkBtn = item.transform.FindChild("check").gameObject;
            checkmark = item.transform.FindChild("check/checkmark").gameObject;
            friendNameLabel = item.transform.FindChild("friendName").GetComponent<UILabel>();
            friendNameLabel.text = name;

            pbFriend = friend;

            checkmark.SetActive(true);
        }

        /// <summary>
        /// Rebinds a reused row to another friend and re-checks it, because OnFriendUpdate resets
        /// the selection to everyone.
        /// </summary>
        public void Init(string id, string name, PBFriend friend)
        {
            friendId = id;
            friendName = name;
            pbFriend = friend;
            friendNameLabel.text = name;

            checkmark.SetActive(true);
        }
        /// <summary>
        /// return isActive.
        /// </summary>
        public bool ChangeCheckmark()
        {
            bool isActive = !checkmark.activeSelf;
            checkmark.SetActive(isActive);
            return isActive;
        }
    }

    /// <summary>
    /// Index i holds the row whose GameObject is named i.ToString(), which is how CheckAllBtn maps
    /// a clicked check button back to its row.
    /// </summary>
    private List<FriendItem> friendItems = new List<FriendItem>();

    private GameObject joinRoomBtn;
    private UIInput joinPassword;

    /// <summary>
    /// Caches every widget by hierarchy path, so renaming a child in the prefab makes Find return
    /// null and the following .gameObject throw.
    /// </summary>
    void Awake()
    {
        CreateRoomPanel = transform.Find("CreateRoom").gameObject;
        JoinRoomPanel = transform.Find("JoinRoom").gameObject;

        creatRoomBtn = transform.Find("CreateRoom/FriendList/creatRoom").gameObject;
        closeBtn = transform.Find("close").gameObject;
        addAIBtn = transform.Find("CreateRoom/RoomSelect/check_addAI").gameObject;
        leftBtn = transform.Find("CreateRoom/RoomSelect/leftBtn").gameObject;
        rightBtn = transform.Find("CreateRoom/RoomSelect/rightBtn").gameObject;
        voiceChatBtn = transform.Find("CreateRoom/RoomSelect/check_voiceChat").gameObject;

        checkmark_Ai = transform.Find("CreateRoom/RoomSelect/check_addAI/checkmark").gameObject;
        checkmark_Chat = transform.Find("CreateRoom/RoomSelect/check_voiceChat/checkmark").gameObject;

        password = transform.Find("CreateRoom/RoomSelect/roomPassword/password").GetComponent<UILabel>();
        changeView = transform.Find("CreateRoom/RoomSelect/Map/map").GetComponent<MapChangeScrollView>();

        popupList = transform.Find("CreateRoom/RoomSelect/Camp/matchType/matchType").GetComponent<UIPopupList>();
        currentMatchLabel = transform.Find("CreateRoom/RoomSelect/Camp/CampLabel").GetComponent<UILabel>();

        checkAllBtn = transform.Find("CreateRoom/FriendList/FriendListPanel/Content/Down/checkAll").gameObject;
        checkmark_checkAll = transform.Find("CreateRoom/FriendList/FriendListPanel/Content/Down/checkAll/checkmark").gameObject;
        friendItemBase = transform.Find("CreateRoom/FriendList/FriendListPanel/Content/Item_friendList").gameObject;
        friendLiseGrid = transform.Find("CreateRoom/FriendList/FriendListPanel/Content/ScrollView/Grid").gameObject;
        NoItems = transform.Find("CreateRoom/FriendList/FriendListPanel/Content/NoItems").gameObject;
        friendSelectNum = transform.Find("CreateRoom/FriendList/FriendListPanel/Content/FriendsNum").GetComponent<UILabel>();

        joinRoomBtn = transform.Find("JoinRoom/joinRoom").gameObject;
        joinPassword = transform.Find("JoinRoom/room/password").GetComponent<UIInput>();

        // CheckAllBtn is shared with each friend row's check button and tells them apart by
        // GameObject name.
        UIEventListener.Get(creatRoomBtn).onClick = CreatRoom;
        UIEventListener.Get(closeBtn).onClick = Close;
        UIEventListener.Get(addAIBtn).onClick = AddAI;
        UIEventListener.Get(voiceChatBtn).onClick = VoiceChat;
        // The left arrow is wired to OnClickRight and the right arrow to OnClickLeft; each handler
        // scrolls the carousel and steps mapId.
        UIEventListener.Get(leftBtn).onClick = OnClickRight;
        UIEventListener.Get(rightBtn).onClick = OnClickLeft;
        UIEventListener.Get(checkAllBtn).onClick = CheckAllBtn;
        UIEventListener.Get(joinRoomBtn).onClick = JoinRoom;

        checkAllBtn = transform.Find("CreateRoom/FriendList/FriendListPanel").gameObject;

        Transform tm = transform.Find("CreateRoom/RoomSelect/Map/map/UIWrap Content");
        // One struct value is reused, and Init overwrites every field on each pass, so each Add
        // stores a separate copy.
        MapItem mapitem = new MapItem();
        for (int i = 0; i < tm.childCount; i++)
        {
            mapitem.Init(tm.GetChild(i).gameObject);
            // A repeated child name makes Dictionary.Add throw, and a non-numeric name makes
            // int.Parse throw on the next line.
            MapSeletion.Add(tm.GetChild(i).name, mapitem);

            UIEventListener.Get(mapitem.checkBtn).onClick = ClickSelectMapId;
            selectMapIDs.Add(int.Parse(tm.GetChild(i).name));
        }

        // Fills the match-type popup with localized text once now, then again whenever the
        // language changes.
        OnChangeLanguage();
        User.Local.ChangeLanguage += OnChangeLanguage;
    }

    private void OnDestroy()
    {
        User.Local.ChangeLanguage -= OnChangeLanguage;
    }

    /// <summary>
    /// Each time the panel opens it rebuilds the friend list with everyone selected and shows the
    /// join form first.
    /// </summary>
    private void OnEnable()
    {
        OnFriendUpdate();

        JoinRoomPanel.SetActive(true);
        CreateRoomPanel.SetActive(false);
    }

    /// <summary>
    /// The clicked object is the map's check button, so its parent's name is the dictionary key and
    /// map id.
    /// </summary>
    private void ClickSelectMapId(GameObject go)
    {
        string key = go.transform.parent.name;
        if (MapSeletion.ContainsKey(key))
        {
            // Keeps at least one map selected: with one id left, a click on a checked map is
            // ignored. For example, if only map 11012 is checked, clicking it leaves it checked.
            if (selectMapIDs.Count == 1)
            {
                if (MapSeletion[key].checkmark && MapSeletion[key].checkmark.activeSelf)
                {
                    Debug.Log("只剩一个地图了" + MapSeletion[key].checkmark.activeSelf);
                    return;
                }
            }

            // ChangeCheckmark returns the new state, so true adds the id and false removes it.
            if (MapSeletion[key].ChangeCheckmark())
            {
                selectMapIDs.Add(int.Parse(key));
            }
            else
            {
                selectMapIDs.Remove(int.Parse(key));
            }
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Close(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.mainButton);
        }
        // Clears the typed password and puts the prompt text back before hiding, so the next open
        // starts empty.
        joinPassword.value = string.Empty;
        joinPassword.GetComponent<UILabel>().text = "请输入6位数字...";
        gameObject.SetActive(false);
    }

    public void JoinRoom(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject,AudioCfg.Audio.mainButton);
        }

        // Lengths 4, 5 and 6 pass; empty or any other length shows the same toast and sends
        // nothing.
        if (string.IsNullOrEmpty(joinPassword.value))
        {
            Helper.ToastShow("02402");
            return;
        }
        if (joinPassword.value.Length > 6 || joinPassword.value.Length < 4)
        {
            Helper.ToastShow("02402");
            return;
        }

        // OnStartMatchingSuccess runs when the server answers, and the same callback serves room
        // creation.
        User.Local.JoinRoom(joinPassword.value, OnStartMatchingSuccess);

        if (GL.isUseTD)
        {
            Dictionary<string, object> para = new Dictionary<string, object>();
            para.Add("加入房间", 1);
            TalkingDataGA.OnEvent("房间", para);
        }
    }

    public void OnClickRight(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject,AudioCfg.Audio.mainButton);
        }
        changeView.ShowLeft();

        // Wraps forward: at 10 the value goes to -1 and then +1, so it becomes 0.
        if (mapId == 10)
        {
            mapId = -1;
        }
        mapId = mapId + 1;
    }

    public void OnClickLeft(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject,AudioCfg.Audio.mainButton);
        }
        changeView.ShowRight();

        // Wraps backward: at 0 the value goes to 11 and then -1, so it becomes 10.
        if (mapId == 0)
        {
            mapId = 11;
        }
        mapId = mapId - 1;
    }

    public void CreatRoom(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject,AudioCfg.Audio.mainButton);
        }

        // Room creation reuses the join form's password field and the same 4 to 6 length rule.
        if (string.IsNullOrEmpty(joinPassword.value))
        {
            Helper.ToastShow("02402");
            return;
        }
        if (joinPassword.value.Length > 6 || joinPassword.value.Length < 4)
        {
            Helper.ToastShow("02402");
            return;
        }
        // Sets the game mode before the request, so it is already in place when the success
        // callback starts the game connection.
        GameCtrlManager.gameMode = GameMode.Normal;
        User.Local.CreatRoom(joinPassword.value, isAddAI, OnStartMatchingSuccess);

        if (GL.isUseTD)
        {
            Dictionary<string, object> para = new Dictionary<string, object>();
            para.Add("创建房间", 1);
            TalkingDataGA.OnEvent("房间", para);
        }
    }

    public void AddAI(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject,AudioCfg.Audio.mainButton);
        }
        isAddAI = !isAddAI;
        checkmark_Ai.SetActive(isAddAI);
    }

    public void VoiceChat(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject,AudioCfg.Audio.mainButton);
        }
        isVoiceChat = !isVoiceChat;
        checkmark_Chat.SetActive(isVoiceChat);
    }

    public void CheckAllBtn(GameObject go)
    {
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
        }

        // A click on the select-all box sets every row to the new state, and currFriendNum jumps
        // to maxFriendNum or 0.
        if (go.name.Equals("checkAll"))
        {
            isCheckAll = !isCheckAll;
            checkmark_checkAll.SetActive(isCheckAll);
            if (isCheckAll)
            {
                currFriendNum = maxFriendNum;
                // Only rows whose state differs are toggled, so selectFriends gets no duplicate
                // adds and no removals of absent friends.
                for (int i = 0; i < friendItems.Count; i++)
                {
                    //设置为选中
                    if (!friendItems[i].checkmark.activeSelf)
                    {
                        friendItems[i].ChangeCheckmark();
                        selectFriends.Add(friendItems[i].pbFriend);
                    }
                }
            }
            else
            {
                currFriendNum = 0;
                for (int i = 0; i < friendItems.Count; i++)
                {
                    //设置为未选中
                    if (friendItems[i].checkmark.activeSelf)
                    {
                        friendItems[i].ChangeCheckmark();
                        selectFriends.Remove(friendItems[i].pbFriend);
                    }
                }
            }
        }
        else if (go.name.Equals("check"))
        {
            int id = int.Parse(go.transform.parent.name);
            bool ret = friendItems[id].ChangeCheckmark();
            // Unchecking any single row also clears the select-all box.
            if (!ret)
            {
                selectFriends.Remove(friendItems[id].pbFriend);
                currFriendNum--;
                if (isCheckAll)
                {
                    isCheckAll = false;
                    checkmark_checkAll.SetActive(isCheckAll);
                }
            }
            else
            {
                selectFriends.Add(friendItems[id].pbFriend);

                // The count goes up only while select-all is off, and once every row is checked
                // again, select-all turns back on. For example, with 5 friends and 4 checked,
                // checking the fifth gives 5 == 5.
                if (!isCheckAll)
                {
                    currFriendNum++;
                    if (currFriendNum == maxFriendNum)
                    {
                        isCheckAll = true;
                        checkmark_checkAll.SetActive(isCheckAll);
                    }
                }
            }
        }

        // Uses NGUI color tags, so three of five friends show as a colored "3" followed by " /5".
        friendSelectNum.text = "[FF4500]" + currFriendNum + "[000000] /" + maxFriendNum;
    }

    private void OnStartMatchingSuccess()
    {

        Debug.Log("返回匹配成功消息：startMatchingMsg.RoomId=======" + URLConfig.roomID + "        startMatchingMsg.FightIpPort======" + "" + URLConfig.GamePlayURL);

        // A GamePlayURL of "-1" only opens the create setup, copying the password into its label;
        // any other URL means a room exists and the game connection starts.
        if (URLConfig.GamePlayURL.Equals("-1"))
        {
            password.text = joinPassword.value;
            JoinRoomPanel.SetActive(false);
            CreateRoomPanel.SetActive(true);
        }
        else
        {
            // Invitations go out only from the create setup and only when at least one friend is
            // selected.
            if (CreateRoomPanel.activeSelf && selectFriends.Count > 0)
            {
                User.Local.InvitFriends(URLConfig.GamePlayURL, joinPassword.value, currentMatchIndex+1, selectFriends, null);
            }
            StartCoroutine(GamePlayConnectAndEnterReady());
            GL.isCustomRoom = true;
        }
    }

    /// <summary>
    /// Runs the connection over several frames: it starts Connect, waits one frame at a time while
    /// isConnecting, then either shows the disconnect UI and stops, or sends EnterReady.
    /// </summary>
    IEnumerator GamePlayConnectAndEnterReady()
    {
        MessageProcesser_GamePlay.Instance.Connect();

        while (MessageProcesser_GamePlay.Instance.isConnecting)
        {
            yield return new WaitForEndOfFrame();
        }
        if (!MessageProcesser_GamePlay.Instance.isConnected)
        {
            UIMgr.GetInstance().ShowDiscon();
            Debug.Log("MessageProcesser_GamePlay.Instance.isConnected=====" + MessageProcesser_GamePlay.Instance.isConnected);
            yield break;
        }
        // Maps the carousel index to a map number; index 0 gives 0, and any value outside 0 to 10
        // leaves currentMap as it was.
        switch (mapId)
        {
            case 0:
                currentMap = 0;
                break;
            case 1:
                currentMap = 11012;
                break;
            case 2:
                currentMap = 11013;
                break;
            case 3:
                currentMap = 11017;
                break;
            case 4:
                currentMap = 11018;
                break;
            case 5:
                currentMap = 11019;
                break;
            case 6:
                currentMap = 11020;
                break;
            case 7:
                currentMap = 11021;
                break;
            case 8:
                currentMap = 11022;
                break;
            case 9:
                currentMap = 11023;
                break;
            case 10:
                currentMap = 11024;
                break;
        }
        // The map list sent is selectMapIDs, and the match type is again currentMatchIndex + 1.
        User.Local.EnterReady(User.Local.PrimaryKey, selectMapIDs, URLConfig.roomID, isAddAI, false, currentMatchIndex + 1, true, OnEnterReadySuccess);
    }

    /// <summary>
    /// Swaps the lobby panels for the game and chat panels, starts looping background music, and
    /// then reports the scene as entered.
    /// </summary>
    void OnEnterReadySuccess()
    {
        Debug.Log("进入游戏成功··················································");
        joinPassword.GetComponent<UILabel>().text = "请输入4-6位数字";

        NGUITools.SetActive(UIMgr.GetInstance().GamePanel, true);
        NGUITools.SetActive(UIMgr.GetInstance().ChatPanel, true);
        NGUITools.SetActive(UIMgr.GetInstance().MainPanel, false);
        NGUITools.SetActive(UIMgr.GetInstance().RoomPanel, false);
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayBackAudio("人类背景音乐02",true);
        }
        User.Local.EnterSceneComplete(null);

    }

    /// <summary>
    /// Matches by substring of the chosen popup text; text with none of the three patterns leaves
    /// currentMatchIndex unchanged.
    /// </summary>
    public void ChangeMatchType(string info)
    {
        if (info.Contains("4 vs 12"))
        {
            currentMatchIndex = 2;
        }
        else if (info.Contains("5 vs 10"))
        {
            currentMatchIndex = 1;
        }
        else if (info.Contains("8 vs 8"))
        {
            currentMatchIndex = 0;
        }
    }

    public void OnChangeLanguage()
    {
        // Item order fixes the index meaning: items 0, 1 and 2 correspond to the 8 vs 8, 5 vs 10
        // and 4 vs 12 cases in ChangeMatchType.
        popupList.items[2] = Localization.Get("07083");
        popupList.items[1] = Localization.Get("07084");
        popupList.items[0] = Localization.Get("07085");

        // Reselects the item at the current index, so the label shows the same match type in the
        // new language.
        popupList.value = popupList.items[currentMatchIndex];
        currentMatchLabel.text = popupList.value;
    }

    /// <summary>
    /// Rebuilds the friend rows from User.Local.friendsUpdate: it refills existing rows by index,
    /// creates new rows from the template, and destroys any extra rows from the end.
    /// </summary>
    public void OnFriendUpdate()
    {
        maxFriendNum = User.Local.friendsUpdate.friendList.Count;
        currFriendNum = maxFriendNum;
        // The selection is reset to every friend, matching each row's Init turning its checkmark
        // on.
        selectFriends.Clear();

        for (int i = 0; i < User.Local.friendsUpdate.friendList.Count; i++)
        {
            if (i < friendItems.Count)
            {
                // FriendItem is a struct, so the list element is copied out, changed, and written
                // back; changing friendItems[i] directly would not compile.
                FriendItem existing = friendItems[i];
                existing.Init(User.Local.friendsUpdate.friendList[i].friendId, User.Local.friendsUpdate.friendList[i].friendName, User.Local.friendsUpdate.friendList[i]);
                friendItems[i] = existing;
            }
            else
            {
                GameObject go = NGUITools.AddChild(friendLiseGrid, friendItemBase);
                go.SetActive(true);
                // The index-as-name is what CheckAllBtn parses to find this row.
                go.name = i.ToString();
                FriendItem item = new FriendItem();
                item.Init(go, User.Local.friendsUpdate.friendList[i].friendId, User.Local.friendsUpdate.friendList[i].friendName, User.Local.friendsUpdate.friendList[i]);
                friendItems.Add(item);
                UIEventListener.Get(item.checkBtn).onClick = CheckAllBtn;
            }

            selectFriends.Add(User.Local.friendsUpdate.friendList[i]);
        }
        // With 5 rows and 3 friends, rows 4 and then 3 are destroyed, walking from the end so
        // earlier indices stay valid.
        if (User.Local.friendsUpdate.friendList.Count < friendItems.Count)
        {
            for (int i = friendItems.Count - 1; i >= User.Local.friendsUpdate.friendList.Count; i--)
            {
                Destroy(friendItems[i].friendItem);
                friendItems.Remove(friendItems[i]);
            }
        }
        if (User.Local.friendsUpdate.friendList.Count == 0)
            NoItems.SetActive(true);
        else
            NoItems.SetActive(false);

        //选择所有人
        friendSelectNum.text = "[FF4500]" + currFriendNum + "[000000] /" + maxFriendNum;

        // Re-lays out the grid after rows were added or destroyed.
        friendLiseGrid.GetComponent<UIGrid>().Reposition();
    }
}
