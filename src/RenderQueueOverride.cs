/*
 * When it awakes, including in edit mode, it sets one render queue value on every shared material
 * of the renderers on this object and its children.
 */
using UnityEngine;

/// <summary>
/// RenderQueue设置
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Utils/RenderQueueOverride")]
public class RenderQueueOverride : MonoBehaviour 
{
    /// <summary>
    /// 数值
    /// </summary>
    [SerializeField]
    private int m_RenderQueue= 2000;

    /// <summary>
    /// 重置
    /// </summary>
    void Awake()
    {
        SetParam();
    }

    /// <summary>
    /// 改变数值
    /// </summary>
    void SetParam()
    {
        // By default GetComponentsInChildren includes this object and skips inactive children.
        var renders = GetComponentsInChildren<Renderer>();
        if (renders != null)
        {
            foreach (var render in renders)
            {
                foreach (var material in render.sharedMaterials)
                {
                    if (material != null)
                    {
                        // These are shared materials, so every other renderer using the same
                        // material gets this queue as well.
                        material.renderQueue = m_RenderQueue;
                    }
                }
            }
        }
    }
}
