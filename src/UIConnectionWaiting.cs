/*
 * Waiting indicator shown with Show and hidden either by Hide or by a 15-second timeout. Instance
 * is the component that awoke most recently.
 */
using UnityEngine;
using System.Collections;

public class UIConnectionWaiting : MonoBehaviour
{

    private static UIConnectionWaiting instance;

    public static UIConnectionWaiting Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);
        // Starts hidden until Show is called.
        Hide();
    }

    public void Show (string s = "")
    {
        gameObject.SetActive(true);
        // Each Show starts its own timer. With repeated calls, the earliest pending timer hides
        // the indicator, unless Hide stops all timers first.
        StartCoroutine(_Hide());
    }

    public void Hide(string s = "")
    {
        // Stops any pending timeout so it cannot hide a later Show early.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    IEnumerator _Hide()
    {
        yield return new WaitForSeconds(15f);
        if (gameObject.activeSelf)
            Hide("_Hide");
    }

}
