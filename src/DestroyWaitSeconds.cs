/*
 * Destroys its own GameObject seconds after Start, two by default.
 */
using System;
using UnityEngine;

public class DestroyWaitSeconds : MonoBehaviour
{
	public float seconds = 2f;

	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, seconds);
	}

	private void Update()
	{
	}
}
