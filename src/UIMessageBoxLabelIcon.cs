/*
 * Adds an icon sprite and an info label to the title message box. Each is found by child name on
 * first read and cached; a null result is searched for again on the next read.
 */
using UnityEngine;
using TinyFrameWork;

public class UIMessageBoxLabelIcon : UIMessageBoxLabelTitle
{
    private const string ICON_SPRITE = "Icon_Sprite";
    private UISprite iconSprite;

    private const string INFO_LABEL = "Info_Label";
    private UILabel infoLabel;

    public UISprite IconSprite
    {
        get
        {
            if (iconSprite == null)
            {
                iconSprite = GameUtility.FindDeepChild<UISprite>(gameObject, ICON_SPRITE);
            }
            return iconSprite;
        }
    }
    public UILabel InfoLabel
    {
        get
        {
            if (infoLabel == null)
            {
                infoLabel = GameUtility.FindDeepChild<UILabel>(gameObject, INFO_LABEL);
            }
            return infoLabel;
        }
    }
}
