/*
 * Runs a fixed, numbered tutorial in one office level, one step at a time: each step is a
 * coroutine that moves the player and camera, switches UI on or off, shows hints and waits for
 * input or timers. Steps change only through ListenerTutorial. It accepts a transition only when
 * the transition's from-step equals the current step, reports the step being left, stops the
 * running coroutine and starts ExecuteTutorial for the new step. Transitions come from
 * GameEventDispatcher events that Init subscribes it to, from hint taps routed to TooltipCall, and
 * from steps that finish on their own. The static step fields and the shared isWaiting and
 * startTime fields tie these paths together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 步骤默认客户端保持一致，特殊步骤服务器采集
/// </summary>
public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// 重新显示新手引导界面标记
    /// </summary>
    public static bool repeatTutorial = false;
    /// <summary>
    /// 目前引导的步骤（服务端）
    /// </summary>
    public static int StepSever = 0;
    /// <summary>
    /// Set once by Init; the event listener and every step act on this one component.
    /// </summary>
    public static TutorialManager Instance;
    /// <summary>
    /// 目前引导的步骤（客户端）
    /// </summary>
    static int currStepNum = 0;
    /// <summary>
    /// Public view of the client step. Writing it changes the step but does not start that step's
    /// coroutine or report anything to the server.
    /// </summary>
    public static int StepNum
    {
        get
        {
            return currStepNum;
        }

        set
        {
            currStepNum = value;
        }
    }
    /// <summary>
    /// Update reads this to pin the player during step 16; step 21 clears it when the tutorial
    /// ends.
    /// </summary>
    public static bool IsTutorial = false;
    /// <summary>
    /// True from the start of ExecuteTutorial until its trailing delay ends. TooltipCall reads it
    /// at step 18, so a tap cannot advance while that step's scripted sequence is still running.
    /// </summary>
    public bool isStartCoroutine = false;
    /// <summary>
    /// Must run before any tutorial event is dispatched, since ListenerTutorial is the only way
    /// into a step. The component is added to the object named EasyTouchControlsCanvas on the first
    /// call, but the listener is registered on every call.
    /// </summary>
    public static void Init()
    {
        if (Instance == null)
            Instance = GameObject.Find("EasyTouchControlsCanvas").AddComponent<TutorialManager>();
        GameEventDispatcher.AddListener("Tutorial", Instance.ListenerTutorial);
    }

    /// <summary>
    /// Loop flag shared by every waiting loop in ExecuteTutorial. Each loop sets it true before
    /// entering, so a value left over from an interrupted step is overwritten.
    /// </summary>
    public bool isWaiting = false;
    /// <summary>
    /// Scene markers cached in Start. Later steps show and hide them, move hidePoint_Item, and lerp
    /// the player to their positions.
    /// </summary>
    public Transform hidePoint_Circle1, hidePoint_Circle2, hidePoint_Item;
    private void Start()
    {
        // Transform.FindChild also searches inactive children, so these lookups work while the
        // markers are switched off. GameObject.Find only finds active objects, so an active Maps
        // object must exist when this component starts.
        hidePoint_Circle1 = GameObject.Find("Maps").transform.FindChild("Lv0_Office/hidePoint_Circle1");
        hidePoint_Circle2 = GameObject.Find("Maps").transform.FindChild("Lv0_Office/hidePoint_Circle2");
        hidePoint_Item = GameObject.Find("Maps").transform.FindChild("Lv0_Office/hidePoint_Item");



    }
    /// <summary>
    /// Start time of the current lerp. Cases 9 and 17 take it from Time.time, which follows
    /// Time.timeScale; cases 11 and 15 take it from Time.realtimeSinceStartup, which does not.
    /// </summary>
    private float startTime;
    private void Update()
    {
        // Pressing N dispatches the transition from curr to next, which ListenerTutorial keeps one
        // step ahead of the current step, so each press moves forward one step unless the hint is
        // animating.
        if (Input.GetKeyDown(KeyCode.N))
        {

            GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(curr, next, 0.6f));
        }

        // During step 16 the player is set onto hidePoint_Circle2 every frame, so neither input
        // nor physics can move it off that point.
        if (IsTutorial == true)
            if (TutorialManager.StepNum == 16)//精确定位模型
            {
                GameCtrlManager.Instance.player.transform.position = hidePoint_Circle2.position;
            }
    }
    /// <summary>
    /// Runs one step. It raises the UGUI mask for the delay, runs the case for currStepNum, then
    /// waits the same delay again before clearing isStartCoroutine. With a delay of 0.6 the step
    /// body starts 0.6 s after the transition, and the flag drops 0.6 s after the body finishes.
    /// </summary>
    IEnumerator ExecuteTutorial(float time)
    {
        isStartCoroutine = true;

        GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
        yield return new WaitForSeconds(time);
        GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);
        // Steps 0 and 1, and any number above 21, run no body, so such a step only waits out both
        // delays.
        switch (currStepNum)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                // Step 2 is the entry hint with a skip button. TooltipCall uses the server step to
                // decide where a tap on it leads.
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01001", new Vector3(0, 0, 0));
                TutorialHint.Instance.SetBlackRGBA(0.9f);
                TutorialHint.Instance.skip_btn.SetActive(true);
                break;
            case 3://打开游戏数据
                TutorialHint.Instance.skip_btn.SetActive(false);
                // Builds the tutorial scene. SetGameUIShow repeats the same panel setup for
                // players who resume at step 8 or 13 and never pass through this case.
                GameObject.Find("Maps").transform.FindChild("Lv0_Office").gameObject.SetActive(true);
                GameCtrlManager.Instance.ETCControl.HideAllBtn();
                NGUITools.SetActive(UIMgr.GetInstance().GamePanel, true);

                //初始化聊天
                NGUITools.SetActive(UIMgr.GetInstance().ChatPanel, true);
                NGUITools.SetActive(UIMgr.GetInstance().MainPanel, false);

                // ChatPanel is on only around InitChat and InitUI and is switched off again right
                // after; keep that order if the chat setup changes.
                UIMgr.GetInstance().uiChat.InitChat();
                UIMgr.GetInstance().uiChat.InitUI();
                NGUITools.SetActive(UIMgr.GetInstance().ChatPanel, false);

                // These HUD children stay hidden until step 21 turns them back on; steps 5, 6, 8
                // and 13 reveal only the blood bar and the timer.
                UIMgr.GetInstance().uiGame.transform.FindChild("change").gameObject.SetActive(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("top/lefttime").gameObject.SetActive(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("exp").gameObject.SetActive(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("playinfo").gameObject.SetActive(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("control").gameObject.SetActive(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("chat").gameObject.SetActive(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("money").gameObject.SetActive(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("help").gameObject.SetActive(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("Ranklist").gameObject.SetActive(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("rank").gameObject.SetActive(false);

                // Fixed starting pose for the movement lesson. The camera's local transform is
                // reset so the view starts level behind that pose.
                GameCtrlManager.Instance.player.transform.position = new Vector3(-10, 0, -5);
                GameCtrlManager.Instance.player.transform.eulerAngles = new Vector3(0, 90, 0);

                Camera.main.transform.localPosition = new Vector3(0, 1, 0);
                Camera.main.transform.localEulerAngles = new Vector3(0, 0, 0);

                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);
                // Analytics calls in every step come in pairs that open this step's mission and
                // complete the previous one. Each pair is skipped unless GL.isUseTD is set.
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-移动教学");
                    TDGAMission.OnCompleted("新手引导-开始游戏");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.arrow_leftDown, "01003", new Vector3(-100, -50, 0));
                isWaiting = true;
                // Polls once per frame until either left-stick axis is non-zero, then moves to
                // step 4 after a 0.3 s pause; TooltipCall has no branch for steps 3 or 4.
                while (isWaiting)
                {
                    if (ETCInput.GetAxis("VerticalLeft") != 0 || ETCInput.GetAxis("HorizontalLeft") != 0)
                    {
                        isWaiting = false;
                    }
                    yield return 0;
                }
                yield return new WaitForSeconds(0.3f);
                // Step 3 advances itself by dispatching. When ListenerTutorial accepts the
                // transition it stops all coroutines, so this run ends at its next yield and never
                // finishes its trailing delay; the new run sets isStartCoroutine itself.
                GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(3, 4, 0.6f));
                break;
            case 4:
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-视角教学");
                    TDGAMission.OnCompleted("新手引导-移动教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.arrow_rightDown, "01004", new Vector3(100, 100, 0));
                TutorialHint.Instance.directionIcon.SetActive(true);
                // Waits for the hint to close before the joystick is swapped for the touch pad, so
                // the look lesson begins only after the hint is gone.
                while (TutorialHint.Instance.isActive)
                    yield return 0;

                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = false;
                GameCtrlManager.Instance.ETCControl.touchPad.activated = true;
                isWaiting = true;
                // Only horizontal free-look input ends this wait; vertical look is not checked.
                while (isWaiting)
                {
                    if (ETCInput.GetAxis("HorizontalFreeLook") != 0)
                    {
                        isWaiting = false;
                    }
                    yield return 0;
                }
                yield return new WaitForSeconds(0.2f);
                GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(4, 5, 0.6f));
                break;
            case 5:
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-血量教学");
                    TDGAMission.OnCompleted("新手引导-视角教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.arrow_leftUp, "01005", new Vector3(-100, 50, 0));
                // From step 5 on, most steps advance through hint taps handled in TooltipCall: 5
                // to 6, 6 to 7, and 7 to 8.
                UIMgr.GetInstance().uiGame.ShowBlood();
                GameCtrlManager.Instance.ETCControl.touchPad.activated = false;
                UIMgr.GetInstance().uiGame.transform.FindChild("playerblood").gameObject.SetActiveRecursively(true);
                break;
            case 6:
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-倒计时教学");
                    TDGAMission.OnCompleted("新手引导-血量教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.arrow_rightUp, "01006", new Vector3(100, 50, 0));
                UIMgr.GetInstance().uiGame.transform.FindChild("top/lefttime").gameObject.SetActive(true);
                break;
            case 7:
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-开始正式游戏教学");
                    TDGAMission.OnCompleted("新手引导-倒计时教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01007", new Vector3(0, 0, 0));
                break;
            case 8://开始警察教学
                // Repeats the blood bar and timer setup from steps 5 and 6, because a resumed
                // tutorial can jump from step 2 straight to step 8.
                UIMgr.GetInstance().uiGame.ShowBlood();
                UIMgr.GetInstance().uiGame.transform.FindChild("playerblood").gameObject.SetActiveRecursively(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("top/lefttime").gameObject.SetActive(true);
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-开始警察教学");
                    TDGAMission.OnCompleted("新手引导-开始正式游戏教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01009", new Vector3(0, 0, 0));
                // The same start pose is used again in step 10, and for the AI in step 17.
                GameCtrlManager.Instance.player.transform.position = new Vector3(-17f, 0, -6.3f);
                GameCtrlManager.Instance.player.transform.forward = Vector3.right;
                Camera.main.transform.localPosition = new Vector3(0, 1, 0);
                Camera.main.transform.localEulerAngles = new Vector3(0, 0, 0);
                break;
            case 9://摄像机走到高处，显示提示
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
                isWaiting = true;
                // Two-second scripted move. Progress is elapsed seconds divided by 2, and
                // Vector3.Lerp clamps t to the range 0 to 1, so the frame that pushes progress
                // past 1 lands exactly on the end pose before the loop exits. For example, 1.0 s
                // in gives progress 0.5 and a camera pitch of 15 degrees.
                startTime = Time.time;
                Vector3 startPos = GameCtrlManager.Instance.player.transform.position;
                // The end point is two units along negative x from the item marker.
                Vector3 endPos = hidePoint_Item.position + Vector3.left * 2;
                Vector3 startEuler = GameCtrlManager.Instance.player.transform.localEulerAngles;
                while (isWaiting)
                {
                    var progress = (Time.time - startTime) / 2;

                    GameCtrlManager.Instance.player.transform.position = Vector3.Lerp(startPos, endPos, progress);
                    Camera.main.transform.localEulerAngles = Vector3.Lerp(new Vector3(0, 0, 0), new Vector3(30, 0, 0), progress);
                    GameCtrlManager.Instance.player.transform.localEulerAngles = Vector3.Lerp(startEuler, new Vector3(0, 80, 0), progress);
                    if (progress > 1)
                    {
                        isWaiting = false;
                    }
                    yield return 0;
                }
                hidePoint_Circle1.gameObject.SetActive(true);
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-空地提示教学");
                    TDGAMission.OnCompleted("新手引导-开始警察教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.arrow_rightDown, "01010", new Vector3(-260, 120, 0));

                break;
            case 10://空地提示消失，搜索阶段解除UI屏蔽
                // TimeChanged is invoked only when something has subscribed to it; the value 5
                // equals the length of the free search that follows.
                if (User.Local.TimeChanged != null)
                    User.Local.TimeChanged(5);
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);
                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = true;
                GameCtrlManager.Instance.ETCControl.touchPad.activated = true;
                // For these five seconds the mask is off and both controls are live, so the player
                // can roam before being reset to the start pose.
                yield return new WaitForSeconds(5);
                TutorialHint.Instance.SetHint("01011");
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-搜索时间开始教学");
                    TDGAMission.OnCompleted("新手引导-空地提示教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01012", new Vector3(0, 0, 0));
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
                hidePoint_Item.gameObject.SetActive(true);
                hidePoint_Circle1.gameObject.SetActive(false);
                // The capsule is 1.4 high with its center at 0.7, so its bottom sits at the
                // player's pivot; step 17 later raises the center to 50.
                GameCtrlManager.Instance.player.GetComponent<CharacterController>().height = 1.4f;
                GameCtrlManager.Instance.player.GetComponent<CharacterController>().center = new Vector3(0, 0.7f, 0);
                GameCtrlManager.Instance.player.transform.position = new Vector3(-17f, 0, -6.3f);
                GameCtrlManager.Instance.player.transform.forward = Vector3.right;
                Camera.main.transform.localPosition = new Vector3(0, 1, 0);
                Camera.main.transform.localEulerAngles = new Vector3(0, 0, 0);
                // Y-axis gravity is set to 9.81 here, and step 17 sets it back to 0.
                GameCtrlManager.Instance.ETCControl.JoystickMove.axisY.gravity = 9.81f;
                //生成玩家角色
                GameObject Character = GameObject.Instantiate(GameCtrlManager.Instance.PlayerSkins.transform.FindChild("boy").gameObject);
                // The cloned boy skin becomes the visible model under the player; step 13 destroys
                // it again through thirdPerson.modelPlayer.
                Character.transform.SetParent(GameCtrlManager.Instance.player.transform, false);
                GameCtrlManager.Instance.thirdPerson.modelPlayer = Character.transform;
                Character.transform.localPosition = Vector3.zero;
                // The camera jumps to the third-person idle position only after the model has been
                // assigned.
                Camera.main.transform.position = GameCtrlManager.Instance.thirdPerson.idleTransform.position;
                GameCtrlManager.Instance.ETCControl.aimIcon.SetActive(false);

                break;
            case 11://走向物品
                isWaiting = true;
                // Waits until the player is within 4.5 units of the item marker, then takes
                // control away.
                while (isWaiting)
                {
                    if (Vector3.Distance(GameCtrlManager.Instance.player.transform.position, hidePoint_Item.position) <= 4.5f)
                        isWaiting = false;
                    yield return 0;
                }
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
                // The CharacterController is switched off, so the scripted pose below is written
                // without the controller taking part; step 14 switches it back on.
                GameCtrlManager.Instance.player.GetComponent<CharacterController>().enabled = false;
                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = false;
                GameCtrlManager.Instance.ETCControl.touchPad.activated = false;
                isWaiting = true;
                // Uses the unscaled clock, so this two-second move runs at the same speed whatever
                // Time.timeScale is; timeScale is forced to 1 only after the move.
                startTime = Time.realtimeSinceStartup;
                startPos = GameCtrlManager.Instance.player.transform.position;
                startEuler = GameCtrlManager.Instance.player.transform.eulerAngles;
                Vector3 cameraEuler = Camera.main.transform.localEulerAngles;
                while (isWaiting)
                {
                    var progress = (Time.realtimeSinceStartup - startTime) / 2;

                    GameCtrlManager.Instance.player.transform.position = Vector3.Lerp(startPos, new Vector3(-11, 0.08f, -4.9f), progress);
                    GameCtrlManager.Instance.player.transform.eulerAngles = Vector3.Lerp(startEuler, new Vector3(0, 95, 0), progress);
                    Camera.main.transform.localEulerAngles = Vector3.Lerp(cameraEuler, new Vector3(0, 0, 0), progress);
                    if (progress > 1)
                    {
                        isWaiting = false;
                    }
                    yield return 0;
                }
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-点击物品教学");
                    TDGAMission.OnCompleted("新手引导-搜索时间开始教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.arrow_rightDown, "01013", new Vector3(-150, 150, 0));
                GameCtrlManager.Instance.ETCControl.Button_Attack.SetActive(false);
                Time.timeScale = 1;
                // Rewrites the fixed pose every frame until the hint closes. At step 11,
                // TooltipCall raises the mask and moves to step 12 with no delay.
                while (TutorialHint.Instance.isActive)
                {
                    GameCtrlManager.Instance.player.transform.position = new Vector3(-11, 0.08f, -4.9f);
                    GameCtrlManager.Instance.player.transform.eulerAngles = new Vector3(0, 95, 0);
                    Camera.main.transform.localEulerAngles = new Vector3(0, 0, 0);
                    yield return 0;
                }
                break;
            case 12://检测搜搜点击
                // The attack button's tween is rewound and played from the start each time this
                // step begins.
                GameCtrlManager.Instance.ETCControl.Button_Attack.GetComponent<TweenScale>().ResetToBeginning();
                GameCtrlManager.Instance.ETCControl.Button_Attack.GetComponent<TweenScale>().PlayForward();
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);

                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = false;
                GameCtrlManager.Instance.ETCControl.touchPad.activated = false;

                // The hint text key for the tap prompt is set directly on the UILocalize component
                // of the hitHint_ child.
                TutorialHint.Instance.transform.FindChild("hitHint_").gameObject.SetActive(true);
                TutorialHint.Instance.transform.FindChild("hitHint_/wenzi_2/Text").GetComponent<UILocalize>().key = "01013";
                TutorialHint.Instance.transform.FindChild("hitHint_").localPosition = new Vector3(-200, 150, 0);
                isWaiting = true;
                // Only a mouse-button-0 press whose ray hits a collider on the item layer within
                // 50 units ends this loop; misses keep polling. The break leaves the while loop,
                // not the switch, and isWaiting stays true until the next loop resets it.
                while (isWaiting)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                        RaycastHit hit;
                        if (Physics.Raycast(ray, out hit, 50))
                        {
                            if (hit.transform.gameObject.layer == LayerMask.NameToLayer("item"))
                                break;
                        }
                    }
                    yield return 0;
                }
                // After the hit, the marker is replaced by the CloneSiwang effect and hidden. The
                // search win panel appears 1.5 s later, and a tap then moves to step 13.
                UIMgr.GetInstance().uiEffect.CloneSiwang(hidePoint_Item);
                hidePoint_Item.gameObject.SetActive(false);
                TutorialHint.Instance.SetHint("01028");
                TutorialHint.Instance.transform.FindChild("hitHint_").gameObject.SetActive(false);
                yield return new WaitForSeconds(1.5f);
                TutorialHint.Instance.gameHint.gameObject.SetActive(false);
                TutorialHint.Instance.searchWin.SetActive(true);
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-搜搜队胜利教学");
                    TDGAMission.OnCompleted("新手引导-点击物品教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01016", new Vector3(0, 0, 0));
                break;
            case 13://开始躲躲教学
                GameCtrlManager.Instance.ETCControl.aimIcon.SetActive(false);
                GameCtrlManager.Instance.ETCControl.Button_Attack.SetActive(false);
                // Removes the boy model from step 10 when it exists; the null check covers a
                // resume that jumps from step 2 straight to step 13.
                if (GameCtrlManager.Instance.thirdPerson.modelPlayer != null)
                {
                    GameObject.Destroy(GameCtrlManager.Instance.thirdPerson.modelPlayer.gameObject);
                }
                TutorialHint.Instance.SetHint("01017");
                UIMgr.GetInstance().uiGame.ShowBlood();
                UIMgr.GetInstance().uiGame.transform.FindChild("playerblood").gameObject.SetActiveRecursively(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("top/lefttime").gameObject.SetActive(true);
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-开始躲躲队教学");
                    TDGAMission.OnCompleted("新手引导-搜搜队胜利教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01018", new Vector3(0, 0, 0));
                //设定各项参数
                Transform realHideItem = GameObject.Find("Maps").transform.FindChild("Lv0_Office/Tuition_Hide_player");

                // The item marker moves to a new local position for the hiding lesson. The hide
                // object found under Lv0_Office is parented to the player at 0.7 up, so it travels
                // with the player until step 17 unparents it.
                hidePoint_Item.localPosition = new Vector3(-0.35f, 0.037f, -0.25f);
                hidePoint_Item.gameObject.SetActive(true);
                realHideItem.parent = GameCtrlManager.Instance.player.transform;
                realHideItem.localPosition = new Vector3(0, 0.7f, 0);
                realHideItem.gameObject.SetActive(true);
                // The camera moves to an offset 3 up and 3 back, pitched 20 degrees down.
                Camera.main.transform.localPosition = new Vector3(0, 3, -3);
                Camera.main.transform.localEulerAngles = new Vector3(20, 0, 0);
                GameCtrlManager.Instance.player.transform.position = new Vector3(-10, 0.037f, -6);
                GameCtrlManager.Instance.player.transform.forward = Vector3.forward;
                break;
            case 14:
                // Turns back on everything step 11 switched off, including the
                // CharacterController, and sets stepOffset to 0.2 and the capsule center to 0.7.
                hidePoint_Circle2.gameObject.SetActive(true);
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-躲躲队位置引导教学");
                    TDGAMission.OnCompleted("新手引导-开始躲躲队教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.arrow_leftDown, "01019", new Vector3(150, 150, 0));
                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = true;
                GameCtrlManager.Instance.ETCControl.touchPad.activated = true;
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);
                GameCtrlManager.Instance.player.GetComponent<CharacterController>().enabled = true;
                GameCtrlManager.Instance.player.GetComponent<CharacterController>().stepOffset = 0.2f;
                GameCtrlManager.Instance.player.GetComponent<CharacterController>().center = new Vector3(0, 0.7f, 0);
                break;
            case 15:
                isWaiting = true;
                // Waits until the player is within 2.5 units of the second circle, then glides the
                // player the rest of the way.
                while (isWaiting)
                {
                    if (Vector3.Distance(GameCtrlManager.Instance.player.transform.position, hidePoint_Circle2.position) < 2.5f)
                        isWaiting = false;
                    yield return 0;
                }
                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = false;
                GameCtrlManager.Instance.ETCControl.touchPad.activated = false;
                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = false;
                isWaiting = true;
                startTime = Time.realtimeSinceStartup;
                startPos = GameCtrlManager.Instance.player.transform.position;
                while (isWaiting)
                {
                    // Elapsed time is multiplied by 2 here, so the glide lasts half a second; at
                    // 0.25 s progress is 0.5 and the player is halfway.
                    var progress = (Time.realtimeSinceStartup - startTime) * 2;
                    GameCtrlManager.Instance.player.transform.position = Vector3.Lerp(startPos, hidePoint_Circle2.position, progress);
                    if (progress > 1)
                    {
                        // Advances by calling ListenerTutorial directly instead of using the
                        // dispatcher. Step 16 starts at once with a zero delay, and this run stops
                        // at its next yield.
                        ListenerTutorial(null, new EventTutorial(currStepNum, 16, 0));
                        isWaiting = false;
                    }
                    yield return 0;
                }
                break;
            case 16:
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-躲躲队锁定教学");
                    TDGAMission.OnCompleted("新手引导-躲躲队位置引导教学");
                }
                // Step 16 shows the lock button and freezes both controls while Update holds the
                // player on the circle. TooltipCall has no branch for 16, so leaving it takes a
                // tutorial event or a ListenerTutorial call that names 16 as its current step.
                TutorialHint.Instance.Show(TutorialHint.PopupType.arrow_rightDown, "01020", new Vector3(200, -50, 0));
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
                GameCtrlManager.Instance.ETCControl.Button_Lock.SetActive(true);
                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = false;
                GameCtrlManager.Instance.ETCControl.touchPad.activated = false;
                yield return new WaitForSeconds(0.5f);
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(false);

                break;
            case 17:
                hidePoint_Circle2.gameObject.SetActive(false);
                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = false;
                // The hide object is found by name across the whole scene, since it now sits under
                // the player, and is unparented so it stays where the player locked.
                realHideItem = GameObject.Find("Tuition_Hide_player").transform;
                realHideItem.parent = null;
                // The player is moved to the camera's x and z at ground height, then the camera's
                // world position is written back, so the view stays put while the player moves.
                startPos = Camera.main.transform.position;
                GameCtrlManager.Instance.player.transform.position = new Vector3(startPos.x, 0, startPos.z);
                Camera.main.transform.position = startPos;
                // Y-axis gravity is turned off and the capsule center is raised 50 units above the
                // pivot before the glide.
                GameCtrlManager.Instance.ETCControl.JoystickMove.axisY.gravity = 0;
                GameCtrlManager.Instance.player.GetComponent<CharacterController>().center = new Vector3(0, 50, 0);
                isWaiting = true;
                startTime = Time.time;
                Vector3 startDir = GameCtrlManager.Instance.player.transform.eulerAngles;
                startPos = GameCtrlManager.Instance.player.transform.position;
                endPos = hidePoint_Circle2.position;
                // The same two-second scaled-time lerp as step 9, ending on hidePoint_Circle2 with
                // a yaw of 150.
                while (isWaiting)
                {
                    var progress = (Time.time - startTime) / 2;

                    GameCtrlManager.Instance.player.transform.position = Vector3.Lerp(startPos, endPos, progress);
                    GameCtrlManager.Instance.player.transform.eulerAngles = Vector3.Lerp(startDir, new Vector3(0, 150, 0), progress);
                    if (progress > 1)
                    {
                        isWaiting = false;
                    }
                    yield return 0;
                }

                TutorialHint.Instance.SetHint("01011");
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-躲躲队搜索时间教学");
                    TDGAMission.OnCompleted("新手引导-躲躲队锁定教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01022", new Vector3(0, 0, 0));
                // The timer value here is 20, compared with 5 in step 10.
                if (User.Local.TimeChanged != null)
                    User.Local.TimeChanged(20);
                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = false;
                while (TutorialHint.Instance.isActive)
                    yield return 0;
                // After the hint closes, the doors open and the tutorial AI is activated at the
                // step 8 start pose and sent to the item marker. TooltipCall has no branch for 17.
                GameObject.Find("Lv0_Office").GetComponent<DoorControl>().OpenDoors(null);
                GameObject.Find("Lv0_Office").transform.FindChild("Tutorial_Ai").gameObject.SetActive(true);
                TutorialAi ai = GameObject.Find("Lv0_Office").transform.FindChild("Tutorial_Ai").GetComponent<TutorialAi>();
                ai.transform.position = new Vector3(-17f, 0, -6.3f);
                ai.transform.forward = Vector3.right;
                ai.MoveTo(hidePoint_Item);
                break;
            case 18:
                // A zero-second wait still yields, so the effect below runs on a later frame.
                yield return new WaitForSeconds(0f);
                UIMgr.GetInstance().uiEffect.CloneSiwang(hidePoint_Item);
                hidePoint_Item.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.8f);
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-AI被抓教学");
                    TDGAMission.OnCompleted("新手引导-躲躲队搜索时间教学");
                }
                TutorialHint.Instance.SetHint("01023");
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01024", new Vector3(0, 0, 0));
                while (TutorialHint.Instance.isActive)
                    yield return 0;
                // The AI then wanders for 13 s, after which the step moves itself to 19. While
                // this run is active isStartCoroutine is true, so TooltipCall ignores taps at step
                // 18.
                GameObject.Find("Lv0_Office/Tutorial_Ai").GetComponent<TutorialAi>().MoveToRandom();
                yield return new WaitForSeconds(13);
                ListenerTutorial(null, new EventTutorial(currStepNum, 19, 0.6f));
                break;
            case 19:
                GameCtrlManager.Instance.ETCControl.JoystickMove.activated = true;
                GameCtrlManager.Instance.ETCControl.touchPad.activated = true;
                // Controls come back, and the hiding round runs for 16.5 s before the hide win
                // panel and hint appear; a tap then moves to step 20.
                yield return new WaitForSeconds(16.5f);
                TutorialHint.Instance.hideWin.SetActive(true);
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-躲躲队胜利教学");
                    TDGAMission.OnCompleted("新手引导-AI被抓教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01026", new Vector3(0, 0, 0));
                break;
            case 20:
                if (GL.isUseTD)
                {
                    TDGAMission.OnBegin("新手引导-新手引导结束教学");
                    TDGAMission.OnCompleted("新手引导-躲躲队胜利教学");
                }
                TutorialHint.Instance.Show(TutorialHint.PopupType.button_Bottom, "01027", new Vector3(0, 0, 0));
                break;
            case 21:
                if (GL.isUseTD)
                {
                    // Step 21 only completes the final mission and opens no new one.
                    TDGAMission.OnCompleted("新手引导-新手引导结束教学");
                }
                // Tears down the tutorial scene and restores the HUD that step 3 or SetGameUIShow
                // hid.
                GameObject.Find("Maps").transform.FindChild("Lv0_Office").gameObject.SetActive(false);
                NGUITools.SetActive(UIMgr.GetInstance().GamePanel, false);
                NGUITools.SetActive(UIMgr.GetInstance().ChatPanel, false);
                NGUITools.SetActive(UIMgr.GetInstance().MainPanel, true);
                UIMgr.GetInstance().uiGame.transform.FindChild("change").gameObject.SetActive(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("top/lefttime").gameObject.SetActive(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("exp").gameObject.SetActive(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("playinfo").gameObject.SetActive(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("control").gameObject.SetActive(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("chat").gameObject.SetActive(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("money").gameObject.SetActive(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("help").gameObject.SetActive(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("Ranklist").gameObject.SetActive(true);
                UIMgr.GetInstance().uiGame.transform.FindChild("rank").gameObject.SetActive(true);
                // Switching the blood bar off recursively and then on only at its root leaves its
                // children off.
                UIMgr.GetInstance().uiGame.transform.FindChild("playerblood").gameObject.SetActiveRecursively(false);
                UIMgr.GetInstance().uiGame.transform.FindChild("playerblood").gameObject.SetActive(true);
                TutorialHint.Instance.gameObject.SetActive(false);
                // Step 21 is reported here because ListenerTutorial reports only the step being
                // left, and no step follows 21.
                User.Local.SendGuideStep(21);
                // Restores normal time and clears both tutorial flags before the sign-in panel
                // opens. The notice panel opens only when User.Local.Notice has entries.
                Time.timeScale = 1f;
                IsTutorial = false;
                repeatTutorial = false;
                UIMgr.GetInstance().SignInPanel.SetActive(true);

                if (User.Local.Notice != null && User.Local.Notice.Count > 0)
                {
                    UIMgr.GetInstance().NoticePanel.SetActive(true);
                }
                break;
            default:
                break;
        }
        // Second wait of the same delay. A run that advanced itself never finishes this wait, and
        // the run it started sets the flag true again.
        yield return new WaitForSeconds(time);
        isStartCoroutine = false;

    }
    /// <summary>
    /// Set on each accepted transition to the new step and the step after it; Update's N key uses
    /// them.
    /// </summary>
    public int curr = 0, next = 0;
    /// <summary>
    /// The single gate for every step change. A call is dropped while the hint animates, when info
    /// is not an EventTutorial, or when its currStep differs from the current step, so stale or
    /// repeated transitions, such as a second 3-to-4, are ignored.
    /// </summary>
    private void ListenerTutorial(object obj, EventBase info)
    {
        if (TutorialHint.Instance.isAnimating)
            return;

        EventTutorial e = info as EventTutorial;
        if (e != null)
        {
            Debug.Log(e.Name + " ; cuur = " + e.currStep + " ; next = " + e.nextStep + " ; isStartCoroutine=" + isStartCoroutine);

            if (currStepNum == e.currStep)
            {
                //城市引导后续步骤去除，新手引导后续才采集
                if (currStepNum > 3)
                    User.Local.SendGuideStep(currStepNum);
                // The step being left is reported only when it is above 3. For example, going from
                // 2 to 8 sends nothing, while going from 20 to 21 sends 20.
                currStepNum = e.nextStep;
                curr = currStepNum;
                next = curr + 1;
                // Stopping first ends any step that is still waiting or lerping, so its loops
                // cannot keep moving the player once the new step begins. The new run starts at
                // once and executes up to its first wait within this call.
                StopAllCoroutines();
                StartCoroutine(ExecuteTutorial(e.delay));
            }
        }
    }

    /// <summary>
    /// Handles a hint tap by requesting the transition from the current step to the next one. Steps
    /// 0, 1, 3, 4, 15, 16, 17 and 21 have no branch here, so a tap at those steps does nothing.
    /// </summary>
    public void TooltipCall()
    {
        switch (currStepNum)
        {
            case 2://手机上下线问题
                // StepSever picks the resume point. Below 7 the tutorial starts at step 3; from 7
                // to 12 it jumps to step 8; from 13 to 20 it jumps to step 13; at 21 or more step
                // 2 stays showing. For example, StepSever 10 builds the game UI with SetGameUIShow
                // and jumps to step 8 with no delay.
                if (StepSever < 7)
                {
                    ListenerTutorial(null, new EventTutorial(currStepNum, 3, 0.6f));
                }
                else if (StepSever < 13)
                {
                    SetGameUIShow();
                    ListenerTutorial(null, new EventTutorial(currStepNum, 8, 0f));
                }
                else if (StepSever < 21)
                {
                    SetGameUIShow();
                    ListenerTutorial(null, new EventTutorial(currStepNum, 13, 0f));
                }
                break;
            case 5:
                ListenerTutorial(null, new EventTutorial(currStepNum, 6, 0.6f));
                break;
            case 6:
                ListenerTutorial(null, new EventTutorial(currStepNum, 7, 0.6f));
                break;
            case 7:
                //进入搜搜游戏
                ListenerTutorial(null, new EventTutorial(currStepNum, 8, 0.6f));
                break;
            case 8:
                ListenerTutorial(null, new EventTutorial(currStepNum, 9, 0.6f));
                break;
            case 9:
                ListenerTutorial(null, new EventTutorial(currStepNum, 10, 0.6f));
                break;
            case 10:
                ListenerTutorial(null, new EventTutorial(currStepNum, 11, 0.6f));
                break;
            case 11:
                GameCtrlManager.Instance.ETCControl.SetMaskUGUI(true);
                // Zero delay so step 12 begins at once; the mask is raised here as well as inside
                // step 12.
                ListenerTutorial(null, new EventTutorial(currStepNum, 12, 0));
                break;
            case 12:
                ListenerTutorial(null, new EventTutorial(currStepNum, 13, 0.6f));
                break;
            case 13:
                ListenerTutorial(null, new EventTutorial(currStepNum, 14, 0.6f));
                break;
            case 14:
                ListenerTutorial(null, new EventTutorial(currStepNum, 15, 0.6f));
                break;
            case 18:
                // Blocked while step 18's run is still active; that run moves to step 19 on its
                // own after the AI wanders.
                if (!isStartCoroutine)
                    ListenerTutorial(null, new EventTutorial(currStepNum, 19, 0.6f));
                break;
            case 19:
                ListenerTutorial(null, new EventTutorial(currStepNum, 20, 0.6f));
                break;
            case 20:
                // Zero delay so the teardown in step 21 runs right after the tap.
                ListenerTutorial(null, new EventTutorial(currStepNum, 21, 0));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置游戏界面显示
    /// </summary>
    void SetGameUIShow()
    {
        // Repeats the scene and UI setup from the start of step 3 without placing the player or
        // camera, for TooltipCall's jumps to step 8 or 13; those steps set their own poses.
        TutorialHint.Instance.skip_btn.SetActive(false);
        GameObject.Find("Maps").transform.FindChild("Lv0_Office").gameObject.SetActive(true);
        GameCtrlManager.Instance.ETCControl.HideAllBtn();
        NGUITools.SetActive(UIMgr.GetInstance().GamePanel, true);
        //初始化聊天
        NGUITools.SetActive(UIMgr.GetInstance().ChatPanel, true);
        NGUITools.SetActive(UIMgr.GetInstance().MainPanel, false);
        UIMgr.GetInstance().uiChat.InitChat();
        UIMgr.GetInstance().uiChat.InitUI();
        NGUITools.SetActive(UIMgr.GetInstance().ChatPanel, false);

        UIMgr.GetInstance().uiGame.transform.FindChild("change").gameObject.SetActive(false);
        UIMgr.GetInstance().uiGame.transform.FindChild("top/lefttime").gameObject.SetActive(false);
        UIMgr.GetInstance().uiGame.transform.FindChild("exp").gameObject.SetActive(false);
        UIMgr.GetInstance().uiGame.transform.FindChild("playinfo").gameObject.SetActive(false);
        UIMgr.GetInstance().uiGame.transform.FindChild("control").gameObject.SetActive(false);
        UIMgr.GetInstance().uiGame.transform.FindChild("chat").gameObject.SetActive(false);
        UIMgr.GetInstance().uiGame.transform.FindChild("money").gameObject.SetActive(false);
        UIMgr.GetInstance().uiGame.transform.FindChild("help").gameObject.SetActive(false);
        UIMgr.GetInstance().uiGame.transform.FindChild("Ranklist").gameObject.SetActive(false);
        UIMgr.GetInstance().uiGame.transform.FindChild("rank").gameObject.SetActive(false);
    }
}
