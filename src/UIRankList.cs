/*
 * Controls a two-page rank list panel: the left and right buttons step the shared
 * RankListScrollView.index between 0 and 1, and a per-frame countdown shows the static timeLeft as
 * hours, minutes and seconds. Awake caches child objects by path and wires the click handlers,
 * then InitButton sets the arrows to match the current index. Closing hides the panel, runs the
 * UIMain.CloseList callback if one is set and clears the scroll view's list.
 */
using System;
using UnityEngine;

public class UIRankList : MonoBehaviour {
    RankListScrollView rankListScrollView;
    GameObject right, left, back;
    UIButton buttonRight, buttonLeft, buttonBack;
    Transform inning;
    UILabel labelInning;
    /// <summary>
    /// Static, so code without a reference to this panel can show or hide the rule popup; each
    /// Awake overwrites it with this instance's child.
    /// </summary>
    public static GameObject rule;
    private GameObject ruleClose;
    private UIButton buttonRuleClose;
    /// <summary>
    /// Remaining countdown seconds, static and shared by all instances; TimeLeft lowers it by one
    /// for each elapsed second and can take it below zero.
    /// </summary>
    public static int timeLeft;
    /// <summary>
    /// Seconds accumulated since the last countdown tick.
    /// </summary>
    private float time = 0f;
    private TimeSpan ts;
    private UILabel hours;
    private UILabel minutes;
    private UILabel seconds;
    private void Awake()
    {
        right = transform.FindChild("right").gameObject;
        left = transform.FindChild("left").gameObject;
        back = transform.FindChild("back").gameObject;
        rankListScrollView = transform.FindChild("bg/SV").GetComponent<RankListScrollView>();
        rule =  transform.FindChild("rule").gameObject;
        ruleClose = transform.FindChild("rule/ditu/close").gameObject;
        hours = transform.FindChild("bg/timebg/hours").GetComponent<UILabel>();
        minutes = transform.FindChild("bg/timebg/mintues").GetComponent<UILabel>();
        seconds = transform.FindChild("bg/timebg/seconds").GetComponent<UILabel>();
        buttonBack = back.GetComponent<UIButton>();
        buttonRight = right.GetComponent<UIButton>();
        buttonLeft = left.GetComponent<UIButton>();
        buttonRuleClose = ruleClose.GetComponent<UIButton>();
        UIEventListener.Get(back).onClick = CloseRankList;
        UIEventListener.Get(left).onClick = TurnLeft;
        UIEventListener.Get(right).onClick = TurnRight;
        UIEventListener.Get(ruleClose).onClick = CloseRule;
        // Must follow the lookups above, since InitButton uses left and right.
        InitButton();
    }

    void Update()
    {
        TimeLeft();
    }

    public void TimeLeft()
    {
        time += Time.deltaTime;
        // Values under 1 are clamped to zero, so the labels stop at 00:00:00 even after timeLeft
        // goes negative.
        if (timeLeft >= 1)
        {
            ts = new TimeSpan(0, 0, timeLeft);
        }
        else
        {
            ts = new TimeSpan(0, 0, 0);
        }
        // Labels change only once per second: the frame that crosses one second resets the
        // accumulator and decrements timeLeft, while the labels show ts built before the
        // decrement, so timeLeft 3725 shows 01:02:05 and becomes 3724.
        if (time >= 1f)
        {
            time = 0f;
            timeLeft--;
            // Each part is zero-padded to two digits.
            if (ts.Hours < 10)
            {
                hours.text = "0" + ts.Hours.ToString();
            }
            else
            {
                hours.text = ts.Hours.ToString();
            }
            if (ts.Minutes < 10)
            {
                minutes.text = "0" + ts.Minutes.ToString();
            }
            else
            {
                minutes.text = ts.Minutes.ToString();
            }
            if (ts.Seconds < 10)
            {
                seconds.text = "0" + ts.Seconds.ToString();
            }
            else
            {
                seconds.text = ts.Seconds.ToString();
            }
        }
    }

    public void InitButton()
    {
        // Only indexes 0 and 1 are handled: page 0 hides and disables the left arrow and shows the
        // right one, page 1 does the reverse, and any other index leaves both arrows as they are.
        if (RankListScrollView.index == 0)
        {
            left.GetComponent<UIButton>().enabled = false;
            left.GetComponent<UISprite>().color = new Color(0.5f,0.5f,0.5f);
            left.GetComponent<BoxCollider>().enabled = false;
            left.gameObject.SetActive(false);
            right.GetComponent<UIButton>().enabled = true;
            right.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
            right.GetComponent<BoxCollider>().enabled = true;
            right.gameObject.SetActive(true);
        }
        if (RankListScrollView.index == 1)
        {
            right.GetComponent<UIButton>().enabled = false;
            right.GetComponent<UISprite>().color = new Color(0.5f,0.5f,0.5f);
            right.GetComponent<BoxCollider>().enabled = false;
            right.gameObject.SetActive(false);
            left.GetComponent<UIButton>().enabled = true;
            left.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
            left.GetComponent<BoxCollider>().enabled = true;
            left.gameObject.SetActive(true);
        }
    }
    public void CloseRankList(GameObject go)
    {
        if (AudioManger.Instance != null) { AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.closeUI); }
        gameObject.SetActive(false);
        if (UIMain.CloseList != null)
        {
            UIMain.CloseList();
        }
        RankListScrollView.ClearList();
    }
    public void TurnLeft(GameObject go)
    {
        // The index and the click sound change only when on page 1, but the arrows are set for
        // page 0 in every case, as InitButton would set them.
        if (RankListScrollView.index == 1)
        {
            if (AudioManger.Instance != null) { AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton); }
            RankListScrollView.index--;
        }
        left.GetComponent<UIButton>().enabled = false;
        left.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
        left.GetComponent<BoxCollider>().enabled = false;
        left.SetActive(false);
        right.GetComponent<UIButton>().enabled = true;
        right.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
        right.GetComponent<BoxCollider>().enabled = true;
        right.SetActive(true);
    }
    public void TurnRight(GameObject go)
    {
        // Mirror of TurnLeft: it moves from page 0 to page 1 and leaves the right arrow hidden and
        // the left one shown.
        if (RankListScrollView.index == 0)
        {
            if (AudioManger.Instance != null) { AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton); }
            RankListScrollView.index++;
        }
        right.GetComponent<UIButton>().enabled = false;
        right.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
        right.GetComponent<BoxCollider>().enabled = false;
        right.SetActive(false);
        left.GetComponent<UIButton>().enabled = true;
        left.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
        left.GetComponent<BoxCollider>().enabled = true;
        left.SetActive(true);
    }
    public void CloseRule(GameObject go)
    {
        if (AudioManger.Instance != null) { AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.closeUI); }
        rule.SetActive(false);
    }
}
