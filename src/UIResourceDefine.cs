/*
 * A static table from window ID to prefab name string, shared by all code; indexing it with an ID
 * not listed here throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIResourceDefine
{
    public static Dictionary<WindowID, string> windowPrefabPath = new Dictionary<WindowID, string>()
    { 
        { WindowID.WindowID_Loading, "UILoading" },
        { WindowID.WindowID_Shezhi, "UIShezhi" },
        { WindowID.WindowID_UIUserMain, "UIUserMain" },
        { WindowID.WindowID_UIGameLoading, "UIGameLoading" },
        { WindowID.WindowID_UICommonMessageBox, "UILoading11" } 
    };
}
