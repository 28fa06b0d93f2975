using UnityEngine;

/// <summary>
/// Behaviour with empty lifecycle methods; it does nothing at runtime.
/// </summary>
public class RobotControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void MyAnimatorTest()
    {
      
    }
}
