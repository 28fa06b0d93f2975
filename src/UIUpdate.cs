/*
 * Shows update notes and, on confirm, opens the platform's link from GL.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUpdate : MonoBehaviour
{

    UILabel content;
    GameObject update;

    void Awake()
    {
        content = transform.Find("content").GetComponent<UILabel>();
        update = transform.Find("confirm").gameObject;

        UIEventListener.Get(update).onClick = UpdateVersion;
    }

    void Start()
    {
   
    }

    void Update()
    {
        // Copied every frame, so later changes to GL.updateInfo appear while the panel is open.
        content.text = GL.updateInfo;
    }

    void UpdateVersion(GameObject go)
    {
        // Only Android and iOS open a link; on other platforms the button does nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(GL.androidURL);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(GL.iosURL);
        }
    }
}
