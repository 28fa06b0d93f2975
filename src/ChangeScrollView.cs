/*
 * Pages a clipped panel between notice items by steering UINotice.index with mouse swipes. On
 * press it records the panel's x; on release, a larger current x steps the index down and a
 * smaller one steps it up, kept within 0 to Notice.Count - 1. While no button is held, each frame
 * eases the panel toward x = -cellWidth * index.
 */
using UnityEngine;

public class ChangeScrollView : MonoBehaviour
{
    private bool isButtonDown = false;
    private float translateX;
    private float mouseDownPostionX;

	void Start ()
    {
        translateX = transform.FindChild("Grid").GetComponent<UIGrid>().cellWidth;
	}
	
	void Update ()
    {
        #region 
        if (!isButtonDown && Input.GetMouseButtonDown(0))
        {
            isButtonDown = true;
            mouseDownPostionX = transform.localPosition.x;
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (mouseDownPostionX < transform.localPosition.x)
            {
                ShowRight();
            }
            else if (mouseDownPostionX > transform.localPosition.x)
            {
                ShowLeft();
            }
            isButtonDown = false;
        }
        // UpdatePic is skipped while the button is held, so the easing does not pull against the
        // drag; on the release frame it runs again at once.
        if (!isButtonDown)
        {
            UpdatePic();
        }
        #endregion
    }
    public void UpdatePic()
    {
        int i = UINotice.index;
        float pos;
        // Example: cellWidth 200 and index 2 give a target of -400; with deltaTime 0.02 the factor
        // is 0.1, so x = -300 moves to -310 this frame.
        pos = Mathf.Lerp(transform.localPosition.x, -translateX * i, Time.deltaTime * 5);
        transform.localPosition = new Vector3(pos, transform.localPosition.y, transform.localPosition.z);
        GetComponent<UIPanel>().clipOffset = new Vector2(-pos, GetComponent<UIPanel>().clipOffset.y);
    }
    public void ShowRight()
    {
        if (UINotice.index > 0)
        {
            UINotice.index--;
        }
    }
    public void ShowLeft()
    {
        if (UINotice.index < User.Local.Notice.Count - 1)
        {
            UINotice.index++;
        }
    }
}
