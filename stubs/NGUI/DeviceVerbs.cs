// Stand-in for NGUI's UICamera, which turns touches into events: the device lines `tap <path>`,
// `press <path>`, `release <path>` and `type <path> <text>` deliver what a touch on the object at
// that path delivers (the messages OnPress(true), OnPress(false), OnClick() to the object's
// components: UIEventListener, UIButton, UIToggle and the game's own scripts; a tap on a world object
// is a touch at its screen point, seen by Input as mouse button 0), `slide <path> <value>`
// drags the thumb of the slider at that path to a value from 0 to 1, `choose <path> <item>` picks an
// item of the pop-up list at that path, and the `screen` line lists the state of the active widgets.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace NGUIStandIn
{
    public static class DeviceVerbs
    {
        public static void RegisterDevice()
        {
            EngineLoop.RegisterVerb("tap", Tap);
            EngineLoop.RegisterVerb("press", path => Press(path, true));
            EngineLoop.RegisterVerb("release", path => Press(path, false));
            EngineLoop.RegisterVerb("type", Type);
            EngineLoop.RegisterVerb("slide", Slide);
            EngineLoop.RegisterVerb("choose", Choose);
            EngineLoop.RegisterDescriber(Describe);
        }

        static void Tap(string path)
        {
            GameObject go = Touched("tap", path);
            if (go == null) return;
            // A touch on the world (outside the UI roots, on an object that rays strike) is no UICamera event:
            // the device reports it as mouse button 0 at the object's screen point.
            if (go.transform.root.GetComponents<UIRoot>().Length == 0 && go.GetComponents<Collider>().Length > 0 && Camera.main != null)
            {
                EngineLoop.Touch(Camera.main.WorldToScreenPoint(go.transform.position));
                return;
            }
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        static void Press(string path, bool pressed)
        {
            GameObject go = Touched(pressed ? "press" : "release", path);
            if (go != null) go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        }

        // The text follows the path after a space; the path is matched against the objects that exist,
        // so both may hold spaces.
        static void Type(string rest)
        {
            int split = PathLength(rest);
            string path = rest.Substring(0, split);
            string text = split < rest.Length ? rest.Substring(split + 1) : "";
            GameObject go = Touched("type", path);
            if (go == null) return;
            UIInput input = NGUITools.Own<UIInput>(go);
            if (input == null)
            {
                Debug.Log("type: no UIInput at " + path);
                return;
            }
            input.value = text;
            input.Submit();
        }

        static void Slide(string rest)
        {
            int split = rest.LastIndexOf(' ');
            float value;
            if (split < 0 || !float.TryParse(rest.Substring(split + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                Debug.Log("slide: expected `slide <path> <value>`");
                return;
            }
            GameObject go = Touched("slide", rest.Substring(0, split));
            UISlider slider = NGUITools.Own<UISlider>(go);
            if (slider != null) slider.value = value;
            else if (go != null) Debug.Log("slide: no UISlider at " + rest.Substring(0, split));
        }

        // The item's text follows the path after a space, as in `type`; a pop-up offers only its items.
        static void Choose(string rest)
        {
            int split = PathLength(rest);
            string path = rest.Substring(0, split);
            string item = split < rest.Length ? rest.Substring(split + 1) : "";
            GameObject go = Touched("choose", path);
            UIPopupList popup = NGUITools.Own<UIPopupList>(go);
            if (popup != null && popup.items.Contains(item)) popup.value = item;
            else if (go != null) Debug.Log("choose: no item \"" + item + "\" at " + path);
        }

        // The object a touch at path reaches: an active one, whose buttons and colliders take touches.
        static GameObject Touched(string verb, string path)
        {
            GameObject go = Find(path);
            if (go == null || !go.activeInHierarchy)
            {
                Debug.Log(verb + ": nothing active at " + path);
                return null;
            }
            foreach (UIButton b in go.GetComponents<UIButton>())
            {
                if (!b.takesTouches)
                {
                    Debug.Log(verb + ": " + path + " is disabled");
                    return null;
                }
            }
            // A touch reaches an object through its collider: one with only disabled colliders takes none.
            Collider[] colliders = go.GetComponents<Collider>();
            if (colliders.Length > 0 && System.Array.TrueForAll(colliders, c => !c.enabled))
            {
                Debug.Log(verb + ": " + path + " is disabled");
                return null;
            }
            return go;
        }

        // "Root/a/b": the active root object named Root, then Transform.Find("a/b").
        static GameObject Find(string path)
        {
            int slash = path.IndexOf('/');
            GameObject root = GameObject.Find("/" + (slash < 0 ? path : path.Substring(0, slash)));
            if (root == null || slash < 0) return root;
            Transform t = root.transform.Find(path.Substring(slash + 1));
            return t != null ? t.gameObject : null;
        }

        // Length of the path at the start of s: the longest name of an active root that s continues
        // with, then at each step the longest name of an existing child; a step with no such object ends
        // at the next '/' or space.
        static int PathLength(string s)
        {
            int pos = 0;
            Transform match = null;
            for (int end = 1; end <= s.Length; end++)
            {
                if (end < s.Length && s[end] != '/' && s[end] != ' ') continue;
                GameObject root = GameObject.Find("/" + s.Substring(0, end));
                if (root != null)
                {
                    match = root.transform;
                    pos = end;
                }
                if (end < s.Length && s[end] == '/') break;
            }
            if (match == null)
                while (pos < s.Length && s[pos] != '/' && s[pos] != ' ') pos++;
            while (pos < s.Length && s[pos] == '/')
            {
                pos++;
                Transform parent = match;
                match = null;
                for (int i = 0; parent != null && i < parent.childCount; ++i)
                {
                    Transform t = parent.GetChild(i);
                    string n = t.name;
                    if (string.CompareOrdinal(s, pos, n, 0, n.Length) != 0) continue;
                    int end = pos + n.Length;
                    if (end < s.Length && s[end] != '/' && s[end] != ' ') continue;
                    if (match == null || n.Length > match.name.Length) match = t;
                }
                if (match != null) pos += match.name.Length;
                else
                    while (pos < s.Length && s[pos] != '/' && s[pos] != ' ') pos++;
            }
            return pos;
        }

        // `screen`: label text, sprite name, toggle, slider, progress bar, input and popup values of the
        // object's enabled widgets and controls; a button that takes no touches says so.
        static string Describe(GameObject go)
        {
            List<string> parts = new List<string>();
            foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
            {
                if (c == null || !c.enabled) continue;
                if (c is UILabel) parts.Add("label \"" + ((UILabel)c).text + "\"");
                else if (c is UISprite) parts.Add("sprite " + ((UISprite)c).spriteName);
                else if (c is UIToggle) parts.Add("toggle " + (((UIToggle)c).value ? "on" : "off"));
                else if (c is UIProgressBar)
                {
                    string kind = c is UIScrollBar ? "scrollbar " : c is UISlider ? "slider " : "progress ";
                    parts.Add(kind + ((UIProgressBar)c).value.ToString("0.##", CultureInfo.InvariantCulture));
                }
                else if (c is UIInput) parts.Add("input \"" + ((UIInput)c).value + "\"");
                else if (c is UIPopupList) parts.Add("popup \"" + ((UIPopupList)c).value + "\"");
                else if (c is UIButton && !((UIButton)c).isEnabled) parts.Add("button disabled");
            }
            return parts.Count > 0 ? string.Join(", ", parts.ToArray()) : null;
        }
    }
}
