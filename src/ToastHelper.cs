/*
 * Shows a short pop-up message. Awake stores the Camera child as the shared parent. Each ToastShow
 * call spawns a fresh prefab under that parent, sets its localization key, refreshes the text and
 * plays the label's scale and alpha tweens.
 */
using UnityEngine;


public class ToastHelper : MonoBehaviour
{
	public static Transform parent ;
    private static GameObject Toast;
    void Awake()
    {
		parent = transform.Find("Camera");
    }

	public static void ToastShow(string str,bool isLocal = false)
	{
		Toast = Instantiate (Resources.Load ("UI/prefab/ToastShow")) as GameObject;
		var label = Toast.GetComponentInChildren <UILabel>();

		Toast.transform.SetParent(parent);
		Toast.transform.localScale = Vector3.one;
		if (isLocal) {
			Toast.transform.localPosition = new Vector3 (0.0f, 0.0f, -1500);
		}
		label.GetComponent <UILocalize>().key = str;
		label.GetComponent <UILocalize>().OnLocalize();
		Toast.transform.Find("label").GetComponent <TweenScale>().PlayForward();
		Toast.transform.Find("label").GetComponent <TweenAlpha>().PlayForward();
	}
}
