/*
 * Sets the render queue of the active child renderers to renderOrder, in the editor as well as in
 * play mode. Each time the component is enabled, ShowEffect is scheduled 0.1 seconds later instead
 * of running at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EffectHelper : MonoBehaviour
{
	public int renderOrder;

	private void OnEnable()
	{
		// Invoke looks ShowEffect up by its string name, so renaming the method without changing
		// this string stops the call.
		Invoke("ShowEffect", 0.1f);
	}

	private void ShowEffect()
	{
		// Without the includeInactive argument, renderers on inactive children are skipped, and a
		// later enable is needed to reach them.
		Renderer[] componentsInChildren = base.transform.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i] != null && componentsInChildren[i].sharedMaterial != null)
			{
				// material works on an instance, so other objects using the same material keep
				// their queue. The loops below use material as well.
				componentsInChildren[i].material.renderQueue = renderOrder;
			}
		}
		// ParticleRenderer and SkinnedMeshRenderer get the same renderOrder as the general
		// renderer pass.
		ParticleRenderer[] componentsInChildren2 = base.transform.GetComponentsInChildren<ParticleRenderer>();
		for (int j = 0; j < componentsInChildren2.Length; j++)
		{
			if (componentsInChildren2 != null)
			{
				componentsInChildren2[j].material.renderQueue = renderOrder;
			}
		}
		SkinnedMeshRenderer[] componentsInChildren3 = base.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int k = 0; k < componentsInChildren3.Length; k++)
		{
			if (componentsInChildren3 != null)
			{
				componentsInChildren3[k].material.renderQueue = renderOrder;
			}
		}
	}

	private void Update()
	{
	}
}
