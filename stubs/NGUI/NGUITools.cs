// Stand-in for NGUI's NGUITools (SetActive, AddChild, PlaySound) and NGUIMath (widget bounds).
using UnityEngine;

public static class NGUITools
{
    // Switching on also switches on the children when none of them is on (NGUI's compatibility
    // with the older, non-nested active state), down the hierarchy.
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (state) Activate(go.transform);
        else go.SetActive(false);
    }

    static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        for (int i = 0; i < t.childCount; ++i)
            if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0; i < t.childCount; ++i) Activate(t.GetChild(i));
    }

    // A copy of prefab under parent, at the parent's origin with no rotation and unit scale, on the
    // parent's layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // Plays the clip once through an AudioSource on the main camera (where the scene's listener
    // is); without a main camera nothing is heard and null is returned.
    public static AudioSource PlaySound(AudioClip clip)
    {
        if (clip == null) return null;
        Camera cam = Camera.main;
        if (cam == null || !cam.gameObject.activeInHierarchy) return null;
        AudioSource source = Own<AudioSource>(cam.gameObject);
        if (source == null) source = cam.gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.Play();
        return source;
    }

    // The component T that the object has, or null: unlike GetComponent it adds nothing to a
    // scene placeholder.
    internal static T Own<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        T[] all = go.GetComponents<T>();
        return all.Length > 0 ? all[0] : null;
    }
}

public static class NGUIMath
{
    // The bounds of the widgets at and below trans (active ones, or all with considerInactive), in
    // trans's local space. Each widget covers its drawn size centred on its transform.
    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive)
    {
        return Calculate(trans, considerInactive, trans);
    }

    // The same in world space, for the active widgets.
    public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
    {
        return Calculate(trans, false, null);
    }

    static Bounds Calculate(Transform trans, bool considerInactive, Transform relativeTo)
    {
        bool any = false;
        Bounds b = new Bounds(relativeTo != null ? Vector3.zero : trans.position, Vector3.zero);
        foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            if (!considerInactive && !w.enabled) continue;
            Vector2 size = w.drawnSize;
            for (int i = 0; i < 4; ++i)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -size.x * 0.5f : size.x * 0.5f, (i & 2) == 0 ? -size.y * 0.5f : size.y * 0.5f, 0f);
                Vector3 p = w.transform.TransformPoint(corner);
                if (relativeTo != null) p = relativeTo.InverseTransformPoint(p);
                if (!any)
                {
                    b = new Bounds(p, Vector3.zero);
                    any = true;
                }
                else b.Encapsulate(p);
            }
        }
        return b;
    }
}
