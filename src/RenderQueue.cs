/// <summary>
/// 材质queue设置
/// </summary>
using UnityEngine;

[ExecuteInEditMode]
public class RenderQueue : MonoBehaviour
{
	public int renderQueue = 3100;
	public bool runOnlyOnce = false;
	
	// Use this for initialization
	void Start ()
	{
		Update();	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This writes sharedMaterial, so every renderer using this material gets the queue, not
		// only this one.
		if(GetComponent<Renderer>() != null && GetComponent<Renderer>().sharedMaterial != null){
			GetComponent<Renderer>().sharedMaterial.renderQueue = renderQueue;
		}
		// In edit mode the queue is reapplied every frame. In play mode runOnlyOnce stops it after
		// the first Update.
		if(runOnlyOnce && Application.isPlaying){
			this.enabled = false;
		}
	}
}
