/*
 * Shows a loading screen with a percentage label and slider. While GL.isFirstChange is false,
 * Update counts progress up to 100; while it is true, the display stays at 100%. ShowLoading plays
 * the alpha tween in reverse almost at once. HideLoading plays it forward over one second, after
 * which InitData resets progress and clears the flag.
 */
using UnityEngine;

public class UILoading : MonoBehaviour {

	private GameObject bg;
	private UILabel progressValue;
	private GameObject value;
	private Vector3 oldpos = new Vector3(-170,-33,0);
	private GameObject obj;
	private float progress;
	private bool isPlayHide;

	void Awake()
	{
		progressValue =  transform.Find ("progress/progress").GetComponent<UILabel> ();
		value = transform.Find ("progress/Slider").gameObject;
		bg = transform.Find ("mainBg").gameObject;
	}

	void Update()
	{
        if (!GL.isFirstChange)
        {
            if (progress < 100)
            {
                // At 200 per second the count reaches 100 in about half a second, e.g. about 3.3
                // per frame at 60 fps.
                progress += Time.deltaTime * 200;
                value.GetComponent<UISlider>().value = progress * 0.01f;
            }
            else
            {
                // Clamped because the last step can overshoot, e.g. 99 + 3.3.
                progress = 100;
                isPlayHide = true;
            }
            progressValue.text = (int)progress + "%";
            value.GetComponent<UISlider>().value = 1;
        }
        else
        {
            progressValue.text = 100 + "%";
            value.GetComponent<UISlider>().value = 1;
        }
		
	}


	public void ShowLoading()
	{
		this.gameObject.GetComponent<TweenAlpha>().duration = 0.01f;
		this.gameObject.GetComponent<TweenAlpha>().PlayReverse();

    }

	public void HideLoading()
    {
            this.gameObject.GetComponent<TweenAlpha>().duration = 1f;
            this.gameObject.GetComponent<TweenAlpha>().PlayForward();
            // The old callbacks are cleared first, so InitData is the only callback left on the
            // tween.
            this.gameObject.GetComponent<TweenAlpha>().onFinished.Clear();
            EventDelegate.Add(this.gameObject.GetComponent<TweenAlpha>().onFinished, InitData);
        
		
	}

	void InitData()
	{
		// Resetting to 0 and clearing the flag makes the next Update count up again from 0%.
		progress = 0;
		GL.isFirstChange = false;
	}


}
