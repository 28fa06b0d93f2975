/*
 * Main window registered as UIUserMain, shown in Normal mode with HideOther. Its login button and
 * both message handlers only write log lines.
 */
using UnityEngine;
using TinyFrameWork;
public class UIUserMain : UIBaseWindow
{
    public UIButton LoginUIButton;
    

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.HideOther;

        windowData.windowType = UIWindowType.Normal;
    }

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIUserMain;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(this.LoginUIButton.gameObject).onClick =LoginUIButtonClick;
    }

    /// <summary>
    /// 监听
    /// </summary>
    public void MSG_S2C_JoinRoom()
    {
        Debug.Log("MSG_S2C_JoinRoom");
    }
    /// <summary>
    /// 登陆按钮点击事件
    /// </summary>
    /// <param name="button"></param>
    private void LoginUIButtonClick(GameObject button)
    {
        Debug.Log("GameObject========= " + button.name);
    }

    public override void DestroyWindow()
    {
        base.DestroyWindow();

    }
    /// <summary>
    /// 快速开始时执行
    /// </summary>
    private void MSG_C2S_RECV_COMMON()
    {
        Debug.Log("跳转主界面");
    }
}
