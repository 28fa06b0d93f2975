/*
 * A popup message box with a text label, up to three action buttons and a close button, all found
 * by child name on Awake. ResetWindow hides the three action buttons, and each Set...CallBack call
 * shows one again with its handler. A caller therefore resets, then sets the text and only the
 * callbacks it needs, then shows the window.
 */
using System;
using UnityEngine;
namespace TinyFrameWork
{
    public class UIMessageBox : UIBaseWindow
    {
        private UILabel lbCenter;

        protected GameObject btnOK;
        protected GameObject btnCancle;
        protected GameObject btnService;
        protected GameObject btnClose;
        protected UISprite Icon;
        protected UILabel lbBtnMidTxt;

        public override void InitWindowOnAwake()
        {        
            // InitWindowData is virtual, so a subclass override runs here, before the base Awake
            // setup and before the child lookups.
            InitWindowData();
            base.InitWindowOnAwake();
            // Children are matched by name. The mid-button label is found by a path under
            // BtnService, so SetMidBtnTxt relabels the center button.
            btnService = GameUtility.FindDeepChild(gameObject, "BtnService").gameObject;
            btnOK = GameUtility.FindDeepChild(gameObject, "BtnOK").gameObject;
            btnCancle = GameUtility.FindDeepChild(gameObject, "BtnCancle").gameObject;
            btnClose = GameUtility.FindDeepChild(gameObject, "BtnClose").gameObject;
            lbCenter = GameUtility.FindDeepChild<UILabel>(gameObject, "content-Label");
            lbBtnMidTxt = GameUtility.FindDeepChild<UILabel>(gameObject, "BtnService/Btn-Label");

            lbCenter.text = string.Empty;
        }

        public override void InitWindowData()
        {
            base.InitWindowData();
            windowData.windowType = UIWindowType.PopUp;
            windowData.showMode = UIWindowShowMode.DoNothing;
            windowData.colliderMode = UIWindowColliderMode.WithBg;
        }

        public override void ResetWindow()
        {
            base.ResetWindow();
            // Only the three action buttons are hidden; the close button keeps whatever
            // SetCanCleable last set.
            NGUITools.SetActive(btnService, false);
            NGUITools.SetActive(btnCancle, false);
            NGUITools.SetActive(btnOK, false);
        }

        public override void ShowWindow()
        {
            NGUITools.SetActive(gameObject, true);
            IsLock = true;
        }

        public override void HideWindow(Action onComplete)
        {
            IsLock = true;
            NGUITools.SetActive(gameObject, false);
            // onComplete runs at once, after the object is deactivated; null is allowed.
            if (onComplete != null)
                onComplete();
        }

        /// <summary>
        /// Center maps to BtnService, left to BtnCancle and right to BtnOK; each call shows that
        /// button and replaces its previous onClick handler.
        /// </summary>
        public virtual void SetCenterBtnCallBack(UIEventListener.VoidDelegate callBack)
        {
            NGUITools.SetActive(btnService, true);
            UIEventListener.Get(btnService).onClick = callBack;
        }
        public virtual void SetLeftBtnCallBack(UIEventListener.VoidDelegate callBack)
        {
            NGUITools.SetActive(btnCancle, true);
            UIEventListener.Get(btnCancle).onClick = callBack;
        }
        public virtual void SetRightBtnCallBack(UIEventListener.VoidDelegate callBack)
        {
            NGUITools.SetActive(btnOK, true);
            UIEventListener.Get(btnOK).onClick = callBack;
        }
        public void SetMsg(string msg)
        {
            lbCenter.text = msg;
        }
        public void SetSprite(string spritename)
        {
            Icon.spriteName = spritename;
        }
        public void SetMidBtnTxt(string name)
        {
            lbBtnMidTxt.text = name;
        }
        public void SetCanCleable(bool b)
        {
            if (b)
                btnClose.SetActive(true);
            else
            {
                btnClose.SetActive(false);
            }
        }

    }

}
