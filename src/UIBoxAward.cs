/*
 * Shows a column of reward box slots built from GL.boxAwardList and keeps each slot's visible
 * state in step with the user's box data. At start one clone of a template row is made per list
 * entry; a value of 0 shows the empty state, otherwise the waiting state, whose buttons depend on
 * GL.openIndex (-1 when no box is opening, else the slot being opened). A single countdown in time
 * runs every frame and flips the opening slot to its open state when it reaches zero. When
 * User.Local raises BoxInfoChanged, RefrshBox reapplies the same layout to the existing clones.
 * Button handlers recover the slot index from the clone's name and pass it to User.Local calls.
 */
using UnityEngine;
using System.Collections.Generic;
// ReSharper disable Unity.ArrangeObjectCreationWhenTypeNotEvident

public class UIBoxAward : MonoBehaviour {
    /// <summary>
    /// Template row; it is kept inactive and each clone is placed beside it under the same parent.
    /// </summary>
    private GameObject boxPrefab;
    private GameObject bigBox;
    private List<GameObject> boxlist = new List<GameObject>();

    /// <summary>
    /// Seconds left on the box being opened. It starts at one hour and is replaced by
    /// GL.lastOpenSecond only when a slot is opening with time remaining.
    /// </summary>
    private float time = 60*60;
    /// <summary>
    /// Latch so the switch to the open state runs once each time the countdown reaches zero; it
    /// rearms while time is still positive.
    /// </summary>
    private bool isRefrsh = true;

    private void Awake()
    {
        boxPrefab = transform.Find("left/box").gameObject;
        bigBox = transform.Find("right/buy").gameObject;
        UIEventListener.Get(bigBox).onClick = OpenBigBox;
        // The play-ad button on the template gets zero scale, and clones copy that scale, so later
        // SetActive(true) calls do not make it visible.
        transform.Find("left/box/wait/playad").gameObject.transform.localScale = Vector3.zero;
    }

	// Use this for initialization
	void Start () 
    {
        // Layout is built before subscribing, so a BoxInfoChanged event always finds the clones in
        // boxlist.
        InitBox();
        User.Local.BoxInfoChanged += RefrshBox;
	}

    void OnDestroy()
    {
        User.Local.BoxInfoChanged -= RefrshBox;
    }
	
	// Update is called once per frame
	void Update () 
    {
		// Once time is at or below zero, RefrshTime stops being called. The frame that crosses
		// zero still runs it, e.g. 0.01 minus a 0.02 delta gives -0.01, and that call opens the
		// box.
		if(time > 0)
        {
            time -= Time.deltaTime;
            RefrshTime();
        }
	}

    void InitBox()
    {
        // Deactivating the template before Instantiate makes each clone start inactive; it is
        // switched on only after being placed and named.
        for (int i = 0; i < GL.boxAwardList.Count; i++)
        {
            boxPrefab.SetActive(false);
            GameObject _box = (GameObject)Instantiate(boxPrefab.gameObject);
            _box.transform.parent = boxPrefab.transform.parent;
            _box.transform.localScale = boxPrefab.transform.localScale;
            // Rows stack downward 110 units apart: slot 0 at y 0, slot 2 at y -220.
            _box.transform.localPosition = new Vector3(0, -110 * i, 0);
            // The index stored as the name is what every click handler parses back: a button under
            // wait or open has the clone as its grandparent.
            _box.transform.name = i.ToString();
            _box.SetActive(true);

            boxlist.Add(_box);

            // All three state groups are hidden first, so exactly one is shown below.
            _box.transform.Find("open").gameObject.SetActive(false);
            _box.transform.Find("wait").gameObject.SetActive(false);
            _box.transform.Find("no").gameObject.SetActive(false);

            if (GL.boxAwardList[i] == 0)
            {
                _box.transform.Find("no").gameObject.SetActive(true);
                _box.transform.Find("open").gameObject.SetActive(false);
                _box.transform.Find("wait").gameObject.SetActive(false);
            }
            else
            {
                // Only 19002 and 19003 change the sprite and the duration label (one hour and two
                // hours); any other nonzero value keeps the template's look.
                if(GL.boxAwardList[i] == 19002)
                {
                    _box.transform.Find("open/box").GetComponent<UISprite>().spriteName = "baoxiang_1";
                    _box.transform.Find("wait/box").GetComponent<UISprite>().spriteName = "baoxiang_1";
                    _box.transform.Find("wait/box/time").GetComponent<UILabel>().text = TimeTool.Time2Normal((int)(60 * 60));
                }
                else if(GL.boxAwardList[i] == 19003)
                {
                    _box.transform.Find("open/box").GetComponent<UISprite>().spriteName = "baoxiang_2";
                    _box.transform.Find("wait/box").GetComponent<UISprite>().spriteName = "baoxiang_2";
                    _box.transform.Find("wait/box/time").GetComponent<UILabel>().text = TimeTool.Time2Normal((int)(60 * 60*2));
                }
               

                _box.transform.Find("wait").gameObject.SetActive(true);
                // With no box opening, each non-empty slot offers the start button.
                if(GL.openIndex == -1)
                {
                    boxlist[i].transform.Find("wait/openbt").gameObject.SetActive(true);
                    boxlist[i].transform.Find("wait/waitbt").gameObject.SetActive(false);
                    boxlist[i].transform.Find("wait/opennowbt").gameObject.SetActive(false);
                    boxlist[i].transform.Find("wait/playad").gameObject.SetActive(false);
                    UIEventListener.Get(_box.transform.Find("wait/openbt").gameObject).onClick = OpenWaitBox;
                }
                else if(GL.openIndex == i)
                {
                    // A non-positive remaining time means the box is ready, so the open state
                    // replaces the waiting one.
                    if(GL.lastOpenSecond <= 0)
                    {
                        _box.transform.Find("open").gameObject.SetActive(true);
                        _box.transform.Find("wait").gameObject.SetActive(false);

                        UIEventListener.Get(_box.transform.Find("open/openbt").gameObject).onClick = OpenBox;
                    }
                    else
                    {
                        _box.transform.Find("wait/opennowbt").gameObject.SetActive(true);
                        // The ad button is enabled while CountPartOpenAD is 10 or less.
                        _box.transform.Find("wait/playad").gameObject.SetActive(User.Local.CountPartOpenAD <= 10 ? true : false);
                        _box.transform.Find("wait/openbt").gameObject.SetActive(false);
                        _box.transform.Find("wait/waitbt").gameObject.SetActive(false);
                       

                        UIEventListener.Get(_box.transform.Find("wait/opennowbt").gameObject).onClick = BuyTime;
                        UIEventListener.Get(_box.transform.Find("wait/playad").gameObject).onClick = PlayAD;
                        // The shared countdown takes this slot's remaining time, so only one slot
                        // can count down at once.
                        time = GL.lastOpenSecond;
                        _box.transform.Find("wait/box/time").GetComponent<UILabel>().text = TimeTool.Time2Normal((int)time);
                        // Cost label is minutes rounded up: 125 s gives 125/60 ≈ 2.08, shown as 3.
                        _box.transform.Find("wait/opennowbt/num").GetComponent<UILabel>().text = Mathf.CeilToInt(time / 60).ToString();
                    }
                }
                else
                {
                    // While another slot is opening, this one shows only the waiting button, with
                    // no handler attached here.
                    _box.transform.Find("wait/waitbt").gameObject.SetActive(true);
                    _box.transform.Find("wait/opennowbt").gameObject.SetActive(false);
                    _box.transform.Find("wait/playad").gameObject.SetActive(false);
                    _box.transform.Find("wait/openbt").gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Only the slot at GL.openIndex is touched; with openIndex -1 the countdown still runs but
    /// nothing is shown. The time text truncates, so 59.7 s displays as 59.
    /// </summary>
    void RefrshTime()
    {
        for (int i = 0; i < boxlist.Count; i++)
        {
            //use has box
            if (GL.openIndex == i)
            {
                boxlist[i].transform.Find("wait/box/time").GetComponent<UILabel>().text = TimeTool.Time2Normal((int)time);
                boxlist[i].transform.Find("wait/opennowbt/num").GetComponent<UILabel>().text = Mathf.CeilToInt(time / 60).ToString();
                // The latch keeps the open state from being reapplied on later calls after time
                // has reached zero.
                if (time <= 0)
                {
                    if(isRefrsh)
                    {
                        isRefrsh = false;
                        boxlist[i].transform.Find("open").gameObject.SetActive(true);
                        boxlist[i].transform.Find("wait").gameObject.SetActive(false);
                        UIEventListener.Get(boxlist[i].transform.Find("open/openbt").gameObject).onClick = OpenBox;
                    }
                    
                }
                else
                {
                    isRefrsh = true;
                }

            }
        }
    }

    /// <summary>
    /// Reapplies InitBox's layout to the existing clones without creating new ones. The row count
    /// is fixed at start and each row indexes GL.boxAwardList, so that list must be at least as
    /// long as boxlist.
    /// </summary>
    void RefrshBox()
    {
        for(int i = 0;i < boxlist.Count;i++)
        {
            if (GL.boxAwardList[i] == 19002)
            {
                boxlist[i].transform.Find("open/box").GetComponent<UISprite>().spriteName = "baoxiang_1";
                boxlist[i].transform.Find("wait/box").GetComponent<UISprite>().spriteName = "baoxiang_1";
                // Here the duration comes from the box config's time field for this value instead
                // of the fixed hour values used in InitBox.
                boxlist[i].transform.Find("wait/box/time").GetComponent<UILabel>().text = TimeTool.Time2Normal(GameSettings.TORVATRABoxCfg.GetData(GL.boxAwardList[i]).time);
            }
            else if (GL.boxAwardList[i] == 19003)
            {
                boxlist[i].transform.Find("open/box").GetComponent<UISprite>().spriteName = "baoxiang_2";
                boxlist[i].transform.Find("wait/box").GetComponent<UISprite>().spriteName = "baoxiang_2";
                boxlist[i].transform.Find("wait/box/time").GetComponent<UILabel>().text = TimeTool.Time2Normal(GameSettings.TORVATRABoxCfg.GetData(GL.boxAwardList[i]).time);
            }

            // Clear every state group before choosing one, as in InitBox, because a clone may
            // still show its previous state.
            boxlist[i].transform.Find("open").gameObject.SetActive(false);
            boxlist[i].transform.Find("wait").gameObject.SetActive(false);
            boxlist[i].transform.Find("no").gameObject.SetActive(false);

            if (GL.boxAwardList[i] == 0)
            {
                boxlist[i].transform.Find("no").gameObject.SetActive(true);
                boxlist[i].transform.Find("open").gameObject.SetActive(false);
                boxlist[i].transform.Find("wait").gameObject.SetActive(false);
            }
            else
            {
                if (GL.boxAwardList[i] == 19002)
                {
                    boxlist[i].transform.Find("open/box").GetComponent<UISprite>().spriteName = "baoxiang_1";
                    boxlist[i].transform.Find("wait/box").GetComponent<UISprite>().spriteName = "baoxiang_1";
                }
                else if (GL.boxAwardList[i] == 19003)
                {
                    boxlist[i].transform.Find("open/box").GetComponent<UISprite>().spriteName = "baoxiang_2";
                    boxlist[i].transform.Find("wait/box").GetComponent<UISprite>().spriteName = "baoxiang_2";
                }
                boxlist[i].transform.Find("wait").gameObject.SetActive(true);
                if (GL.openIndex == -1)
                {
                    boxlist[i].transform.Find("wait/openbt").gameObject.SetActive(true);
                    boxlist[i].transform.Find("wait/waitbt").gameObject.SetActive(false);
                    boxlist[i].transform.Find("wait/opennowbt").gameObject.SetActive(false);
                    boxlist[i].transform.Find("wait/playad").gameObject.SetActive(false);
                    UIEventListener.Get(boxlist[i].transform.Find("wait/openbt").gameObject).onClick = OpenWaitBox;
                }
                else if (GL.openIndex == i)
                {
                    if (GL.lastOpenSecond <= 0)
                    {
                        boxlist[i].transform.Find("open").gameObject.SetActive(true);
                        boxlist[i].transform.Find("wait").gameObject.SetActive(false);

                        UIEventListener.Get(boxlist[i].transform.Find("open/openbt").gameObject).onClick = OpenBox;
                    }
                    else
                    {
                        boxlist[i].transform.Find("wait/opennowbt").gameObject.SetActive(true);
                        boxlist[i].transform.Find("wait/playad").gameObject.SetActive(User.Local.CountPartOpenAD <= 10 ? true : false);
                        boxlist[i].transform.Find("wait/openbt").gameObject.SetActive(false);
                        boxlist[i].transform.Find("wait/waitbt").gameObject.SetActive(false);

                        UIEventListener.Get(boxlist[i].transform.Find("wait/opennowbt").gameObject).onClick = BuyTime;
                        UIEventListener.Get(boxlist[i].transform.Find("wait/playad").gameObject).onClick = PlayAD;
                        // New box data also resets the shared countdown, so remaining time follows
                        // GL.lastOpenSecond after each change.
                        time = GL.lastOpenSecond;
                        boxlist[i].transform.Find("wait/box/time").GetComponent<UILabel>().text = TimeTool.Time2Normal((int)time);
                        boxlist[i].transform.Find("wait/opennowbt/num").GetComponent<UILabel>().text = Mathf.CeilToInt(time / 60).ToString();
                    }
                }
                else
                {
                    boxlist[i].transform.Find("wait/waitbt").gameObject.SetActive(true);
                    boxlist[i].transform.Find("wait/openbt").gameObject.SetActive(false);
                    boxlist[i].transform.Find("wait/opennowbt").gameObject.SetActive(false);
                    boxlist[i].transform.Find("wait/playad").gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The slot index comes from the clicked button's grandparent name; the null argument is passed
    /// through to User.Local.OpenBox.
    /// </summary>
    void OpenBox(GameObject go)
    {
        User.Local.OpenBox(int.Parse(go.transform.parent.parent.name), null);
    }

    /// <summary>
    /// Buying the large box requires at least 20 diamonds. With fewer, a dialog in GL.Language 1, 2
    /// or 3 is shown; any other language value shows nothing, and the method still returns without
    /// buying.
    /// </summary>
    void OpenBigBox(GameObject go)
    {
        if(User.Local.PbCurrency.diamond < 20)
        {
            if (GL.Language == 1)
                GeneralFrame.Instance.ShowFrame("[000000]钻石不足", "[000000]您的钻石不足，是否前往商城购买？", this.NoEnoughDiamond);
            else if (GL.Language == 2)
                GeneralFrame.Instance.ShowFrame("[000000]Lack of diamonds", "[000000]Your diamond is insufficient, whether to go to buy?", this.NoEnoughDiamond);
            else if (GL.Language == 3)
                GeneralFrame.Instance.ShowFrame("[000000]鑽石不足", "[000000]您的鑽石不足，是否前往商城購買？", this.NoEnoughDiamond);
            return;
        }
        // -1 as the slot argument is what this handler passes for the large box, in place of a
        // slot index.
        User.Local.BuyBox(-1, null);
    }

    /// <summary>
    /// Only the answer "Yes" acts: it selects the charge tab and its diamond sub-tab; any other
    /// answer closes without effect.
    /// </summary>
    public void NoEnoughDiamond(string res)
    {
        if (res.Equals("Yes"))
        {
            //切换至钻石界面
            transform.parent.Find("charge").GetComponent<UIToggle>().value = true;
            UIShopCharge.Instance.SwitchSecondTabs("selectDiamond");
        }

    }

    /// <summary>
    /// Only shows a toast message with this code; no ad is played here.
    /// </summary>
    void PlayAD(GameObject go)
    {
        Helper.ToastShow("05129", false);
    }

    /// <summary>
    /// The price matches the cost label: ceil(time/60) diamonds, e.g. 61 s left costs 2.
    /// </summary>
    void BuyTime(GameObject go)
    {
        if(User.Local.PbCurrency.diamond < Mathf.CeilToInt(time / 60))
        {
            if (GL.Language == 1)
                GeneralFrame.Instance.ShowFrame("[000000]钻石不足", "[000000]您的钻石不足，是否前往商城购买？", this.NoEnoughDiamond);
            else if (GL.Language == 2)
                GeneralFrame.Instance.ShowFrame("[000000]Lack of diamonds", "[000000]Your diamond is insufficient, whether to go to buy?", this.NoEnoughDiamond);
            else if (GL.Language == 3)
                GeneralFrame.Instance.ShowFrame("[000000]鑽石不足", "[000000]您的鑽石不足，是否前往商城購買？", this.NoEnoughDiamond);
            return;
        }
        // The slot index is read from the button's grandparent name, as set in InitBox.
        User.Local.BuyBox(int.Parse(go.transform.parent.parent.name), null);
    }

    void OpenWaitBox(GameObject go)
    {
        // Starts opening the chosen slot; the display changes only when User.Local raises
        // BoxInfoChanged and RefrshBox runs again.
        User.Local.StartOpenBox(int.Parse(go.transform.parent.parent.name), null);
    }

}
