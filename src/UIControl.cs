/*
 * Drives the control panel. Awake caches its tabs, sub-panels and exit-confirmation widgets and
 * wires the click handlers for close, exit, exchange and the confirm dialog. Exit chooses among
 * three outcomes from the game panel state, the game state and GL.isCustomRoom: ask for
 * confirmation, leave the room at once, or quit the application. Leaving a room, from Exit or
 * after confirmation, runs one shared sequence: ActiveLeaveRoom, a reconnect-and-login coroutine,
 * the loading screen and a game-state reset. Init decides which tabs show, based on whether the
 * game panel is active.
 */
using UnityEngine;

public class UIControl : MonoBehaviour {

    GameObject bg;
    GameObject set;
    GameObject exit;
    GameObject about;
    GameObject close;
    GameObject exchange;

    GameObject setPanel;
    GameObject aboutPanel;
    GameObject exchangePanel;

    GameObject confirmExitPanel;
    GameObject confirmExit;
    GameObject cancelExit;

    GameObject exitCoin;
    UILabel exitNum;

    void Awake () 
    {
        bg = transform.Find("bg").gameObject;
        set = transform.Find("Set").gameObject;
        exit = transform.Find("exit").gameObject;
        close = transform.Find("close").gameObject;
        about = transform.Find("About").gameObject;
        exchange = transform.Find("Exchange").gameObject;

        setPanel = transform.Find("SetPanel").gameObject;
        aboutPanel = transform.Find("AboutPanel").gameObject;
        exchangePanel = transform.Find("ExchangePanel").gameObject;

        confirmExitPanel = transform.Find("ConfirmExitPanel").gameObject;
        confirmExit = confirmExitPanel.transform.Find("confirm").gameObject;
        cancelExit = confirmExitPanel.transform.Find("cancel").gameObject;

        exitCoin = transform.Find("ConfirmExitPanel/tips/num").gameObject;
        exitNum = exitCoin.GetComponent<UILabel>();
        // The dialog's number label shows config entry 24's value, read once in Awake.
        exitNum.text = GameSettings.TORVATRAPropertyCfg.GetData(24).value.ToString();

        // Clicking the Exchange tab only clears the previous result text; Set and About get no
        // click handler here.
        UIEventListener.Get(exchange).onClick = ClearText;
        UIEventListener.Get(close).onClick = Close;
        UIEventListener.Get(exit).onClick = Exit;
        UIEventListener.Get(confirmExit).onClick = ConfirmExit;
        UIEventListener.Get(cancelExit).onClick = ClosePanel;

    }
    void Update () 
    {
       
	}

    public void Close(GameObject go)
    {
        // Each singleton is null-checked, so a missing audio or game controller just skips that
        // step.
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudioClose(AudioCfg.Audio.mainButton);
        }
        gameObject.transform.gameObject.SetActive(false);
        if (GameCtrlManager.Instance != null)
        {
            GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);
        }
    }
    public void Exit(GameObject go)
    {
        // Confirmation is asked only in an active game panel that is not in GameWaiting and not a
        // custom room. The coin label's position is set for language values 2 and 1; other values
        // leave it where it is.
        if (UIMgr.GetInstance().GamePanel.activeSelf && GameCtrlManager.gameState != GameCtrlManager.GameState.GameWaiting && GL.isCustomRoom == false)
        {
            confirmExitPanel.SetActive(true);
			if(GL.Language == 2)
			{
				exitCoin.transform.localPosition = new Vector3(-67.91f, 30.3f, 0);
			}
			else if(GL.Language == 1)	//判断中文简体，定位坐标
			{
				exitCoin.transform.localPosition = new Vector3(62f, 16f, 0);
			}
        }
        else if (UIMgr.GetInstance().GamePanel.activeSelf && GameCtrlManager.gameState == GameCtrlManager.GameState.GameWaiting|| GL.isCustomRoom == true)
        {
            if (UIMgr.GetInstance().uiGame.resultPanel.activeSelf)
            {
                UIMgr.GetInstance().uiGame.resultPanel.SetActive(false);
            }
            // Clearing the flag keeps the next Exit from taking the custom-room path again.
            if(GL.isCustomRoom == true)
            {
                GL.isCustomRoom = false;
            }
			// This is the same leave sequence as ConfirmExit: mark the game over, start the
			// reconnect coroutine, clear the rank list, show loading, then set the controller's
			// mask and reset its state.
			User.Local.ActiveLeaveRoom();
			MonoSingleton<MessageProcesser_GamePlay>.Instance.isGameOver = true;
			StartCoroutine(MessageManager.Instance.LoginConnectAndLoginAgain());
            UIMgr.GetInstance().uiGame.ClearRanklist();
            UIMgr.GetInstance().uiLoading.ShowLoading();
            if (GameCtrlManager.Instance != null)
            {
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
                GameCtrlManager.Instance.ResetAllGameState();
            }
            GameCtrlManager.gameState = GameCtrlManager.GameState.GameOver;
            if (AudioManger.Instance != null)
            {
                // mapID is reset only when the audio manager exists, because the assignment sits
                // inside this check.
                GL.mapID = 11001;
                AudioManger.Instance.PlayBackAudio(AudioCfg.BackMusic.RandomBG());
            }
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
            }
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.SetPlaySpeed();
            }
            // Hides the parent of the thief-energy widget, as a confirmed exit also does.
            UIGame.uiThiefEnergy.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            // Outside a match, this ends the TalkingDataGA session if it is enabled, plays the
            // click sound, then exits through MM when an SDK is present, or through
            // Application.Quit otherwise.
            if (GL.isUseTD)
            {
                TalkingDataGA.OnEnd();
            }
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
            }
            if (MM.isHaveSDK == true)
            {
                MM.ExitGame();
            }
            else
            {
                Application.Quit();
            }
        }
    }
    /// <summary>
    /// Cancel in the confirmation dialog closes the dialog and the whole ControlPanel from UIMgr,
    /// then clears the mask.
    /// </summary>
    public void ClosePanel(GameObject go)
    {
        confirmExitPanel.SetActive(false);
        UIMgr.GetInstance().ControlPanel.gameObject.SetActive(false);
        if (GameCtrlManager.Instance != null)
        {
            GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);
        }
    }
    /// <summary>
    /// Confirm in the dialog runs the leave sequence only if the game panel is active; in every
    /// case it then closes the dialog and restores the settings view.
    /// </summary>
    public void ConfirmExit(GameObject go)
    {
        if (UIMgr.GetInstance().GamePanel.activeSelf )
        {
            if (UIMgr.GetInstance().uiGame.resultPanel.activeSelf)
            {
                UIMgr.GetInstance().uiGame.resultPanel.SetActive(false);
            }
			User.Local.ActiveLeaveRoom();
			MonoSingleton<MessageProcesser_GamePlay>.Instance.isGameOver = true;
			StartCoroutine(MessageManager.Instance.LoginConnectAndLoginAgain());
			UIMgr.GetInstance().uiGame.ClearRanklist();
            UIMgr.GetInstance().uiLoading.ShowLoading();
            if (GameCtrlManager.Instance != null)
            {
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
                GameCtrlManager.Instance.ResetAllGameState();
            }
            GameCtrlManager.gameState = GameCtrlManager.GameState.GameOver;
            if (AudioManger.Instance != null)
            {
                GL.mapID = 11001;
                AudioManger.Instance.PlayBackAudio(AudioCfg.BackMusic.RandomBG());
            }
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
            }
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.SetPlaySpeed();
            }
        }
        // These run even when the game panel is inactive, bringing back the set panel, the tab
        // buttons and the background.
        confirmExitPanel.SetActive(false);
        setPanel.SetActive(true);
        set.SetActive(true);
        about.SetActive(true);
        exchange.SetActive(true);
        bg.SetActive(true);
        UIGame.uiThiefEnergy.transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// The About tab is shown only when GL.Language is 1.
    /// </summary>
    public void SwitchButton()
    {
        if (GL.Language == 1)
        {
            about.SetActive(true);
        }
        else
        {
            about.SetActive(false);
        }
    }
    /// <summary>
    /// In a match, the three tabs are scaled to zero instead of deactivated, so they vanish but
    /// stay active. Outside a match they return to full size and the Set toggle is selected. Both
    /// cases show only the settings sub-panel.
    /// </summary>
    public void Init()
    {
        if (UIMgr.GetInstance().GamePanel.activeSelf)
        {
            set.transform.localScale = Vector3.zero;
            about.transform.localScale = Vector3.zero;
            exchange.transform.localScale = Vector3.zero;
            setPanel.SetActive(true);
            aboutPanel.SetActive(false);
            exchangePanel.SetActive(false);
        }
        else
        {
            set.transform.localScale = Vector3.one;
            about.transform.localScale = Vector3.one;
            exchange.transform.localScale = Vector3.one;
            set.GetComponent<UIToggle>().value = true;
            setPanel.SetActive(true);
            aboutPanel.SetActive(false);
            exchangePanel.SetActive(false);
        }
    }

	void ClearText(GameObject go)
	{
		// Clears UIExchange's public description label, so an earlier redeem result is gone when
		// the tab is clicked.
		exchangePanel.GetComponent<UIExchange>().desc.text = string.Empty;
	}

	void OnEnable()
	{
		// Runs each time the panel becomes active, so this call repeats on every opening.
		MM.ShowAds360();
	}
}
