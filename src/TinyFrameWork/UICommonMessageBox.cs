/*
 * A common message box that sets its own window ID and makes the close button close it through
 * UIManager; the other overrides just call the base.
 */
using UnityEngine;

namespace TinyFrameWork
{
    public class UICommonMessageBox : UIMessageBox
    {      
        public override void InitWindowOnAwake()
        {
            // The base call must come first: it finds btnClose, which the listener below needs,
            // and it also runs InitWindowData.
            base.InitWindowOnAwake();
            windowID = WindowID.WindowID_UICommonMessageBox;
            // Assigning onClick replaces any handler set earlier rather than adding to it.
            UIEventListener.Get(btnClose).onClick = delegate
            {
                UIManager.GetInstance().CloseMessageBox(WindowID.WindowID_UICommonMessageBox);
            };
        }

        public override void InitWindowData()
        {
            base.InitWindowData();
        }
        public override void ResetWindow()
        {
            base.ResetWindow();
        }

        static UIEventListener.VoidDelegate il;
        public override void SetCenterBtnCallBack(UIEventListener.VoidDelegate callBack)
        {
            base.SetCenterBtnCallBack(callBack);
        }
        public override void SetLeftBtnCallBack(UIEventListener.VoidDelegate callBack)
        {
            base.SetLeftBtnCallBack(callBack);
        }
        public override void SetRightBtnCallBack(UIEventListener.VoidDelegate callBack)
        {
            base.SetRightBtnCallBack(callBack);
        }
        public override void ShowWindow()
        {
            base.ShowWindow();
        }

        public override void HideWindow(System.Action onComplete)
        {
            base.HideWindow(onComplete);
        }
    }
}
