/*
 * Message box window that registers under the common message box ID and wires its close button to
 * ask UIManager to close that box. All other overrides forward directly to UIMessageBox.
 */
using UnityEngine;
using SDNetWork;
using System;

/// <summary>
/// 通用带按钮的UI类型
/// </summary>
namespace TinyFrameWork
{
    public class UIMessageBoxWithIcon : UIMessageBox
    {
        public override void InitWindowOnAwake()
        {
            // Base initialisation runs first, so the ID assigned next overrides any ID the base
            // set.
            base.InitWindowOnAwake();
            // 唯一标示
            this.windowID = WindowID.WindowID_UICommonMessageBox;

            #region ui windown 事件处理

            // Assigning onClick replaces any handler already on btnClose. Closing is always
            // requested under the common message box ID, with null as the second argument.
            UIEventListener.Get(this.btnClose).onClick = (obj) =>
            {
                UIManager.GetInstance().CloseMessageBox(WindowID.WindowID_UICommonMessageBox, null);
            };
            #endregion
        }

        public override void InitWindowData()
        {
            base.InitWindowData();
        }

        public override void ResetWindow()
        {
            base.ResetWindow();
        }
        /// <summary>
        /// 中间按钮
        /// </summary>
        /// <param name="callBack"></param>
        public override void SetCenterBtnCallBack(UIEventListener.VoidDelegate callBack)
        {
            base.SetCenterBtnCallBack(callBack);
        }
        /// <summary>
        /// 左边按钮
        /// </summary>
        /// <param name="callBack"></param>
        public override void SetLeftBtnCallBack(UIEventListener.VoidDelegate callBack)
        {
            base.SetLeftBtnCallBack(callBack);
        }
        /// <summary>
        /// 右边按钮
        /// </summary>
        /// <param name="callBack"></param>
        public override void SetRightBtnCallBack(UIEventListener.VoidDelegate callBack)
        {
            base.SetRightBtnCallBack(callBack);
        }

        public override void ShowWindow()
        {
            base.ShowWindow();
        }
        /// <summary>
        /// 隐藏消息框
        /// </summary>
        /// <param name="onComplete"></param>
        public override void HideWindow(Action onComplete)
        {
            base.HideWindow(onComplete);
        }
    }
}
