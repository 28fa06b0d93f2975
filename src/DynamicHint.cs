using UnityEngine;

/// <summary>
/// Cycles a label through texts at a fixed interval, picking the Chinese or English array from
/// GL.Language.
/// </summary>
public class DynamicHint : MonoBehaviour 
{
    /// <summary>
    /// 显示的文本数组（数组内的文本将会依次显示）
    /// </summary>
    public string[] dynamicTexts;
    /// <summary>
    /// 英文显示的文本数组（数组内的文本将会依次显示）
    /// </summary>
    public string[] dynamicTexts_English;

    /// <summary>
    /// 显示文本用的UI Label组件
    /// </summary>
    public UILabel label;
    /// <summary>
    /// 距离上次更新的时间间隔
    /// </summary>
    public float intervalTime = 0.2f;
    /// <summary>
    /// 上次更新的时间
    /// </summary>
    private float lastTime;

    /// <summary>
    /// 文本数组长度
    /// </summary>
    private int count;
    /// <summary>
    /// 当前显示的文本索引
    /// </summary>
    private int currIndex;

	// Use this for initialization
	void Start () 
    {
        if(label == null)
        {
            label = this.gameObject.GetComponent<UILabel>();
            if(label == null)
            {
                this.enabled = false;
            }
        }

        // Count comes from the Chinese array only, so the English array must be at least as long.
        count = dynamicTexts.Length;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(Time.time >= intervalTime + lastTime)
        {
            // For languages other than 1 or 2 the label stays unchanged, but the index still
            // advances.
            if (GL.Language == 1)
            {
                label.text = dynamicTexts[currIndex];
            }
            else if (GL.Language == 2)
            {
                label.text = dynamicTexts_English[currIndex];
            }
            lastTime = Time.time;
            currIndex++;

            // Wraps back to the first text; an empty dynamicTexts array makes the first index
            // access fail.
            if (currIndex == count)
            {
                currIndex = 0;
            }
        }
    }   
}
