// Stand-in for NGUI's Localization and UILocalize. Localization.Get reads the game's table (the TextAsset
// "Localization", CSV with the header `KEY,English,Chinese`) in the current language and gives back the key
// itself for a key the table lacks; the language is kept (in PlayerPrefs "Language", as NGUI keeps it) and
// changing it relabels every active UILocalize.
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

    // The table's rows by key; the header's row (key "KEY") names the languages of the columns.
    static Dictionary<string, string[]> mDictionary;

    public static string Get(string key)
    {
        if (mDictionary == null)
        {
            mDictionary = new Dictionary<string, string[]>();
            foreach (string line in Resources.Load<TextAsset>("Localization").text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] values = line.Split(',');
                mDictionary[values[0]] = values;
            }
        }
        int column = System.Array.IndexOf(mDictionary["KEY"], language);
        string[] row;
        return column > 0 && mDictionary.TryGetValue(key, out row) ? row[column] : key;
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
