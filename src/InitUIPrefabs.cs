/*
 * Opens the loading window once when this component starts; setting AlreadyStart beforehand, for
 * example in the Inspector, skips it.
 */
using UnityEngine;
using TinyFrameWork;

public class InitUIPrefabs : MonoBehaviour
{
    public bool AlreadyStart = false; 
    void Start()
    {
        if (!AlreadyStart)
        {
            Debug.Log("init WindowLoading");
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Loading);
            AlreadyStart = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

}
