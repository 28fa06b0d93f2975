// Stand-in for NGUI's layout and scrolling: UIGrid (Reposition lays the children out in cells),
// UIScrollView (moves its content and its panel's clipping), UIDragScrollView and UIWrapContent.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive;
    public System.Comparison<Transform> onCustomSort;

    void Start()
    {
        Reposition();
    }

    // Puts the children in cells of cellWidth x cellHeight from the grid's origin, right and down,
    // maxPerLine to a line (0: one line), in child order or in onCustomSort's order when one is set.
    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) children.Add(t);
        }
        if (onCustomSort != null) children.Sort(onCustomSort);
        int x = 0, y = 0;
        foreach (Transform t in children)
        {
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (maxPerLine > 0 && ++x >= maxPerLine)
            {
                x = 0;
                ++y;
            }
            else if (maxPerLine <= 0) ++x;
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    [System.NonSerialized] bool mStarted;
    [System.NonSerialized] Vector3 mStartPosition;
    [System.NonSerialized] Vector2 mStartOffset;

    void Awake() { Remember(); }

    void Remember()
    {
        if (mStarted) return;
        mStarted = true;
        mStartPosition = transform.localPosition;
        UIPanel panel = NGUITools.Own<UIPanel>(gameObject);
        if (panel != null) mStartOffset = panel.clipOffset;
    }

    // Moves the content by relative; the panel's clipping moves the other way, so the clipped area
    // stays where it is on screen.
    public void MoveRelative(Vector3 relative)
    {
        Remember();
        transform.localPosition += relative;
        UIPanel panel = NGUITools.Own<UIPanel>(gameObject);
        if (panel != null) panel.clipOffset -= new Vector2(relative.x, relative.y);
    }

    // Scrolls back to where the content starts.
    public void ResetPosition()
    {
        Remember();
        transform.localPosition = mStartPosition;
        UIPanel panel = NGUITools.Own<UIPanel>(gameObject);
        if (panel != null) panel.clipOffset = mStartOffset;
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;
}
