/*
 * Uses the same swipe paging as the notice scroller, but drives UIRoom.index and takes the page
 * width from the wrap content's itemSize. Releasing after the panel moved right lowers the index,
 * and releasing after it moved left raises it.
 */
using UnityEngine;

public class MapChangeScrollView : MonoBehaviour
{
	private bool isButtonDown = false;
	private float translateX;
	private float mouseDownPostionX;

	void Start ()
	{
		translateX = transform.FindChild("UIWrap Content").GetComponent<UIWrapContent>().itemSize;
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
		if (!isButtonDown)
		{
			UpdatePic();
		}
		#endregion
	}
	public void UpdatePic()
	{
        int i = UIRoom.index;
		float pos;
		pos = Mathf.Lerp(transform.localPosition.x, -translateX * i, Time.deltaTime * 5);
		transform.localPosition = new Vector3(pos, transform.localPosition.y, transform.localPosition.z);
		// The clip offset moves opposite to the panel, so the visible window stays put while the
		// content slides under it.
		GetComponent<UIPanel>().clipOffset = new Vector2(-pos, GetComponent<UIPanel>().clipOffset.y);
	}
	public void ShowRight()
	{
        UIRoom.index--;
	}
	public void ShowLeft()
	{
        UIRoom.index++;
	}
}
