/*
 * Keeps every renderer under this object, inactive ones included, drawn one render-queue step
 * above an NGUI widget's draw call. Awake binds the widget from mTarget, Update calls AdjustRQ
 * every frame, and oldRenderQueue makes those calls return early until the draw call's queue
 * changes.
 */
using UnityEngine;

public class AdjustEffectRQ : MonoBehaviour
{
	public GameObject mTarget;

	private UIWidget mWidget;

	/// <summary>
	/// Starts at 0, so a draw call whose queue is 0 counts as already applied.
	/// </summary>
	private float oldRenderQueue;

	private void Awake()
	{
		if (mTarget == null)
		{
			return;
		}
		mWidget = mTarget.GetComponent<UIWidget>();
		AdjustRQ();
	}

	private void Update()
	{
		AdjustRQ();
	}

	public void AdjustRQ(GameObject ta = null)
	{
		// If ta has no UIWidget of its own, the first one among its children is used.
		if (ta != null)
		{
			mWidget = ta.GetComponent<UIWidget>();
			mTarget = ta;
			if (mWidget == null)
			{
				UIWidget[] componentsInChildren = ta.GetComponentsInChildren<UIWidget>();
				if (componentsInChildren != null && componentsInChildren.Length >= 1)
				{
					mWidget = componentsInChildren[0];
				}
			}
		}
		if (mWidget == null)
		{
			return;
		}
		if (mWidget.drawCall == null)
		{
			return;
		}
		if (mWidget.drawCall.renderQueue == oldRenderQueue)
		{
			return;
		}
		Renderer[] componentsInChildren2 = base.transform.GetComponentsInChildren<Renderer>(true);
		if (componentsInChildren2 == null && componentsInChildren2.Length < 1)
		{
			return;
		}
		foreach (Renderer renderer in componentsInChildren2)
		{
			// For example, a draw call at queue 3000 puts each renderer at 3001.
			renderer.material.renderQueue = mWidget.drawCall.renderQueue + 1;
		}
		oldRenderQueue = mWidget.drawCall.renderQueue;
	}
}
