/*
 * A popup window with one text label, found under the child name "Content_Label" both on Awake and
 * lazily by ContextLabel.
 */
using UnityEngine;
using TinyFrameWork;


/// <summary>
/// 那个提示面板
/// </summary>
public class UIMessageBoxLabel : TinyFrameWork.UIBaseWindow
{
    private const string CONTENT_LABEL = "Content_Label";

    private UILabel contextLabel;

    public UILabel ContextLabel
    {
        get {
            // Looks the label up again only while the cached field is null, so the property also
            // works if read before InitWindowOnAwake.
            if (contextLabel == null)
            {
                contextLabel =TinyFrameWork.GameUtility.FindDeepChild<UILabel>(gameObject, CONTENT_LABEL);
            }
            return contextLabel; 
        }
    }

    public override void InitWindowOnAwake()
    {
        // Here the base Awake runs before InitWindowData, the reverse of UIMessageBox.
        base.InitWindowOnAwake();
        InitWindowData();
        contextLabel =TinyFrameWork.GameUtility.FindDeepChild<UILabel>(gameObject, CONTENT_LABEL);
    }

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.windowType = UIWindowType.PopUp;
        windowData.showMode = UIWindowShowMode.DoNothing;
        windowData.colliderMode = UIWindowColliderMode.Normal;
    }
}
