/*
 * An empty component that UIMgr fetches from the reconnect panel.
 */
using UnityEngine;

public class UIReconnect : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
    }
}
