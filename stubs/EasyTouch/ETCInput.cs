// Stand-in for Easy Touch Controls' ETCInput and ETCAxis: the axes of the enabled controls
// (joystick, touch pad, button), read by name. Each axis keeps the settings the game gives it
// (speed, gravity, angle limits) and its value and state.
using System.Collections.Generic;
using UnityEngine;

public class ETCInput
{
    static readonly List<ETCBase> controls = new List<ETCBase>();

    internal static void Register(ETCBase control) { if (!controls.Contains(control)) controls.Add(control); }

    internal static void Unregister(ETCBase control) { controls.Remove(control); }

    internal static List<ETCBase> Controls()
    {
        controls.RemoveAll(c => c == null);
        return controls;
    }

    // The value of the enabled control's axis with that name; 0 when there is none.
    public static float GetAxis(string axisName)
    {
        foreach (ETCBase c in Controls())
            foreach (ETCAxis a in c.axes)
                if (a.name == axisName) return a.axisValue;
        return 0f;
    }
}

[System.Serializable]
public class ETCAxis
{
    public enum AxisState { None, Down, Press, Up }

    public string name;
    public float axisValue;
    public AxisState axisState;
    public float speed = 15f;
    public float gravity;
    public float maxAngle = 90f;
    public float minAngle = 90f;

    // The object the axis moves directly (the player for the move joystick), or null.
    public Transform directTransform;

    public ETCAxis(string axisName)
    {
        name = axisName;
    }
}

// The base of the controls: an enabled control offers its axes to ETCInput; a control that is not
// activated gives 0 on them.
public class ETCBase : MonoBehaviour
{
    public bool activated = true;

    internal virtual ETCAxis[] axes { get { return new ETCAxis[0]; } }

    protected virtual void OnEnable() { ETCInput.Register(this); }

    protected virtual void OnDisable() { ETCInput.Unregister(this); }
}
