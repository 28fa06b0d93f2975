/*
 * Title message box that finds its OK button by child name on first access and caches it.
 */
using UnityEngine;
using TinyFrameWork;
public class UIMessageBoxWithOk : UIMessageBoxLabelTitle
{
    private const string OK_BUTTON = "Ok_Button";
    private UIButton okButton;
    public UIButton OkButton
    {
        get
        {
            if (okButton==null)
            {
                okButton = GameUtility.FindDeepChild<UIButton>(gameObject, OK_BUTTON);
            }
            return okButton;
        }
    }
}
