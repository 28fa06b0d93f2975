/*
 * Message box label that finds its title label by child name on first access and caches it.
 */
using UnityEngine;
using TinyFrameWork;
public class UIMessageBoxLabelTitle : UIMessageBoxLabel
{
    private const string TITLE_LABEL = "Title_Label";

    private UILabel titleLabel;

    public UILabel TitleLabel
    {
        get
        {
            if (titleLabel == null)
            {
                titleLabel = GameUtility.FindDeepChild<UILabel>(gameObject, TITLE_LABEL);
            }
            return titleLabel;
        }
    }
}
