// Stand-in for NGUI's touch controls: UIEventListener, UIButtonColor, UIButton, UIToggle,
// UIToggledObjects, UIProgressBar, UISlider, UIScrollBar, UIInput and UIPopupList. A touch reaches them
// as UICamera delivers it, by the messages OnPress(bool) and OnClick() sent to the touched object
// (see DeviceVerbs); their values raise their onChange/onSubmit lists.
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    // The object's listener, added when it has none.
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = NGUITools.Own<UIEventListener>(go);
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

// The base of UIButton: whether the button is held down.
public class UIButtonColor : MonoBehaviour
{
    [System.NonSerialized] protected bool mPressed;
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    string mNormalSprite;
    string mPressedSprite;
    bool mColliderEnabled = true;

    // The sprite shown while the button is not pressed; setting it shows it on the object's sprite
    // unless the button is held down.
    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            if (!mPressed) ShowSprite(value);
        }
    }

    public string pressedSprite
    {
        get { return mPressedSprite; }
        set
        {
            mPressedSprite = value;
            if (mPressed) ShowSprite(value);
        }
    }

    // A disabled button takes no touches (its collider is off) and runs no onClick.
    public bool isEnabled
    {
        get { return enabled && mColliderEnabled; }
        set { mColliderEnabled = value; }
    }

    internal bool takesTouches { get { return mColliderEnabled; } }

    void ShowSprite(string sprite)
    {
        UISprite s = NGUITools.Own<UISprite>(gameObject);
        if (s != null && !string.IsNullOrEmpty(sprite)) s.spriteName = sprite;
    }

    void OnPress(bool isPressed)
    {
        if (!isEnabled) return;
        mPressed = isPressed;
        ShowSprite(isPressed ? mPressedSprite : mNormalSprite);
    }

    void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}

public class UIToggle : MonoBehaviour
{
    static List<UIToggle> list = new List<UIToggle>();

    public static UIToggle current;

    // Toggles of the same non-zero group are exclusive: switching one on switches the others off,
    // and the one that is on can't be switched off by a touch unless optionCanBeNone.
    public int group;
    public bool startsActive;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [System.NonSerialized] bool mIsActive = true;
    [System.NonSerialized] bool mStarted;

    // Before the toggle started, the value is its starting state.
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value || optionCanBeNone) Set(value);
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }

    void OnDisable() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    public void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            return;
        }
        if (mIsActive == state) return;
        if (group != 0 && state)
        {
            list.RemoveAll(t => t == null);
            foreach (UIToggle t in list.ToArray())
                if (t != this && t.group == group) t.Set(false);
        }
        mIsActive = state;
        UIToggle prev = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = prev; }
    }
}

public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();
    public List<GameObject> deactivate = new List<GameObject>();

    // Follows the toggle on the same object: its objects are shown while it is on (deactivate ones
    // while it is off).
    void Awake()
    {
        UIToggle toggle = GetComponent<UIToggle>();
        EventDelegate.Add(toggle.onChange, Toggle);
    }

    void Toggle()
    {
        if (!enabled || UIToggle.current == null) return;
        bool val = UIToggle.current.value;
        foreach (GameObject go in activate) if (go != null) NGUITools.SetActive(go, val);
        foreach (GameObject go in deactivate) if (go != null) NGUITools.SetActive(go, !val);
    }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    float mValue = 1f;

    // From 0 to 1; a change raises onChange.
    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            UIProgressBar prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
}

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    string mValue = "";

    // The typed text, shown on the label of the input's object; a change raises onChange.
    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (mValue == v) return;
            mValue = v;
            UILabel label = NGUITools.Own<UILabel>(gameObject);
            if (label != null) label.text = v;
            Notify(onChange);
        }
    }

    // Submits the text as the Enter key does: raises onSubmit; the text stays.
    public void Submit()
    {
        if (!gameObject.activeInHierarchy) return;
        if (current == null) Notify(onSubmit);
    }

    void Notify(List<EventDelegate> list)
    {
        UIInput prev = current;
        current = this;
        try { EventDelegate.Execute(list); }
        finally { current = prev; }
    }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mSelectedItem;

    // The chosen item; a change raises onChange.
    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            UIPopupList prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }
}
