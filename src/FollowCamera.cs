/*
 * Camera that trails a target in LateUpdate, after the target has moved. It eases toward an offset
 * point with SmoothDamp and turns to match the target's yaw.
 */
using UnityEngine;


public class FollowCamera : MonoBehaviour 
{
	public Transform target;
	public bool staticOffset = false;
	public float distance = 3.0f;
	public float height = 3.0f;
	public float Offset = 2.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public bool followBehind = true;
	public float rotationDamping = 10.0f;
	private Vector3 velocity = Vector3.zero;

	void LateUpdate ()
	{
		// The sideways offset shrinks as the vertical axis rises: Offset 2 gives 2 at rest, 0 at
		// full forward and 4 at full back. Static mode applies it in world axes; otherwise it is
		// in the target's local space.
		Vector3 position = Vector3.zero;
		// place camera
		if (this.staticOffset)
			position = this.target.position + new Vector3((1f - ETCInput.GetAxis("Vertical")) * this.Offset, this.height, this.distance);
		else{
			if (this.followBehind)
				// camera is behind player
				position = this.target.TransformPoint((1f - ETCInput.GetAxis("Vertical")) * this.Offset, this.height, -this.distance);
			else
				// camara is in front of player
				position = this.target.TransformPoint((1f - ETCInput.GetAxis("Vertical")) * this.Offset, this.height, this.distance);
		}
		
		// set posistion
		this.transform.position = Vector3.SmoothDamp(this.transform.position, position, ref velocity,Time.deltaTime * this.damping, 50f);
		
		// rotate camera look at target
		if (this.smoothRotation) {
			// Keeps the camera's own pitch and roll and takes only the target's yaw.
			Quaternion rotation = Quaternion.Euler(this.transform.eulerAngles.x, this.target.eulerAngles.y, this.transform.eulerAngles.z);
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, Time.deltaTime * rotationDamping);
		}
	}
}
