// Stand-in for NGUI's Localization and UILocalize. The localization table is art that is not here,
// so Localization.Get gives back the key itself; the language is kept (in PlayerPrefs "Language", as
// NGUI keeps it) and changing it relabels every active UILocalize.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
    public static string language
    {
        get { return PlayerPrefs.GetString("Language", "English"); }
        set
        {
            PlayerPrefs.SetString("Language", value);
            UILocalize.active.RemoveAll(l => l == null);
            foreach (UILocalize l in UILocalize.active.ToArray()) l.OnLocalize();
        }
    }

    public static string Get(string key)
    {
        return key;
    }
}

// Sets the label (or sprite) on its object to the localized text of key when it starts, when it
// is enabled again and when the language changes.
public class UILocalize : MonoBehaviour
{
    internal static List<UILocalize> active = new List<UILocalize>();

    public string key;

    [System.NonSerialized] bool mStarted;

    void Show(string text)
    {
        UILabel label = NGUITools.Own<UILabel>(gameObject);
        if (label != null)
        {
            label.text = text;
            return;
        }
        UISprite sprite = NGUITools.Own<UISprite>(gameObject);
        if (sprite != null) sprite.spriteName = text;
    }

    void OnEnable()
    {
        if (!active.Contains(this)) active.Add(this);
        if (mStarted) OnLocalize();
    }

    void OnDisable() { active.Remove(this); }

    void Start()
    {
        mStarted = true;
        OnLocalize();
    }

    // Without a key, the label's current text is taken as the key.
    public void OnLocalize()
    {
        if (string.IsNullOrEmpty(key))
        {
            UILabel label = NGUITools.Own<UILabel>(gameObject);
            if (label != null) key = label.text;
        }
        if (!string.IsNullOrEmpty(key)) Show(Localization.Get(key));
    }
}
