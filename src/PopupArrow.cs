/*
 * Places and rotates the arrow of a tutorial popup for one of four corner types, and turns a left
 * mouse press into a dismiss request on the shared TutorialHint. TutorialHint.Show calls
 * PopupSetting before it activates the popup.
 */
using UnityEngine;

public class PopupArrow : MonoBehaviour {
    public Transform arrow;

    public Transform target;

    /// <summary>
    /// Types other than the four arrow cases, such as button_Bottom or none, match no case and
    /// leave the arrow where it last was.
    /// </summary>
    public void PopupSetting(TutorialHint.PopupType type, Transform tar)
    {
        target = tar;

        switch (type)
        {
            case TutorialHint.PopupType.arrow_leftUp:
                arrow.localPosition = new Vector3(-290, 140 , 0);
                arrow.localEulerAngles = new Vector3(0 , 0 , 180);
                break;

            case TutorialHint.PopupType.arrow_leftDown:
                arrow.localPosition = new Vector3(-300, -121, 0);
                arrow.localEulerAngles = new Vector3(0 , 0 , -90);
                break;

            case TutorialHint.PopupType.arrow_rightUp:
                arrow.localPosition = new Vector3(300, 128, 0);
                arrow.localEulerAngles = new Vector3(0, 0, 90);
                break;

            case TutorialHint.PopupType.arrow_rightDown:
                arrow.localPosition = new Vector3(283, -132, 0);
                arrow.localEulerAngles = new Vector3(0, 0, 0);
                break;
        }
    }

    void Update()
    {
        // A press anywhere on screen counts. TutorialHintClick also ignores presses within one
        // real second of the popup being shown.
        if (Input.GetMouseButtonDown(0) && TutorialHint.Instance.isAnimating == false)
        {
            TutorialHint.Instance.TutorialHintClick(gameObject);
        }
    }
}
