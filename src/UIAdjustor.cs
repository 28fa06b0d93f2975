/*
 * Forces this object's camera to a fixed 16:9 aspect once, at startup.
 */
using UnityEngine;

public class UIAdjustor : MonoBehaviour
{
	private void Start ()
	{
		// 1920/1080 is about 1.78, whatever the actual screen shape.
		transform.GetComponent<Camera>().aspect = 1920f/1080f;
	}
}
