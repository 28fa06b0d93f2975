/*
 * Spawns a localized toast from the UI/prefab/Toast resource under the first NGUI root and starts
 * its scale and alpha tweens.
 */
using System;
using UnityEngine;

public class Helper : MonoBehaviour
{
	[HideInInspector]
	private static GameObject Toast;

	/// <summary>
	/// str is a localization key handed to UILocalize, not display text; each call makes a new
	/// toast, and Toast keeps only the latest one.
	/// </summary>
	public static void ToastShow(string str, bool isLocal = false)
	{
		Toast = UnityEngine.Object.Instantiate(Resources.Load("UI/prefab/Toast")) as GameObject;
		UILabel componentInChildren = Toast.GetComponentInChildren<UILabel>();
		GameObject gameObject = UIRoot.list[0].gameObject;
		Toast.transform.parent = gameObject.transform;
		Toast.transform.localScale = Vector3.one;
		// isLocal places it at local depth -1500 under the root; otherwise it takes the root's
		// world position.
		if (isLocal)
		{
			Toast.transform.localPosition = new Vector3(0f, 0f, -1500f);
		}
		else
		{
			Toast.transform.position = gameObject.transform.position;
		}
		componentInChildren.GetComponent<UILocalize>().key = str;
		componentInChildren.GetComponent<UILocalize>().OnLocalize();
		Toast.transform.Find("label").GetComponent<TweenScale>().PlayForward();
		Toast.transform.Find("label").GetComponent<TweenAlpha>().PlayForward();
	}
}
