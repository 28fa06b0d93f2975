/*
 * Singleton controller for tutorial popups. Show picks a frame from popupFrame (index 0 for
 * button_Bottom, 1 for every arrow type), sets its localized text and position, replays its child
 * tweens and freezes the game with Time.timeScale 0. A click or skip calls Hide, which plays the
 * frame root's tweener. HideAnimaFinish then deactivates the popup and overlay, restores time and
 * notifies TutorialManager. isAnimating keeps shows and clicks from overlapping.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialHint : MonoBehaviour {
    public enum PopupType
    {
        button_Bottom = 0,
        arrow_leftUp,
        arrow_leftDown,
        arrow_rightUp,
        arrow_rightDown,
        none,
    }

    [System.Serializable]
    public struct FrameData
    {
        public PopupType type;

        public GameObject popup;

        public UILabel label;

        public UIButton[] button;
    }

    /// <summary>
    /// Set by Awake, so Instance is null until this component has woken.
    /// </summary>
    static TutorialHint instance;

    public static TutorialHint Instance
    {
        get
        {
            return instance;
        }
    }

    public bool isActive;

    /// <summary>
    /// Compared with realtimeSinceStartup, because Time.time stops advancing while timeScale is 0
    /// during a shown popup.
    /// </summary>
    float startShowTime;

    public bool isAnimating = false;

    public FrameData[] popupFrame;

    PopupType currentType;

    public PopupArrow popup_Arrow;

    public GameObject blackUI;

    public GameObject directionIcon;

    public UILabel gameHint;

    public GameObject searchWin;

    public GameObject hideWin;

    public GameObject skip_btn;

    public PopupType testType = PopupType.none;

    public string testText = string.Empty;

    void Awake()
    {
        instance = this;
    }

	void Start () 
    {
        gameObject.GetComponent<UIPanel>().depth = 52;
	}
	
	void Update () 
    {
	}

    public void SetHint(string str)
    {
        gameHint.GetComponent<UILocalize>().key = str;
        gameHint.gameObject.SetActive(true);
    }

    public void SetBlackRGBA(float a)
    {
        // The overlay is made visible with alpha a but stops acting as a button.
        blackUI.GetComponent<UIButton>().enabled = false;
        blackUI.GetComponent<UITexture>().color = new Color(1, 1, 1, a);
        blackUI.SetActive(true);
    }

    public void Show(PopupType type, string text, Vector3 pos)
    {
        Debug.Log("Show(" + type + " ; " + text);
        // A Show that arrives while another show or hide is animating is dropped, not queued.
        if (type == PopupType.none) return;
        if (isAnimating) return;
        isActive = true;
        startShowTime = Time.realtimeSinceStartup;
        isAnimating = true;

        FrameData fdata;
        if (type == PopupType.button_Bottom)
        {
            fdata = popupFrame[0];
            // The frame's second button is visible only at tutorial step 2.
            fdata.button[1].gameObject.SetActive(TutorialManager.StepNum == 2);
        }
        else
        {
            fdata = popupFrame[1];
            // The arrow's pose depends only on type; the target argument is passed as null.
            popup_Arrow.PopupSetting(type, null);
        }
        fdata.label.color = Color.white;
        fdata.label.gameObject.GetComponent<UILocalize>().key = text;
            fdata.popup.transform.localPosition = pos;

        fdata.popup.SetActive(true);
        ShowPopupAnim(fdata.popup);
        currentType = type;

        // Scaled time stays frozen until HideAnimaFinish sets it back to 1.
        Time.timeScale = 0;
    }

    public void Hide()
    {
        Hide(currentType);
    }

    public void Hide(PopupType type)
    {
        int index;
        // Uses the same type-to-frame mapping as Show, so Hide() closes the frame the last Show
        // opened.
        if (type == PopupType.button_Bottom)
            index = 0;
        else
            index = 1;

        FrameData fdata = popupFrame[index];
        HidePopupAnim(fdata.popup);
    }

    /// <summary>
    /// Undoes the state Show set: it hides the given object and the overlay, resumes time and
    /// clears both flags. It calls TooltipCall before hiding the hint label and the search and hide
    /// windows.
    /// </summary>
    public void HideAnimaFinish(GameObject target)
    {
        Debug.Log("HideAnimaFinish(" + target + " ; " + isAnimating);
        target.SetActive(false);
            blackUI.SetActive(false);
            Time.timeScale = 1;
            isAnimating = false;
            isActive = false;

            TutorialManager.Instance.TooltipCall();

        gameHint.gameObject.SetActive(false);
        hideWin.SetActive(false);
        searchWin.SetActive(false);
    }

    public void ShowAnimaFinish(GameObject target)
    {
        // Clearing this is what lets TutorialHintClick and a later Show proceed.
        isAnimating = false;
    }

    public void TutorialHintClick(GameObject go)
    {
        if (isAnimating == false)
        {
            // Example: a popup shown at 5.0s ignores a click at 5.8s and hides on a click at 6.1s.
            if (Time.realtimeSinceStartup - startShowTime > 1)
            {
                Debug.Log("TutorialHintClick(" + go + " ; " + isAnimating);
                isAnimating = true;
                Hide();
            }
        }
    }

    public void TutorialSkip(GameObject go)
    {
        if (isAnimating == false)
        {
            if(GL.isUseTD) TDGAMission.OnBegin("新手引导-新手引导结束教学");
            Hide();
            // Jumps the tutorial from the current step to step 21 through the event dispatcher.
            GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(TutorialManager.StepNum, 21, 0));
            if (GL.isUseTD)
            {
                TDGAMission.OnBegin("新手引导-跳过引导");
                TDGAMission.OnCompleted("新手引导-跳过引导");
            }
            skip_btn.SetActive(false);

            if (GL.isFirstLogin && GL.isUseTD)
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("跳过引导-新", 1);
                TalkingDataGA.OnEvent("跳过引导-新", parameters);
            }
            // After a skip the sign-in panel opens, and the notice panel opens too when the local
            // user has any notices.
            UIMgr.GetInstance().SignInPanel.SetActive(true);
            if (User.Local.Notice != null && User.Local.Notice.Count > 0)
                UIMgr.GetInstance().NoticePanel.SetActive(true);
        }
    }

    void ShowPopupAnim(GameObject popup)
    {
        var uitweenAry = popup.GetComponentsInChildren<UITweener>();

        for (int i = 0; i < uitweenAry.Length; i++)
        {
            // Tweeners whose name matches the popup's name are treated as the root tweener. They
            // are disabled and reset so they hold their start values until HidePopupAnim plays
            // them.
            if (uitweenAry[i].name.Equals(popup.name) == false)
            {
                uitweenAry[i].ResetToBeginning();
                uitweenAry[i].PlayForward();
            }
            else
            {
                uitweenAry[i].enabled = false;
                uitweenAry[i].ResetToBeginning();
            }
        }
    }

    void HidePopupAnim(GameObject popup)
    {
        var uitw = popup.GetComponent<UITweener>();
        // Resets before playing so the hide tween always starts from its beginning, even if it ran
        // before.
        uitw.ResetToBeginning();
        uitw.PlayForward();
        uitw.enabled = true;
    }
}
