/*
 * After TowardsTarget is called, turns the object each frame toward a target point held at its own
 * height, and destroys it once the duration has passed.
 */
using UnityEngine;

public class BuffArrow : MonoBehaviour {
	private bool isInit = false;
	public Vector3 posTarget;
	public float durationTime;
	private float startTime; 
	public void TowardsTarget(Vector3 target, float duration)
	{
		isInit = true;
		posTarget = target;
		posTarget.y = this.transform.position.y;
		durationTime = duration;
		startTime = Time.time;	
	}

	void Update ()
	{
		if (isInit)
		{
			if (Time.time > startTime + durationTime)
			{
				Destroy(this.gameObject);
			}
			else
			{
				this.transform.LookAt(posTarget);
			}
		}	
	}
}
