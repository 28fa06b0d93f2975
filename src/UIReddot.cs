/*
 * Exposes a UISprite named "reddot", looked up through GameUtility.FindDeepChild on first read of
 * RedDot and then cached; while the lookup finds nothing, each read searches again.
 */
using UnityEngine;

public class UIReddot : MonoBehaviour {

    private const string REDDOT = "reddot";
    private UISprite reddotSprite;
    public UISprite RedDot
    {
        get
        {
            if (reddotSprite == null)
            {
                reddotSprite = TinyFrameWork.GameUtility.FindDeepChild<UISprite>(gameObject, REDDOT);
            }
            return reddotSprite;
        }
    }
}
