// Stand-in for NGUI's widgets: UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel, UIPanel,
// UIDrawCall, UIRoot and UIAtlas. They keep what the game sets (text, sprite name, atlas, colour,
// alpha, size, depth, fill, clipping offset) and draw nothing.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    float mAlpha = 1f;

    public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }

    // The nearest widget or panel above this one.
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect r = NGUITools.Own<UIRect>(t.gameObject);
                if (r != null) return r;
            }
            return null;
        }
    }
}

public class UIWidget : UIRect
{
    Color mColor = Color.white;
    int mWidth = 100;
    int mHeight = 100;
    int mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }

    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

    // NGUI keeps a widget at least 2 pixels wide and high.
    public int width { get { return mWidth; } set { mWidth = Mathf.Max(2, value); } }

    public int height { get { return mHeight; } set { mHeight = Mathf.Max(2, value); } }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    // The draw call of the panel this widget belongs to (the nearest UIPanel above it); null when
    // no panel holds the widget, as then nothing draws it.
    public UIDrawCall drawCall
    {
        get
        {
            UIPanel p = panel;
            return p != null ? p.drawCall : null;
        }
    }

    internal UIPanel panel
    {
        get
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                UIPanel p = NGUITools.Own<UIPanel>(t.gameObject);
                if (p != null) return p;
            }
            return null;
        }
    }

    // The size the widget covers on screen, centred on its transform.
    internal virtual Vector2 drawnSize { get { return new Vector2(mWidth, mHeight); } }
}

public class UIBasicSprite : UIWidget
{
    float mFillAmount = 1f;

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

    // The sprite's nine-slice border (left, bottom, right, top) comes from the atlas data, which is
    // art that is not here, so every sprite has none.
    public virtual Vector4 border { get { return Vector4.zero; } }
}

public class UISprite : UIBasicSprite
{
    string mSpriteName;
    UIAtlas mAtlas;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
}

public class UITexture : UIBasicSprite
{
}

public class UILabel : UIWidget
{
    string mText = "";
    const int mFontSize = 16;

    public string text { get { return mText; } set { mText = value ?? ""; } }

    static readonly Regex symbols = new Regex(@"\[(-|/?[bisuc]|/?su[bp]|/?url(=[^\]]*)?|[0-9a-fA-F]{2}|[0-9a-fA-F]{6}|[0-9a-fA-F]{8})\]");

    // The size of the printed text without its markup: a full-width character (Chinese) is one
    // font size wide, any other half of it; each line is one font size high.
    public Vector2 printedSize
    {
        get
        {
            string plain = symbols.Replace(mText, "");
            if (plain.Length == 0) return Vector2.zero;
            string[] lines = plain.Split('\n');
            float w = 0f;
            foreach (string line in lines)
            {
                float lw = 0f;
                foreach (char c in line) lw += c < 0x2E80 ? mFontSize * 0.5f : mFontSize;
                w = Mathf.Max(w, lw);
            }
            return new Vector2(w, lines.Length * mFontSize);
        }
    }

    // A label resizes to its text.
    internal override Vector2 drawnSize { get { return printedSize; } }
}

public class UIPanel : UIRect
{
    static List<UIPanel> list = new List<UIPanel>();

    int mDepth;
    Vector2 mClipOffset;
    [System.NonSerialized] UIDrawCall mDrawCall;

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

    public UIDrawCall drawCall
    {
        get
        {
            if (mDrawCall == null) mDrawCall = new UIDrawCall(this);
            return mDrawCall;
        }
    }

    // Panels draw from render queue 3000 on, one queue each, in the order of their depth.
    internal int renderQueue
    {
        get
        {
            list.RemoveAll(p => p == null);
            int below = 0;
            foreach (UIPanel p in list)
                if (p != this && p.mDepth < mDepth) below++;
            return 3000 + below;
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }

    void OnDisable() { list.Remove(this); }
}

// Stand-in for NGUI's UIDrawCall: the draw call a panel batches its widgets into; only its render queue.
public class UIDrawCall
{
    readonly UIPanel mPanel;

    internal UIDrawCall(UIPanel panel) { mPanel = panel; }

    public int renderQueue { get { return mPanel.renderQueue; } }
}

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    void OnEnable()
    {
        list.RemoveAll(r => r == null);
        if (!list.Contains(this)) list.Add(this);
    }

    void OnDisable() { list.Remove(this); }
}

public class UIAtlas : MonoBehaviour
{
}
