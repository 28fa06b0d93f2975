/*
 * Drives the on-screen touch controls for the first- and third-person play modes: it shows or
 * hides buttons for each role, sets joystick and touch pad speeds and pitch limits, and runs the
 * bomb cooldown. ChangeETCBTNUI picks a button layout and speeds from a role number, and
 * SetMoveSpeed_Thief and SwitchView adjust speed and camera mode afterwards. CountDown runs every
 * physics step, reading and writing the shared GL bomb fields to fill the cooldown image and to
 * enable the bomb button once it reaches zero. The cached image is set in Start, and both
 * ChangeETCBTNUI and CountDown use it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 第一人称视角手控摇杆及其按钮控制
/// </summary>
public class ETCUIControl : MonoBehaviour {
    /// <summary>
    ///  玩家CC组件
    /// </summary>
    public CharacterController playerControl;
    /// <summary>
    /// UGUI摄像机物体
    /// </summary>
    public GameObject Camera_UGUI;
    /// <summary>
    /// 控制跳跃的TouchButton
    /// </summary>
    public ETCButton jumpScript;
    /// <summary>
    /// 控制角色移动的虚拟摇杆
    /// </summary>
    public ETCJoystick JoystickMove;
    /// <summary>
    /// 用于填充UGUI层级展示摇杆背景的Panel
    /// </summary>
    public GameObject Mask_UGUI;
    /// <summary>
    /// 控制视角转向的TouchPad
    /// </summary>
    public ETCTouchPad touchPad;
    /// <summary>
    /// 摇杆控制视角上转UI按钮
    /// </summary>
    public GameObject Button_UP;
    /// <summary>
    /// 摇杆控制视角下转UI按钮
    /// </summary>
    public GameObject Button_Down;
    /// <summary>
    /// 跳跃TouchButton按钮组件
    /// </summary>
    public GameObject Button_Jump;
    /// <summary>
    /// 下蹲TouchButton按钮组件
    /// </summary>
    public GameObject Button_Crouch;
    /// <summary>
    /// 小偷锁定按钮组件
    /// </summary>
    public GameObject Button_Lock;
    /// <summary>
    /// 小偷解锁按钮组件
    /// </summary>
    public GameObject Button_Unlock;
    /// <summary>
    /// 警察搜索按钮组件
    /// </summary>
    public GameObject Button_Search;
    /// <summary>
    /// 释放炸弹按钮组件
    /// </summary>
    public GameObject Button_Bomb;
    /// <summary>
    /// 释放陷阱按钮组件
    /// </summary>
    public GameObject Button_Trap;
    /// <summary>
    /// 释放炸弹按钮背景组件
    /// </summary>
    public GameObject Button_BombBg;
    /// <summary>
    /// 炸弹按钮介绍组件
    /// </summary>
    public GameObject Button_BombTips;
    /// <summary>
    /// 第三人称显示拉近视野按钮
    /// </summary>
    public GameObject Button_ThirdPerson;
    /// <summary>
    /// 第一人称显示拉远视野按钮
    /// </summary>
    public GameObject Button_FirstPerson;
    /// <summary>
    /// 铁棍按钮组件
    /// </summary>
    public GameObject Button_Attack;

    /// <summary>
    /// 瞄准器预制
    /// </summary>
    public GameObject aimPrefab;

    /// <summary>
    /// Fill image on the bomb background, cached in Start; its fillAmount shows the remaining
    /// cooldown, from 1 when full down to 0 when the bomb is ready.
    /// </summary>
    private Image image;
    /// <summary>
    /// Static one-shot flag: when it is set, the next CountDown step takes an extra chunk off the
    /// cooldown and then clears it.
    /// </summary>
    public static bool IsCDReduce = false;
    /// <summary>
    /// Shows the whole seconds left on the bomb cooldown; it is hidden once the bomb is ready.
    /// </summary>
    public Text timer;
    private int boomColor = 0;

    /// <summary>
    /// Direction for the aim tweens: true plays them forward and false plays them in reverse.
    /// Update sets it from joystick movement.
    /// </summary>
    private bool  isEnlarge = true;
    public GameObject aimIcon; 

    /// <summary>
    /// Static tuning values shared by every instance. Start and ChangeETCBTNUI copy them onto the
    /// jump button, touch pad and joystick, so a change takes effect only at the next copy.
    /// </summary>
    public static float jumpValue = 5f;//跳跃力
    public static float gravityValue = 9.81f;//重力
    /// <summary>
    /// maxYAngle is applied only in the searcher layout, and the other layouts use a fixed 45.
    /// minYAngle is used by all four layouts.
    /// </summary>
    public static float maxYAngle = 15f;//视角上转最大角度
    public static float minYAngle = 45f;//视角下转最大角度
    public static float rotateXSpeed = 20f;//旋转速度
    public static float rotateYSpeed = 20f;//旋转速度
    public static float moveXspeed_Watch = 5f;//摇杆移动速度
    public static float moveYspeed_Watch = 5f;//摇杆移动速度
    public static float moveXspeed_Police = 3.5f;//监控移速
    public static float moveYspeed_Police = 3.5f;//监控移速
    public static float moveXspeed_Thief = 3f;//小偷移速
    public static float moveYspeed_Thief = 3f;//小偷移速
    /// <summary>
    /// Thief speeds chosen by SetMoveSpeed_Thief, each raised by GameCtrlManager's currentAddSpeed.
    /// </summary>
    public static float moveSpeedMax_Thief = 3f;//小偷最大移速
    public static float moveSpeedMin_Thief = 1.5f;//小偷锁定移速
    public static float EnergyValue = 100f;
	// Use this for initialization
	void Start () {
        // The bomb, trap and tip buttons start hidden until a role layout, ShowBombBtn or
        // ShowTrapBtn brings them up.
        Button_Bomb.SetActive(false);
        Button_Trap.SetActive(false);
        Button_BombTips.gameObject.SetActive(false);
        image = Button_BombBg.GetComponent<Image>();

        // Copies the jump and turn speeds from the static tunables onto the touch controls.
        jumpScript.axis.speed = jumpValue;
        jumpScript.axis.gravity = gravityValue;
        touchPad.axisX.speed = rotateXSpeed;
        touchPad.axisY.speed = rotateYSpeed;
        // Fills the bomb tip's price text from config entry 29. The text is found under the tip
        // object by the path Image/price.
        Button_BombTips.transform.FindChild("Image/price").GetComponent<Text>().text = GameSettings.DMMPropertyCfg.GetData(29).value.ToString();
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The aim tweens run only while the aim icon is visible.
        if (aimIcon.activeSelf)
        {
            // Any left-stick movement enlarges the aim icon, and a still stick shrinks it.
            // AimActionPlay runs before isEnlarge is updated, so each frame plays the direction
            // chosen in the previous frame.
            if (ETCInput.GetAxis("VerticalLeft") != 0f || ETCInput.GetAxis("HorizontalLeft") != 0)
            {
                AimActionPlay();
                
                isEnlarge = true;
            }
            else
            {
                AimActionPlay();
                isEnlarge = false;
            }
        }
	}

    /// <summary>
    /// Runs the cooldown at the physics rate. Inside FixedUpdate, Time.deltaTime is the fixed step,
    /// so the drain rate does not depend on frame rate.
    /// </summary>
    void FixedUpdate()
    {
        CountDown();
    }

    /// <summary>
    /// 瞄准器 tweener应用
    /// </summary>
    public void AimActionPlay()
    {
        // Collects every UITweener under the aim icon on each call and drives them all in the same
        // direction.
        UITweener[] teners = aimIcon.GetComponentsInChildren<UITweener>();
        if (isEnlarge)
        {
            for (int i = 0; i < teners.Length; i++)
            {
                teners[i].PlayForward();
            }
        }
        else
        {
            for (int i = 0; i < teners.Length; i++)
            {
                teners[i].PlayReverse();
            }
        }
    }

    /// <summary>
    /// 根据不同类型控制按钮显示隐藏
    /// </summary>
    /// <param name="type"></param>
    public void ChangeETCBTNUI(int type)
    {
        // Roles 1 to 4 each set the button layout, capsule center, pitch limits and joystick
        // speeds. Any other value changes nothing except the mask hide at the end.
        switch (type)
        {
            case 1://观察者
                {
                    Button_UP.SetActive(true);
                    Button_Down.SetActive(true);
                    Button_Jump.SetActive(false);
                    Button_Crouch.SetActive(false);
                    Button_Lock.SetActive(false);
                    Button_Unlock.SetActive(false);
                    Button_ThirdPerson.SetActive(false);
                    Button_FirstPerson.SetActive(false);

                    Button_Bomb.SetActive(false);
                    Button_Trap.SetActive(false);
                    Button_BombTips.gameObject.SetActive(false);


                    //人物中心点离视野所处位置
                    if (playerControl)
                    {
                        // Y = 50 lifts the capsule center far above the body; PlayerManager also
                        // tests for this exact value.
                        playerControl.center = new Vector3(0f, 50f, 0f);
                    }

                    touchPad.axisY.maxAngle = 45f;
                    touchPad.axisY.minAngle = minYAngle;
                    JoystickMove.axisX.speed = moveXspeed_Watch;
                    JoystickMove.axisY.speed = moveYspeed_Watch;

                    Button_Attack.SetActive(false);
                    aimIcon.SetActive(false);
                }
                break;
            case 2://搜捕者
                {
                    // Searcher layout: jump, crouch and bomb are shown, and the speeds come from
                    // the police tunables.
                    Button_UP.SetActive(false);
                    Button_Down.SetActive(false);
                    Button_Jump.SetActive(true);
                    Button_Crouch.SetActive(true);
                    Button_Lock.SetActive(false);
                    Button_Unlock.SetActive(false);
                    Button_Bomb.SetActive(true);
                    Button_BombBg.SetActive(true);
                    Button_Trap.SetActive(false);
                    Button_BombTips.gameObject.SetActive(false);

                    // An empty fill marks the bomb as ready, but CountDown overwrites this fill
                    // from GL.BoomAmount on its next step.
                    image.fillAmount = 0f ;

                    //人物中心点离视野所处位置
                    if (playerControl)
                    {
                        playerControl.center = new Vector3(0f, 0.7f, 0f);
                    }

                    touchPad.axisY.maxAngle = maxYAngle;
                    touchPad.axisY.minAngle = minYAngle;
                    JoystickMove.axisX.speed = moveXspeed_Police;
                    JoystickMove.axisY.speed = moveYspeed_Police;

                    //第三人称才有的切换按钮
                    if (GameCtrlManager.operateMode == GameCtrlManager.OperateMode.ThirdPerson_Search)
                    {
                        Button_ThirdPerson.SetActive(false);
                        Button_FirstPerson.SetActive(true);
                    }
                    if (GameCtrlManager.operateMode == GameCtrlManager.OperateMode.FirstPerson_Search)
                    {
                        Button_ThirdPerson.SetActive(true);
                        Button_FirstPerson.SetActive(false);
                    }
                }
                break;
            // Layout with the lock button and thief speeds; the capsule center height comes from
            // GameCtrlManager's characctrlHighY.
            case 3:
                {
                    Button_UP.SetActive(true);
                    Button_Down.SetActive(true);
                    Button_Jump.SetActive(true);
                    Button_Crouch.SetActive(false);
                    Button_Lock.SetActive(true);
                    Button_Unlock.SetActive(false);
                    Button_Bomb.SetActive(false);
                    Button_BombTips.gameObject.SetActive(false);
                    Button_ThirdPerson.SetActive(false);
                    Button_FirstPerson.SetActive(false);

                    //人物中心点离视野所处位置
                    if (playerControl)
                    {
                        playerControl.center = new Vector3(0f, GameCtrlManager.Instance.characctrlHighY, 0f);
                    }

                    touchPad.axisY.maxAngle = 45f;
                    touchPad.axisY.minAngle = minYAngle;
                    JoystickMove.axisX.speed = moveXspeed_Thief;
                    JoystickMove.axisY.speed = moveYspeed_Thief;

                    Button_Attack.SetActive(false);
                    aimIcon.SetActive(false);
                }
                break;
            // Layout with the unlock button; it reuses the watcher's center of 50 and the watcher
            // speeds.
            case 4:
                {
                    Button_UP.SetActive(true);
                    Button_Down.SetActive(true);
                    Button_Jump.SetActive(false);
                    Button_Crouch.SetActive(false);
                    Button_Lock.SetActive(false);
                    Button_Unlock.SetActive(true);
                    Button_Bomb.SetActive(false);
                    Button_BombTips.gameObject.SetActive(false);
                    Button_ThirdPerson.SetActive(false);
                    Button_FirstPerson.SetActive(false);


                    //人物中心点离视野所处位置
                    if (playerControl)
                    {
                        playerControl.center = new Vector3(0f, 50f, 0f);
                    }


                    touchPad.axisY.maxAngle = 45f;
                    touchPad.axisY.minAngle = minYAngle;
                    JoystickMove.axisX.speed = moveXspeed_Watch;
                    JoystickMove.axisY.speed = moveYspeed_Watch;

                    Button_Attack.SetActive(false);
                    aimIcon.SetActive(false);
                }
                break;
        }
        // Every call ends with the UGUI mask panel hidden.
        SetMaskUGUI(false);
    }

    /// <summary>
    /// 第一/第三人称视角切换
    /// </summary>
    public void SwitchView()
    {
        // ControlType 1 is the third-person state. This branch switches to first person and stores
        // 2, and the else branch returns to third person and stores 1.
        if (GL.ControlType == 1)
        {
            Button_ThirdPerson.SetActive(true);
            Button_FirstPerson.SetActive(false);

            GameCtrlManager.Instance.SwitchOperateMode(GameCtrlManager.OperateMode.FirstPerson_Search);
            GL.ControlType = 2;

            //此时设置面板物件没有被初始化时要保存数据
            if (GL.isOpenedContronl)
            {
                // When the settings panel has been opened, its toggle and check marks are updated
                // to match the new view. This branch calls the panel's Awake before doing so.
                UIMgr.GetInstance().uiset.Awake();
                UIMgr.GetInstance().uiset.firstTog.value = true;
                UIMgr.GetInstance().uiset.first.gameObject.transform.Find("check").gameObject.SetActive(true);
                UIMgr.GetInstance().uiset.third.gameObject.transform.Find("check").gameObject.SetActive(false); 
            }
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
            }
            // With GL.isUseTD set, a TalkingData analytics event records the chosen view.
            if (GL.isUseTD)
            {
                Dictionary<string, object> perspective = new Dictionary<string, object>();
                perspective.Add("第一人称视角", 1);
                TalkingDataGA.OnEvent("第一人称视角", perspective);
            }
        }
        else
        {
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton, false, false, 1f, false);
            }
            Button_ThirdPerson.SetActive(false);
            Button_FirstPerson.SetActive(true);

            GameCtrlManager.Instance.SwitchOperateMode(GameCtrlManager.OperateMode.ThirdPerson_Search);
            GL.ControlType = 1;
            //设置面板物件没有被初始化时要保存数据
            if (GL.isOpenedContronl)
            {
                UIMgr.GetInstance().uiset.thirdTog.value = true;
                UIMgr.GetInstance().uiset.first.gameObject.transform.Find("check").gameObject.SetActive(false);
                UIMgr.GetInstance().uiset.third.gameObject.transform.Find("check").gameObject.SetActive(true);
            }
            if (GL.isUseTD)
            {
                Dictionary<string, object> perspective = new Dictionary<string, object>();
                perspective.Add("第三人称视角", 1);
                TalkingDataGA.OnEvent("第三人称视角", perspective);
            }
            
        }
    }

    /// <summary>
    /// 设置UI层级
    /// </summary>
    /// <param name="mask"></param>
    public void SetMaskUGUI(bool mask)
    {
        Mask_UGUI.SetActive(mask);
    }

    /// <summary>
    /// 踩到小偷开启按钮
    /// </summary>
    public void ShowBombBtn()
    {   
        // Acts only while the button is hidden, so repeated calls do not restart the pop-in.
        // ResetToBeginning rewinds the scale tween so that PlayForward always starts from its
        // first frame.
        if(Button_Bomb && !Button_Bomb.activeSelf)
        {
            Button_Bomb.SetActive(true);
            Button_BombBg.SetActive(true);
            Button_BombTips.SetActive(false);

            Button_Bomb.GetComponent<TweenScale>().ResetToBeginning();
            Button_Bomb.GetComponent<TweenScale>().PlayForward();
        }
    }

    /// <summary>
    /// 踩到小偷开启按钮
    /// </summary>
    public void ShowTrapBtn()
    {
        // Same guard and pop-in as ShowBombBtn, without the background or the tip.
        if (Button_Trap && !Button_Trap.activeSelf)
        {
            Button_Trap.SetActive(true);
            Button_Trap.GetComponent<TweenScale>().ResetToBeginning();
            Button_Trap.GetComponent<TweenScale>().PlayForward();
        }
    }

    /// <summary>
    /// 隐藏全部按钮
    /// </summary>
    public void HideAllBtn()
    {
        // Disables the touch pad as well as hiding the buttons. The attack button and the aim icon
        // are left as they are.
        touchPad.activated = false;

        Button_UP.SetActive(false);
        Button_Down.SetActive(false);
        Button_Jump.SetActive(false);
        Button_Crouch.SetActive(false);
        Button_Lock.SetActive(false);
        Button_Unlock.SetActive(false);
        Button_Search.SetActive(false);
        Button_Bomb.SetActive(false);
        Button_Trap.SetActive(false);
        Button_ThirdPerson.SetActive(false);
        Button_FirstPerson.SetActive(false);
        Button_BombBg.SetActive(false);
        Button_BombTips.gameObject.SetActive(false);
    }

    /// <summary>
    /// 小偷移速改变,value > 0时为最大移速,否则为锁定移速
    /// </summary>
    /// <param name="value"></param>
    public void SetMoveSpeed_Thief(float value)
    {
        // Example: with currentAddSpeed 0.5, a positive value gives 3.5 on both axes, and zero or
        // less gives 2.0.
        if (value > 0)
        {
            JoystickMove.axisX.speed = moveSpeedMax_Thief + GameCtrlManager.Instance.currentAddSpeed;
            JoystickMove.axisY.speed = moveSpeedMax_Thief + GameCtrlManager.Instance.currentAddSpeed;
 
        }
        else
        {
            JoystickMove.axisX.speed = moveSpeedMin_Thief + GameCtrlManager.Instance.currentAddSpeed;
            JoystickMove.axisY.speed = moveSpeedMin_Thief + GameCtrlManager.Instance.currentAddSpeed;
        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    public void CountDown()
    {
        // The fill shows the value from before this step's drain, so the button is enabled one
        // step after BoomAmount drops to zero or below.
        image.fillAmount = GL.BoomAmount;
        if (GL.BoomAmount > 0) 
        {
            // Whole seconds are taken by cutting the string at the decimal point, so 7.85 shows as
            // 7.
            timer.text = GL.boomTime.ToString().Split('.')[0];
            GL.boomTime -= Time.deltaTime; 
            // Drains by step / startTimer, so a full bar empties in startTimer seconds. With
            // startTimer 10 and a 0.02 s step, that is 0.002 per step over 500 steps.
            GL.BoomAmount -= Time.deltaTime / GL.startTimer;
            if (IsCDReduce)
            {
                // One-off cut equal to config entry 28's value divided by startTimer, times
                // boomCount. For example, a value of 2 with startTimer 10 and boomCount 3 removes
                // 0.6.
                GL.BoomAmount -= GameSettings.DMMPropertyCfg.GetData(28).value / GL.startTimer * GL.boomCount;
                IsCDReduce = false;
            }
        }
        else 
        {
            // Once the bar has run out, both the fill and the seconds are reset to zero.
            GL.BoomAmount = 0f;
            GL.boomTime = 0f;
        }
        // Ready state: the bomb button's input and image come back, the timer hides and
        // GL.HaveBoom is set. Otherwise these are turned off, and the tip shows only while the
        // player is alive in the search phase.
        if (image.fillAmount <= 0f)
        {
            Button_Bomb.GetComponent<ETCButton>().enabled = true;
            Button_Bomb.GetComponent<Image>().enabled = true;
            timer.enabled = false;
            GL.HaveBoom = true;
            Button_BombTips.gameObject.SetActive(false);
        }
        else
        {
            Button_Bomb.GetComponent<ETCButton>().enabled = false;
            Button_Bomb.GetComponent<Image>().enabled = false;
            if (!GameCtrlManager.Instance.playerIsDeath && GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch)
            {
                Button_BombTips.gameObject.SetActive(true);
            }
            timer.enabled = true;
            GL.HaveBoom = false;
        }
    }
}
