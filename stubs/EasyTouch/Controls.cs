// Stand-in for Easy Touch Controls' ETCJoystick, ETCTouchPad and ETCButton. The move joystick's axes
// follow the `stick` device line and move their direct transform; the touch pad's axes follow `look` and
// turn theirs; a button is pressed by a touch on its object (the OnPress message that a `tap` delivers, see
// the NGUI stand-in), raises onDown and onUp, and is let go when disabled. A button whose axis has a direct
// transform makes it jump: up at the axis speed, pulled down by the axis gravity, through its
// CharacterController, until it stands again.
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : ETCBase
{
    public ETCAxis axisX = new ETCAxis("Horizontal");
    public ETCAxis axisY = new ETCAxis("Vertical");

    [System.NonSerialized] Vector2 mStick;

    internal override ETCAxis[] axes { get { return new[] { axisX, axisY }; } }

    // Where the finger holds the stick, each axis from -1 to 1.
    internal void Hold(Vector2 stick)
    {
        mStick = new Vector2(Mathf.Clamp(stick.x, -1f, 1f), Mathf.Clamp(stick.y, -1f, 1f));
        Apply();
    }

    void Apply()
    {
        axisX.axisValue = activated ? mStick.x : 0f;
        axisY.axisValue = activated ? mStick.y : 0f;
        axisX.axisState = axisX.axisValue != 0f ? ETCAxis.AxisState.Press : ETCAxis.AxisState.None;
        axisY.axisState = axisY.axisValue != 0f ? ETCAxis.AxisState.Press : ETCAxis.AxisState.None;
    }

    // Each frame the axes move their direct transform at speed units per second: X sideways, Y
    // forward, through its CharacterController when it has one.
    void Update()
    {
        Apply();
        Move(axisX, Vector3.right);
        Move(axisY, Vector3.forward);
    }

    static void Move(ETCAxis axis, Vector3 localDirection)
    {
        if (axis.directTransform == null || axis.axisValue == 0f) return;
        Vector3 motion = axis.directTransform.TransformDirection(localDirection) * (axis.axisValue * axis.speed * Time.deltaTime);
        CharacterController[] cc = axis.directTransform.GetComponents<CharacterController>();
        if (cc.Length > 0)
        {
            if (cc[0].enabled) cc[0].Move(motion);
        }
        else axis.directTransform.position += motion;
    }
}

public class ETCTouchPad : ETCBase
{
    public ETCAxis axisX = new ETCAxis("Horizontal");
    public ETCAxis axisY = new ETCAxis("Vertical");

    [System.NonSerialized] Vector2 mSwipe;

    internal override ETCAxis[] axes { get { return new[] { axisX, axisY }; } }

    // A finger swiping the pad, each axis from -1 to 1 (0, 0: no finger).
    internal void Hold(Vector2 swipe)
    {
        mSwipe = new Vector2(Mathf.Clamp(swipe.x, -1f, 1f), Mathf.Clamp(swipe.y, -1f, 1f));
        Update();
    }

    // Each frame the axes turn their direct transform at speed degrees per second: X about the world's up
    // (the player), Y tilting it about its own right axis (the camera), by up to maxAngle upward and
    // minAngle downward.
    void Update()
    {
        axisX.axisValue = activated ? mSwipe.x : 0f;
        axisY.axisValue = activated ? mSwipe.y : 0f;
        if (axisX.directTransform != null && axisX.axisValue != 0f)
            axisX.directTransform.Rotate(0f, axisX.axisValue * axisX.speed * Time.deltaTime, 0f, Space.World);
        if (axisY.directTransform != null && axisY.axisValue != 0f)
        {
            Vector3 angles = axisY.directTransform.localEulerAngles;
            float pitch = (angles.x > 180f ? angles.x - 360f : angles.x) - axisY.axisValue * axisY.speed * Time.deltaTime;
            angles.x = Mathf.Clamp(pitch, -axisY.maxAngle, axisY.minAngle);
            axisY.directTransform.localEulerAngles = angles;
        }
    }
}

public class ETCButton : ETCBase
{
    [System.Serializable] public class OnDownHandler : UnityEvent { }
    [System.Serializable] public class OnUPHandler : UnityEvent { }

    public ETCAxis axis = new ETCAxis("Button");
    public OnDownHandler onDown = new OnDownHandler();
    public OnUPHandler onUp = new OnUPHandler();

    [System.NonSerialized] bool mPressed;
    [System.NonSerialized] bool mReleased;
    [System.NonSerialized] float mJumpSpeed;
    [System.NonSerialized] bool mJumping;

    internal override ETCAxis[] axes { get { return new[] { axis }; } }

    void Update()
    {
        if (!mJumping) return;
        CharacterController[] cc = axis.directTransform != null ? axis.directTransform.GetComponents<CharacterController>() : new CharacterController[0];
        if (cc.Length == 0 || !cc[0].enabled) { mJumping = false; return; }
        mJumpSpeed -= axis.gravity * Time.deltaTime;
        cc[0].Move(Vector3.up * (mJumpSpeed * Time.deltaTime));
        mJumping = !cc[0].isGrounded;
    }

    // The axis is Down for the frame of the press, Press while held, Up for the frame after the
    // release, then None; its value is 1 while held.
    void OnPress(bool pressed)
    {
        if (pressed)
        {
            if (!enabled || !activated || mPressed) return;
            mPressed = true;
            mReleased = false;
            axis.axisState = ETCAxis.AxisState.Down;
            axis.axisValue = 1f;
            if (axis.directTransform != null && !mJumping)
            {
                mJumping = true;
                mJumpSpeed = axis.speed;
            }
            onDown.Invoke();
        }
        else if (mPressed)
        {
            mPressed = false;
            mReleased = true;
            axis.axisValue = 0f;
            onUp.Invoke();
        }
    }

    // A button disabled while held (one that hides itself when pressed) is let go.
    protected override void OnDisable()
    {
        OnPress(false);
        base.OnDisable();
    }

    void LateUpdate()
    {
        if (axis.axisState == ETCAxis.AxisState.Down)
            axis.axisState = mReleased ? ETCAxis.AxisState.Up : ETCAxis.AxisState.Press;
        else if (axis.axisState == ETCAxis.AxisState.Press && mReleased)
            axis.axisState = ETCAxis.AxisState.Up;
        else if (axis.axisState == ETCAxis.AxisState.Up)
            axis.axisState = ETCAxis.AxisState.None;
        if (axis.axisState != ETCAxis.AxisState.Down && axis.axisState != ETCAxis.AxisState.Press) mReleased = false;
    }
}
