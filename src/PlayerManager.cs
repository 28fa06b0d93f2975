/*
 * Catches a character that falls below y = -1.5 and puts it back at y = 0.6, keeping its x and z.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {
    private Transform trans;
    private CharacterController cctrl;
    // Use this for initialization
    void Start()
    {
        // The transform is cached once in Start and reused every frame.
        trans = transform;
        cctrl = gameObject.GetComponent<CharacterController>();
    }
    // Update is called once per frame 
    void Update()
    {
        // Nothing happens if the object has no CharacterController.
        if (cctrl != null)
        {
            Vector3 tmpv3 = trans.position;

            if (tmpv3.y < -1.5f)
            {
                trans.position = new Vector3(trans.position.x, 0.6f, trans.position.z);

                if (cctrl.center.y == 50)
                {
                    if (cctrl.height / 2 == cctrl.center.y)
                    {
                    }
                }
            }
        }
    }
}
