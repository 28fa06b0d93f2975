/*
 * Shows one toast at a time: Awake stores this object as the static instance, keeps it across
 * scene loads, enables the label and background, and then hides the root. SetText sizes the
 * background around the printed text, shows the toast and starts a coroutine that hides it three
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class UIToast : MonoBehaviour
{

    public UILabel text;
    public UISprite background;
    private static UIToast instance;
    private Vector3 mSize = Vector3.zero;
    public static UIToast Instance { get { return instance; } }


	void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);
        text.gameObject.SetActive(true);
        background.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

	public void SetText(string tooltipText)
    {
        if (text != null && !string.IsNullOrEmpty(tooltipText))
        {
            text.text = tooltipText;
            Transform t = text.transform;
            Vector3 pos = t.localPosition;
            Vector3 scale = t.localScale;
            mSize = text.printedSize;
            mSize.x = mSize.x * scale.x;
            mSize.y = mSize.y * scale.y;
            if (background != null)
            {
                Vector4 b = background.border;
                // Width adds both side borders plus a tenth of the label's x offset past the left
                // border, e.g. printed width 100 at scale 1, borders 10, pos.x 20 gives 100 + 20 +
                // 1 = 121.
                mSize.x += b.x + b.z + ((pos.x - b.x) * 0.1f);
                mSize.y += b.y + b.w + ((-pos.y - b.y) * 0.1f);
                background.width = Mathf.RoundToInt(mSize.x); ;
                background.height = Mathf.RoundToInt(mSize.y) + 30;
            }
        }
        // Null or empty text still shows the toast, keeping the previous text and size.
        gameObject.SetActive(true);
        StartCoroutine(HideToast());
    }
    IEnumerator HideToast()
    {
        yield return new WaitForSeconds(3f);
        gameObject.SetActive(false);
    }
}
