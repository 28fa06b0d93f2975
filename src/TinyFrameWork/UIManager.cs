using System;
using System.Collections.Generic;
using UnityEngine;

namespace TinyFrameWork
{
    /// <summary>
    /// Opens and closes the windows, each made once from its prefab (named in UIResourceDefine)
    /// as a child of this object, the UI root. It sits on the UI root of the scene that holds
    /// InitUIPrefabs; GetInstance gives the one that ran Awake last.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        private static UIManager instance;

        private Dictionary<WindowID, UIBaseWindow> allWindows = new Dictionary<WindowID, UIBaseWindow>();
        private Dictionary<WindowID, UIBaseWindow> shownWindows = new Dictionary<WindowID, UIBaseWindow>();

        /// <summary>
        /// One entry per NeedBack window that hid others: hiding it shows those again.
        /// </summary>
        private Stack<BackWindowSequenceData> backSequence = new Stack<BackWindowSequenceData>();

        public static UIManager GetInstance()
        {
            return instance;
        }

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Shows the window after applying its show mode: a start window first hides every shown
        /// window; HideOther, NeedBack and NoNeedBack hide the other shown windows that are neither
        /// Fixed nor locked (NeedBack remembers them for its hiding, NoNeedBack forgets every back
        /// sequence); DoNothing leaves them.
        /// </summary>
        public void ShowWindow(WindowID id)
        {
            UIBaseWindow window = GetWindow(id);
            if (window == null)
            {
                return;
            }
            WindowData data = window.windowData;
            if (data.isStartWindow)
            {
                foreach (WindowID shownId in new List<WindowID>(shownWindows.Keys))
                {
                    Hide(shownId, false);
                }
                backSequence.Clear();
            }
            if (data.showMode != UIWindowShowMode.DoNothing)
            {
                List<WindowID> hidden = new List<WindowID>();
                foreach (KeyValuePair<WindowID, UIBaseWindow> shown in new List<KeyValuePair<WindowID, UIBaseWindow>>(shownWindows))
                {
                    if (shown.Key != id && shown.Value != null && shown.Value.windowData.windowType != UIWindowType.Fixed && !shown.Value.IsLock)
                    {
                        Hide(shown.Key, false);
                        hidden.Add(shown.Key);
                    }
                }
                if (data.showMode == UIWindowShowMode.NeedBack && hidden.Count > 0)
                {
                    backSequence.Push(new BackWindowSequenceData { hideTargetWindow = window, backShowTargets = hidden });
                }
                else if (data.showMode == UIWindowShowMode.NoNeedBack)
                {
                    backSequence.Clear();
                }
            }
            window.ResetWindow();
            window.ShowWindow();
            shownWindows[id] = window;
        }

        /// <summary>
        /// Hides a shown window unless it is locked.
        /// </summary>
        public void HideWindow(WindowID id)
        {
            UIBaseWindow window;
            if (shownWindows.TryGetValue(id, out window) && (window == null || !window.IsLock))
            {
                Hide(id, true);
            }
        }

        /// <summary>
        /// Hides a shown message box, locked or not, then calls onClosed.
        /// </summary>
        public void CloseMessageBox(WindowID id, Action onClosed = null)
        {
            if (shownWindows.ContainsKey(id))
            {
                Hide(id, true);
                if (onClosed != null)
                {
                    onClosed();
                }
            }
        }

        /// <summary>
        /// Hides the window; when back is set and it is the newest NeedBack window, shows again
        /// the windows it hid.
        /// </summary>
        private void Hide(WindowID id, bool back)
        {
            UIBaseWindow window = shownWindows[id];
            shownWindows.Remove(id);
            if (window == null)
            {
                return;
            }
            window.HideWindow(null);
            if (back && backSequence.Count > 0 && backSequence.Peek().hideTargetWindow == window)
            {
                foreach (WindowID backId in backSequence.Pop().backShowTargets)
                {
                    UIBaseWindow backWindow = GetWindow(backId);
                    if (backWindow != null)
                    {
                        backWindow.ShowWindow();
                        shownWindows[backId] = backWindow;
                    }
                }
            }
        }

        /// <summary>
        /// The window of that id, made from its prefab under this object on first use (and again
        /// if it was destroyed); null when the id has no prefab.
        /// </summary>
        private UIBaseWindow GetWindow(WindowID id)
        {
            UIBaseWindow window;
            if (allWindows.TryGetValue(id, out window) && window != null)
            {
                return window;
            }
            string prefabName;
            if (!UIResourceDefine.windowPrefabPath.TryGetValue(id, out prefabName))
            {
                Debug.LogError("UIManager: no prefab for " + id);
                return null;
            }
            GameObject prefab = Resources.Load(prefabName) as GameObject;
            if (prefab == null)
            {
                Debug.LogError("UIManager: prefab " + prefabName + " not found");
                return null;
            }
            GameObject go = (GameObject)Instantiate(prefab);
            go.name = prefabName;
            go.transform.SetParent(transform, false);
            window = go.GetComponent<UIBaseWindow>();
            if (window == null)
            {
                Debug.LogError("UIManager: prefab " + prefabName + " carries no window");
                Destroy(go);
                return null;
            }
            allWindows[id] = window;
            return window;
        }
    }
}
