using System;
using UnityEngine;

namespace TinyFrameWork
{
    /// <summary>
    /// Base of the windows UIManager loads from their prefabs. Awake runs InitWindowOnAwake, where
    /// each window sets its windowID and, through InitWindowData, its windowData. UIManager calls
    /// ResetWindow then ShowWindow to open it and HideWindow to close it.
    /// </summary>
    public class UIBaseWindow : MonoBehaviour
    {
        public WindowData windowData = new WindowData();

        public WindowID windowID = WindowID.WindowID_Invaild;

        /// <summary>
        /// A locked window is left alone by UIManager.HideWindow and by other windows' HideOther;
        /// only UIManager.CloseMessageBox closes it.
        /// </summary>
        public bool IsLock { get; set; }

        protected void Awake()
        {
            InitWindowOnAwake();
        }

        protected void OnDestroy()
        {
            DestroyWindow();
        }

        public virtual void InitWindowOnAwake()
        {
        }

        /// <summary>
        /// Starts from fresh window data; the overrides then set their type and modes.
        /// </summary>
        public virtual void InitWindowData()
        {
            windowData = new WindowData();
        }

        public virtual void ResetWindow()
        {
        }

        public virtual void ShowWindow()
        {
            gameObject.SetActive(true);
        }

        public virtual void HideWindow(Action onComplete)
        {
            gameObject.SetActive(false);
            if (onComplete != null)
            {
                onComplete();
            }
        }

        public virtual void DestroyWindow()
        {
        }
    }
}
