/*
 * Plain data classes with public fields and no behaviour: window settings, a window to hide paired
 * with a list of window IDs, show options with an untyped payload, and a bundle's url, key and
 * version.
 */
using UnityEngine;
using TinyFrameWork;

namespace TinyFrameWork
{
    public class WindowData
    {
        //打开窗口时是否是首次进入（true 将关闭所有窗口）(false 尝试推进窗口堆栈)
        public bool isStartWindow;

        //本窗口的窗口类型
        public UIWindowType windowType;

        //窗口的显示模式（隔离、附加、弹窗）
        public UIWindowShowMode showMode;

        //碰撞模式
        public UIWindowColliderMode colliderMode;
    }

    public class BackWindowSequenceData
    {
        public UIBaseWindow hideTargetWindow;
        public System.Collections.Generic.List<WindowID> backShowTargets;
    }

    public class ShowWindowData
    {
        public bool forceResetWindow; //强制刷新窗口
        public bool forceClearBackSeqData;//强制刷新用户回退的uiwindow数据
        /// <summary>
        /// The payload is an untyped object, so whoever reads it must cast it back to the type the
        /// sender stored.
        /// </summary>
        public object data;
    }
}

public class UIBundle
{
    public string url;
    public string bundlekey;
    public int version;
}
