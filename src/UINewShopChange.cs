/*
 * Builds a parts shop with one tab and scroll page per map, fills each page with part cells, and
 * shows owned versus total parts for the chosen map. Awake creates the tabs before the cells,
 * because CreateObject finds each page by its map-id name. It then loads the per-map counts from
 * user storage. A purchase starts in OnClickBuyShape, or when Update sees the GL.isGetFreeObject
 * flag, and calls User.Local.ChangeShape. Its callback, ChangeShapeSuccess, reveals the new part,
 * raises the count and opens the shared popup. isBuying blocks repeat purchases until that
 * callback path clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UINewShopChange : MonoBehaviour {
    GameObject mapToggleBase;
    GameObject scenesScrollBase;
    Transform scenesScroll;
    GameObject sceneObjectBase;
    private Transform shape3D;
    private GameObject objects;
    private GameObject model;
    private GameObject select;
    /// <summary>
    /// Set when a paid request starts; cleared only in ChangeShapeSuccess's early return or at the
    /// end of ShowShape.
    /// </summary>
    private bool isBuying = false;
    List<GameObject> mapToggles = new List<GameObject>();
    Dictionary<int, int> hadObjectsDic = new Dictionary<int, int>();                  // 每张地图已获部件
    Dictionary<int, int> allObjectsDic = new Dictionary<int, int>();                  // 每张地图总部件
    /// <summary>
    /// Cells from CreateObject, each named with its part id so GetObjectByID and ChangeName can
    /// turn the name back into the id.
    /// </summary>
    List<GameObject> allObjects = new List<GameObject>();                             // 所有部件
    private UILabel totalObjectsNum;
    private UILabel hadObjectsNum;
    private UISlider rate;
    private UILabel ticketNum;
    /// <summary>
    /// Map whose counts are shown; it starts at 11012 and changes on tab click. It must be a key in
    /// both dictionaries, or the indexer throws KeyNotFoundException.
    /// </summary>
    private int selectedMapID = 11012;

	void Awake () {
        sceneObjectBase = transform.Find("scroll/0").gameObject;
        shape3D = transform.Find("shape3D");
        scenesScroll = transform.Find("scroll");
        scenesScrollBase = transform.Find("scroll/scenesBase").gameObject;
        mapToggleBase = transform.Find("sceneToggle/sceneToggleBase").gameObject;

        select = transform.Find("select").gameObject;
        UIEventListener.Get(select).onClick = OnClickBuyShape;

        totalObjectsNum = transform.Find("rate/rateNumLabel1").GetComponent<UILabel>();
        hadObjectsNum = transform.Find("rate/rateNumLabel").GetComponent<UILabel>();
        rate = transform.Find("rateSlider").GetComponent<UISlider>();
        ticketNum = transform.Find("ticket/num").GetComponent<UILabel>();

        // Order matters: CreateObject parents cells under scroll/<mapId>/Grid, and those pages
        // exist only after CreateMapToggle clones and names them.
        CreateMapToggle();                                              
        CreateObject();
        ShowTickets();
        // Fills both dictionaries only for maps that have a storage record; Dictionary.Add throws
        // if storage holds two records for one map.
        for (int i = 0; i < GL.totalMapID.Count; i++) {
            for (int j = 0; j < User.Local.UserStorage.mapObject.Count; j++) {
                if (GL.totalMapID[i] == User.Local.UserStorage.mapObject[j].mapId) {
                    hadObjectsDic.Add(GL.totalMapID[i], User.Local.UserStorage.mapObject[j].unlockId.Count);
                    allObjectsDic.Add(GL.totalMapID[i], User.Local.UserStorage.mapObject[j].objNum);
                }
            }
        }
        totalObjectsNum.text = allObjectsDic[selectedMapID].ToString();
        hadObjectsNum.text = hadObjectsDic[selectedMapID].ToString();
        // The float casts give a fraction, e.g. 3 owned of 12 gives 0.25, where integer division
        // would give 0.
        rate.value = (float)hadObjectsDic[selectedMapID] / (float)allObjectsDic[selectedMapID];
	}
	
	// Use this for initialization
	void Start () {
        User.Local.ChangeLanguage += ChangeName;
        User.Local.Changed += ShowTickets;
	}

    void Update() {
        // Polled every frame; the flag is cleared right after the call, so one set makes one
        // request. This free path passes true where the paid path passes false, and it does not
        // touch isBuying.
        if (GL.isGetFreeObject == true) {
            User.Local.ChangeShape(selectedMapID, true,ChangeShapeSuccess);
            GL.isGetFreeObject = false;
        }
    }

    void OnDestroy() {
        User.Local.ChangeLanguage -= ChangeName;
        User.Local.Changed -= ShowTickets;
    }

    /// <summary>
    /// For each map id, clones a tab and a scroll page, names both with the id, and lets the tab's
    /// UIToggledObjects switch that page on. Label keys are "0600" plus the loop index, so index 0
    /// gives "06000" and index 10 gives "060010".
    /// </summary>
    public void CreateMapToggle() {
        for (int i = 0; i < GL.totalMapID.Count; i++) {
            GameObject toggle = GameObject.Instantiate(mapToggleBase) as GameObject;
            GameObject scene = GameObject.Instantiate(scenesScrollBase) as GameObject;
            toggle.SetActive(true);
            scene.transform.name = GL.totalMapID[i].ToString();
            scene.transform.SetParent(scenesScrollBase.transform.parent);
            scene.transform.localPosition = Vector3.zero;
            scene.transform.localScale = Vector3.one;
            scene.SetActive(true);

            toggle.transform.SetParent(transform.Find("sceneToggle/Grid"));
            toggle.transform.localScale = Vector3.one;
            toggle.transform.localPosition = Vector3.zero;
            toggle.name = GL.totalMapID[i].ToString();
            toggle.transform.Find("select/text").GetComponent<UILocalize>().key = "0600" + i;
            toggle.transform.Find("noselect/text").GetComponent<UILocalize>().key = "0600" + i;

            toggle.GetComponent<UIToggledObjects>().activate.Add(scene);
            UIEventListener.Get(toggle).onClick = OnClickGetMapID;
            mapToggles.Add(toggle);
        }
    }

    /// <summary>
    /// Makes one cell per configured part whose map id is in GL.totalMapID. The model is moved out
    /// of shape3D, not copied, so its local position and scale are saved before SetParent and
    /// restored after. Parts already in shapeList have their bottom and kuangMask children hidden.
    /// </summary>
    public void CreateObject() {
        for (int i = 0; i < GL.objectsList.Count; i++) {
            for (int j = 0; j < GL.totalMapID.Count; j++) {
                if (GL.objectsList[i].mapID == GL.totalMapID[j]) {
                    objects = GameObject.Instantiate(sceneObjectBase) as GameObject;
                    model = shape3D.transform.Find(GL.objectsList[i].prefabName.ToString()).gameObject;
                    model.SetActive(true);
                    Vector3 pos = model.transform.localPosition;
                    Vector3 scl = model.transform.localScale;
                    model.transform.SetParent(objects.transform.Find("shape3D"));
                    model.transform.localScale = scl;
                    model.transform.localPosition = pos;
                    objects.transform.SetParent(scenesScroll.transform.Find(GL.totalMapID[j].ToString() + "/Grid"));
                    objects.transform.localScale = Vector3.one;
                    objects.transform.name = GL.objectsList[i].id.ToString();
                    objects.SetActive(true);
                    objects.GetComponent<UIDragScrollView>().scrollView = scenesScroll.transform.Find(GL.totalMapID[j].ToString()).GetComponent<UIScrollView>();
                    if (GL.Language == 1) {
                        objects.transform.Find("title").GetComponent<UILabel>().text = GL.objectsList[i].name;
                    } else {
                        objects.transform.Find("title").GetComponent<UILabel>().text = GL.objectsList[i].englishName;
                    }
                    for (int k = 0; k < User.Local.UserStorage.shapeList.Count; k++) {
                        if (GL.objectsList[i].id == User.Local.UserStorage.shapeList[k]) {
                            objects.transform.Find("bottom").gameObject.SetActive(false);
                            objects.transform.Find("kuangMask").gameObject.SetActive(false);
                        }
                    }
                    allObjects.Add(objects);
                }
            }
        }
    }

    public void OnClickGetMapID(GameObject go) {
        if (AudioManger.Instance != null) {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false);
        }
        // The tab was named with its map id in CreateMapToggle, so the name parses back to that
        // id.
        selectedMapID = int.Parse(go.transform.name);
        totalObjectsNum.text = allObjectsDic[selectedMapID].ToString();
        hadObjectsNum.text = hadObjectsDic[selectedMapID].ToString();
        rate.value = (float)hadObjectsDic[selectedMapID] / (float)allObjectsDic[selectedMapID];
    }

    public void OnClickBuyShape(GameObject go) {
        if (AudioManger.Instance != null) {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false);
        }

        if (isBuying) return;

        // Stops only when the user has no parts coupon and also too little gold for the price of
        // shop entry 1205000; either one is enough to go on.
        if (User.Local.PbCurrency.PartsCoupon < 1 && User.Local.PbCurrency.gold < GameSettings.TORVATRAGoldShopCfg.GetData(1205000).price) {
            Helper.ToastShow("05008", true);
            return;
        }
        isBuying = true;
        User.Local.ChangeShape(selectedMapID, false, ChangeShapeSuccess);
    }

    /// <summary>
    /// Callback for both the paid and the free ChangeShape calls. If GL.isBuyProp is false, it
    /// shows a toast and releases isBuying. Otherwise UserStorage.showList holds the new part id as
    /// a string; it is parsed to reveal the cell and to open the popup with count 1.
    /// </summary>
    public void ChangeShapeSuccess() {
        if (GL.isBuyProp == false) {                //日限商品未开放时
            Helper.ToastShow("05009", true);
            isBuying = false;
            return;
        }
        ShowShape(int.Parse(User.Local.UserStorage.showList));
        UIMgr.GetInstance().PopWinPanel.SetActive(true);
        UIMgr.GetInstance().uiPopWin.Init(int.Parse(User.Local.UserStorage.showList), 1);
        if (GL.isUseTD == true) {
            TDGAItem.OnPurchase("部件售卖数量：", 1, 30);
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add(GameSettings.TORVATRAObjectsCfg.GetData(int.Parse(User.Local.UserStorage.showList)).name + "消费：", 1);
            TalkingDataGA.OnEvent("部件", parameters);
        }
    }

    /// <summary>
    /// Hides the lock overlay on the part's cell. If GL.objectMapID is nonzero, it runs the reward
    /// check, adds one to that map's owned count and shows that map's numbers, even when another
    /// tab is selected.
    /// </summary>
    private void ShowShape(int id) {
        objects = GetObjectByID(id);
        objects.transform.Find("bottom").gameObject.SetActive(false);
        objects.transform.Find("kuangMask").gameObject.SetActive(false);

        if (GL.objectMapID != 0) {
            User.Local.CheckReward(GL.objectMapID);
            hadObjectsDic[GL.objectMapID]++;
            totalObjectsNum.text = allObjectsDic[GL.objectMapID].ToString();
            hadObjectsNum.text = hadObjectsDic[GL.objectMapID].ToString();
            rate.value = (float)hadObjectsDic[GL.objectMapID] / (float)allObjectsDic[GL.objectMapID];
            
        }

        isBuying = false;

    }

    /// <summary>
    /// Linear search by cell name; returns null when no cell matches.
    /// </summary>
    private GameObject GetObjectByID(int id) {
        for (int i = 0; i < allObjects.Count; i++) {
            if (allObjects[i].name.Equals(id.ToString())) {
                return allObjects[i];
            }
        }
        return null;
    }

    /// <summary>
    /// On a language change, parses each cell name back to a part id and reads its config; language
    /// 1 uses name, any other value uses englishName.
    /// </summary>
    public void ChangeName() {
        for (int i = 0; i < allObjects.Count; i++) {
            if (GL.Language == 1) {
                allObjects[i].transform.Find("title").GetComponent<UILabel>().text = GameSettings.TORVATRAObjectsCfg.GetData(int.Parse(allObjects[i].name)).name;
            } else {
                allObjects[i].transform.Find("title").GetComponent<UILabel>().text = GameSettings.TORVATRAObjectsCfg.GetData(int.Parse(allObjects[i].name)).englishName;
            }
        }
    }

    /// <summary>
    /// Runs from Awake and on every User.Local.Changed. With at least one parts coupon the button
    /// shows its give face; otherwise it shows its buy face.
    /// </summary>
    public void ShowTickets() {
            if (User.Local.PbCurrency == null) {
                // Nothing to show until the currency data has loaded.
                return;
            }
            ticketNum.text = string.Empty + User.Local.PbCurrency.PartsCoupon;
            if (User.Local.PbCurrency.PartsCoupon > 0) {
                select.transform.Find("give").gameObject.SetActive(true);
                select.transform.Find("buy").gameObject.SetActive(false);
            } else {
                select.transform.Find("give").gameObject.SetActive(false);
                select.transform.Find("buy").gameObject.SetActive(true);
            }
    }

}
