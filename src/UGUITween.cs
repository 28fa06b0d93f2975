/*
 * On each Update in which the sibling ETCButton's axis state is Down, rewinds every UITweener on
 * this object and plays it forward; in the editor, OnGUI shows that state as a red label.
 */
using UnityEngine;

public class UGUITween : MonoBehaviour
{
    public ETCButton button;
    public UITweener[] tweens;
    void Start()
    {
        // Start replaces any inspector-assigned button and tweens with the components found on
        // this same object.
        button = this.gameObject.GetComponent<ETCButton>();
        tweens = this.gameObject.GetComponents<UITweener>();
    }

    void Update()
    {
        if (button.axis.axisState == ETCAxis.AxisState.Down)
        {
            if (tweens != null && tweens.Length > 0)
            {
                for (int i = 0; i < tweens.Length;i++ )
                {
                    tweens[i].ResetToBeginning();
                    tweens[i].PlayForward();
                }
            }
        }

    }

    void OnGUI() 
    {
        if (Application.isEditor)
        {
            GUI.skin.label.normal.textColor = Color.red;
            GUILayout.Label("" + button.axis.axisState);
        }
    }
}
