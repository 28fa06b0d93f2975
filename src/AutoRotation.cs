using UnityEngine;

public class AutoRotation : MonoBehaviour {

    /// <summary>
    /// Degrees per second around local forward.
    /// </summary>
    public float speed = 20;	
	// Update is called once per frame
	void Update () 
	{
        transform.Rotate(Vector3.forward, speed * Time.deltaTime);
	}
}
