/*
 * Combines the meshes under this GameObject into static batches once, in Awake; objects added
 * under it afterwards are not part of that combine.
 */
using UnityEngine;


/**
 *     在Unity中，可以通过使用Batching技术来降低CPU负担。
 *     动态Batching技术，是将模型顶点数小于300的带相同材质面板的绘制合并
 *     静态Batching技术，是将标记为Static的场景物体在运行时合并为一个大网格，一次性绘制。
 *     UnityEngine.StaticBatchingUtility.Combine 可以用代码在运行时手动合并一个静态物体及其所有子级。
 *     示例： 将"root"及其所有子级合并为单个静态网格：StaticBatchingUtility.Combine(root)。
 * 
 *     优点：通过减少含可见对象的CPU消耗帮助提高性能
 *     缺点：每个静态网格都是独立渲染的，所以会一次性在内存中拷贝多次，增加RAM负担。
 *     提示：静态Batching一定要放在静态对象生成前，多了反而影响
 */
public class StaticBatch : MonoBehaviour
{
    void Awake()
    {
        UnityEngine.StaticBatchingUtility.Combine(this.gameObject);
    }
}
