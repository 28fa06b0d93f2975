/*
 * Settings popup with sound-effect and music sliders, exit and disband buttons, and a close
 * button. On awake, each slider is restored from its PlayerPrefs key and written back whenever the
 * slider reports a press. setShezhi decides which of the exit and disband buttons is visible. Exit
 * opens the Loading window, and close hides this window through UIManager.
 */
using UnityEngine;
using TinyFrameWork;
public class UIShezhi : UIBaseWindow
{
    public UIButton UIButton0;
    public UIButton UIButton1;
    public UISlider UISlider0;
    public UISlider UISlider1;

    public UIButton UIButton2;

 

    public override void ShowWindow()
    {
        base.ShowWindow();
    }
    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.DoNothing;

        windowData.windowType = UIWindowType.PopUp;
        windowData.colliderMode = UIWindowColliderMode.Normal;
    }
    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_Shezhi;
        base.InitWindowOnAwake();
        InitWindowData();
        // A key that was never saved yields 1, so both sliders start at full.
        UISlider0.value=PlayerPrefs.GetFloat("shezhi_yinxiao",1);
        UISlider1.value = PlayerPrefs.GetFloat("shezhi_yinyue", 1);
        UIEventListener.Get(this.UIButton0.gameObject).onClick = ButtonClick0;
        UIEventListener.Get(this.UIButton1.gameObject).onClick = ButtonClick1;
        // NGUI calls onPress on both press and release, so the value after a drag is stored when
        // the finger or mouse lifts.
        UIEventListener.Get(this.UISlider0.gameObject).onPress = ButtonClick2;
        UIEventListener.Get(this.UISlider1.gameObject).onPress = ButtonClick3;
        UIEventListener.Get(this.UIButton2.gameObject).onClick = ButtonClick;
        
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="button"></param>
    private void ButtonClick(GameObject button)
    {
        Debug.Log("GameObject " + button.name);
        UIManager.GetInstance().HideWindow(windowID);
    }
    /// <summary>
    /// 设置 退出 解散
    /// </summary>
    /// <param name="settuichu"></param>
    public void setShezhi(bool settuichu)
    {
        // True shows only the exit button and false shows only the disband button, so exactly one
        // is visible.
        UIButton0.gameObject.SetActive(settuichu);
        UIButton1.gameObject.SetActive(!settuichu);
    }
 
    #region ui windown 事件处理
    /// <summary>
    /// 退出房间
    /// </summary>
    /// <param name="button"></param>
    private void ButtonClick0(GameObject button)
    {
        Debug.Log("退出");
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Loading);
    }
    /// <summary>
    /// 解散房间
    /// </summary>
    /// <param name="button"></param>
    private void ButtonClick1(GameObject button)
    {
        Debug.Log("解散");
    }
    /// <summary>
    /// 音效
    /// </summary>
    /// <param name="button"></param>
    /// <param name="flag"></param>
    private void ButtonClick2(GameObject button,bool flag)
    {
        Debug.Log("音效");
        PlayerPrefs.SetFloat("shezhi_yinxiao",UISlider0.value);
    }
    /// <summary>
    /// 音乐
    /// </summary>
    /// <param name="button"></param>
    /// <param name="flag"></param>
    private void ButtonClick3(GameObject button, bool flag)
    {
        Debug.Log("音乐");
        PlayerPrefs.SetFloat("shezhi_yinyue", UISlider1.value);
    }
    #endregion
    /// <summary>
    ///  点击空白处关闭
    /// </summary>
    /// <param name="action"></param>
    public override void HideWindow(System.Action action = null)
    {
        base.HideWindow(action);
    }
}
