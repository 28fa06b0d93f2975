/*
 * Runs the local player's side of a hide-and-seek round. It turns server messages and on-screen
 * button presses into camera, movement, animation and scene changes, and sends position, hit,
 * bomb, trap and animation actions back through User.Local. MSG_GameSever is registered on
 * SeverMSGListener in Awake and moves the phase through visitor, waiting, hiding and search. Along
 * the way it rebuilds the members through GenerateSearchTeamMate and InstantiateRole and picks a
 * view with ChangePlayerView. Update then applies joystick movement, hider energy, jumping and
 * camera sliding according to gameState, playerRoleType, isLock and playerIsDeath.
 * ListenerPickAction spawns pickups and starts timed effects, and each End method later removes
 * what its effect applied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.dorsavik.protobuf;
using DorsaVik;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Holds one scene's game references and per-round state. Awake publishes the component through the
/// static Instance, so a second instance's Awake would replace the first in Instance.
/// </summary>
public class GameCtrlManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, and other code reaches this component through it. Update and RemoveMemberByID
    /// also go through Instance rather than this.
    /// </summary>
    public static GameCtrlManager Instance;
    /// <summary>
    /// Read by InstantiateRole and SwitchIceView. Only GameMode.Freezing changes their behaviour
    /// here: it lets dead hiders stay in the scene and enables the freeze and thaw views.
    /// </summary>
    public static GameMode gameMode = GameMode.Normal;
    /// <summary>
    /// Starts as ThirdPerson_Search. When GL.ControlType is 1, Awake calls
    /// SwitchOperateMode(ThirdPerson_Search), which returns at once and leaves the camera and UI as
    /// the scene set them.
    /// </summary>
    public static OperateMode operateMode = OperateMode.ThirdPerson_Search;
    /// <summary>
    /// Static gate for Update. While it is false, releasing the joystick does not snap the player
    /// back to playerPos, and hider energy only refills. ChangePlayerView sets it true for
    /// Horizontal and VerticalDown, and false for DeathView, Wait and VerticalUP.
    /// </summary>
    public static bool canControlPlayer = false;

    /// <summary>
    /// Awake subscribes MSG_GameSever to this, so every server message routed through it reaches
    /// that method's switch.
    /// </summary>
    public static GameSeverEvent SeverMSGListener = new GameSeverEvent();
    public static GameEvent GameWaitMatchEvent = new GameEvent();
    public static GameEvent GameStartHideEvent = new GameEvent();
    public static GameEvent GameStartSearchEvent = new GameEvent();
    public static GameEvent GameOverEvent = new GameEvent();
    public static GamePickEvent PickItemEvent = new GamePickEvent();

    /// <summary>
    /// Phase of the round. MSG_GameSever sets it to GameVisitor, GameWaiting, GameHiding and
    /// GameSearch, and Update, ClickHit and SwitchOperateMode read it to decide what input does.
    /// </summary>
    public static GameState gameState = GameState.GameVisitor;

    /// <summary>
    /// Minimum number of seconds between position messages that Update sends while moving or
    /// jumping. At 0.22 this allows about four or five sends per second.
    /// </summary>
    public static float SendSeverInterval = 0.22f;
    /// <summary>
    /// Only read in the S2C_GAME_START case. There it lets a hider get its locked, unlocked or
    /// death view back.
    /// </summary>
    public static bool isReconnect = false;
    /// <summary>
    /// Local camera positions: cameraLocationLook for the waiting view, and cameraLocationFirst and
    /// cameraLocationThird for first- and third-person play.
    /// </summary>
    public Vector3 cameraLocationLook = new Vector3(0, 5, 0);
    public Vector3 cameraLocationFirst = new Vector3(0, 1, 0.6f);
    public Vector3 cameraLocationThird = new Vector3(0, 2.4f, -4);
    //扫描道具的名字(道具栏按钮提示文本)
    public static string buffHintTxt = string.Empty;
    //提示道具ID
    public static int propID = 0;
    
    [HeaderAttribute("************   游戏内引用   ************")]
    public UIAtlas[] allAtlas;
    /// <summary>
    /// Filled in Awake from allAtlas and keyed by atlas name. A second atlas with the same name is
    /// logged and skipped, so the first one stays.
    /// </summary>
    public Dictionary<string, UIAtlas> atlasDict = new Dictionary<string, UIAtlas>();
    public List<GameObject> AllItemsObj = new List<GameObject>();
    /// <summary>
    /// Hider disguise prefabs, keyed by the integer parsed from each AllItemsObj name.
    /// InstantiateRole looks up a hider's model here by the prefabName number from the objects
    /// config.
    /// </summary>
    public Dictionary<int, GameObject> playerItems = new Dictionary<int, GameObject>();
    public GameObject[] playerEffects;
    public GameObject PlayerSkins;
    public GameObject MapLevels;
    public Transform BuffPrefabs;
    public GameObject namePrefab;
    public GameObject arrowBuffPrefab;

    public Shader OutLineShader;
    public Material FrozenMat;
    public Material TransparentMat;
    /// <summary>
    /// isScan and scanUserID are set by the scan pickup and cleared by EndScanBuffEffect. While
    /// isScan is true, Update tints hiders standing near the scanning user's object.
    /// </summary>
    public bool isScan = false;
    public string scanUserID;

    public static Dictionary<string, Dictionary<GameObject, PBHideUser>> UserTeamMates = new Dictionary<string, Dictionary<GameObject, PBHideUser>>();


    public GameObject EasyTouch;
    public ETCUIControl ETCControl;
    public Camera mainCamera;
    //玩家角色对象
    public GameObject player;
    /// <summary>
    /// Taken from player in Awake. Jump landing, the stun and trap effects and SetPlayerModelDetach
    /// all use it, and GenerateSearchTeamMate passes it to CommonMethod.SetCharacterCtrl for the
    /// local model.
    /// </summary>
    private CharacterController characrCtrl;
    public ThirdCamera thirdPerson;
    [HeaderAttribute("************   玩家基本信息   ************")]
    public PBHideUser playerData;//当前用户信息
    public bool playerIsDeath = false;//玩家死亡状态
    public int playerRoleType = 1;
    public GameObject realityPlayerObj;//玩家显现对象
    public Animator playerAni;
    public float characctrlHighY = 1;
    public float currentAddSpeed = 0;

    [HeaderAttribute("************   游戏内成员列表   ************")]
    public List<GameObject> SearchTeamMates = new List<GameObject>();
    public List<GameObject> HideTeamMates = new List<GameObject>();
    /// <summary>
    /// Every member InstantiateRole builds, keyed by user id, including the local player.
    /// HideTeamMates and SearchTeamMates hold the same wrapper objects split by role, so destroying
    /// through this dictionary removes them from the scene for all three.
    /// </summary>
    public Dictionary<string, CharacterBase> AllTeamMates = new Dictionary<string, CharacterBase>();
    /// <summary>
    /// Time of the last position Update sent. It is compared with SendSeverInterval to throttle the
    /// sends.
    /// </summary>
    float lastpositionTime;
    bool isJumping = false;
    float jumpStartTime = 0;
    bool isMoving = false;//玩家移动状态状态
    bool isThiefMoving = false;//小偷移动状态状态
    /// <summary>
    /// Refreshed whenever the player moves or jumps. ChangePlayerView, InitMap, LockItem and
    /// SetPlayerModelCombine also reset it after moving player themselves, so the stick-release
    /// snap in Update goes to the latest spot.
    /// </summary>
    Vector3 playerPos;//玩家坐标备份（防止隐藏后移动位置）
    public bool forbidHit;//玩家按钮状态
    /// <summary>
    /// ClickHit ignores presses less than one second after this time. For example, a hit accepted
    /// at 10.0 s blocks further hits until 11.0 s.
    /// </summary>
    public float lastHitTime = 0;

    [TooltipAttribute("玩家是否下蹲状态")]
    public bool playerCrouchState;//玩家按钮状态
    /// <summary>
    /// Hider lock toggled by LockItem. A locked hider is skipped by Update's movement block and
    /// gets the VerticalUP view. MSG_GameSever clears it on the watch-room and wait-user messages.
    /// </summary>
    public bool isLock=false;//玩家锁定位置

    /// <summary>
    /// startMoveCamera and flagDirection are set by CameraMoveUp, CameraMoveDown and
    /// StopCameraMove. While startMoveCamera is true, Update slides the camera toward a point one
    /// unit up or down. ChangePlayerView clears it.
    /// </summary>
    bool startMoveCamera = false;
    int flagDirection = 1;
    float smoothTime = 0.3F;
    private Vector3 velocity = Vector3.zero;
    /// <summary>
    /// Index of the next hider PlayerSearch will jump to. It wraps to 0 both before use and after
    /// the increment, so it stays in range even if HideTeamMates has shrunk since the last call.
    /// </summary>
    int searchIndex = 0;//寻找的成员索引
    public GameObject bombPrefab;
    /// <summary>
    /// Hider last chosen by PlayerSearch.
    /// </summary>
    GameObject hidePlayer;//（寻找时）被定位的玩家

    public Vector3 arrowTarget;
    /// <summary>
    /// Spawned pickup objects, keyed by drop id. The S2C_BUFF_POSITION case rebuilds it,
    /// S2C_REFRESH_BUFF adds to it, and ClearMemberLists empties it.
    /// </summary>
    public Dictionary<string, GameObject> BuffsObject = new Dictionary<string, GameObject>();
    /// <summary>
    /// Hiders tinted by the scan effect. Update adds to it, and EndScanBuffEffect restores and
    /// empties it.
    /// </summary>
    List<GameObject> hideObject = new List<GameObject>();
    /// <summary>
    /// Seeker whose navigation EndTrapBuffEffect restarts. EndTrapAfter sets it just before calling
    /// that method.
    /// </summary>
    GameObject vertigoSeek;
    /// <summary>
    /// User ids with an active invisibility effect. The invisibility pickup adds an id, and
    /// EndInvisibleBuffEffect removes one occurrence of it five seconds later.
    /// </summary>
    public List<string> invisibleUser = new List<string>();

    /// <summary>
    /// Needs player, allAtlas and AllItemsObj assigned in the scene. Every AllItemsObj name must
    /// parse as an integer and be unique; otherwise int.Parse or Dictionary.Add throws and the rest
    /// of Awake, including the control-mode setup, does not run. The server listener is registered
    /// before those loops.
    /// </summary>
    void Awake() 
    {
        Instance = this;
        characrCtrl = player.GetComponent<CharacterController>();
        SeverMSGListener.AddListener(MSG_GameSever);

        for (int i = 0; i < allAtlas.Length; i++)
        {
            if (allAtlas[i] != null)
            {
                if (!atlasDict.ContainsKey(allAtlas[i].name))
                {
                    atlasDict.Add(allAtlas[i].name, allAtlas[i]);
                }
                else 
                {
                    Debug.LogError("已有这个图集：" + allAtlas[i].name);
                }
            }
        }
        for (int i = 0; i < AllItemsObj.Count; i++) 
        {
            playerItems.Add(int.Parse(AllItemsObj[i].name), AllItemsObj[i]);
        }
        //初始化模式
        if (GL.ControlType == 1)
        {
            // ControlType 1 asks for third person and 2 for first person. Any other value leaves
            // operateMode as it is.
            SwitchOperateMode(OperateMode.ThirdPerson_Search);
        }
        else if (GL.ControlType == 2)
        {
            SwitchOperateMode(OperateMode.FirstPerson_Search);
        }
    }
    #region ----------------   玩家按钮控制   ----------------
    /*-------------------------------------------------
     * 切换操作模式
     * mode： 操作模式
     ------------------------------------------------*/
    public void SwitchOperateMode(OperateMode mode) 
    {
        // Returns without touching the camera or UI when the mode is unchanged, so the changes
        // below run only on an actual switch.
        if (mode == operateMode) 
        {
            return;
        }
        else
        {
            operateMode = mode;
            switch (mode)
            {
                case OperateMode.FirstPerson_Search:
                    // The camera and model changes apply only to a living seeker in the search
                    // phase. In other states only the UI below is switched, and the camera is
                    // placed later by ChangePlayerView.
                    if (gameState == GameState.GameSearch && playerRoleType == 2 && !playerIsDeath)
                    {
                        mainCamera.transform.localPosition = cameraLocationFirst;
                        mainCamera.transform.localEulerAngles = Vector3.zero;
                        // First person puts the model's AnimatorControl child back to unit scale,
                        // undoing the 20x scale that third person sets.
                        realityPlayerObj.GetComponentInChildren<AnimatorControl>().transform.localScale = Vector3.one;
                    }
                    // Whenever first person is chosen, the aperture, attack button and crosshair
                    // are hidden, whatever the phase.
                    thirdPerson.aperture.SetActive(false);
                    ETCControl.Button_Attack.SetActive(false);
                    ETCControl.aimIcon.SetActive(false);//隐藏准星
                    break;
                case OperateMode.ThirdPerson_Search:
                    if (gameState == GameState.GameSearch && playerRoleType == 2 && !playerIsDeath)
                    {
                        // Third person shows the aperture, moves the camera to cameraLocationThird
                        // tilted down 20 degrees, and scales the model's AnimatorControl child by
                        // 20.
                        thirdPerson.aperture.SetActive(true);
                        if (gameState == GameState.GameSearch && playerRoleType == 2 && !playerIsDeath)
                        {
                            mainCamera.transform.localPosition = cameraLocationThird;
                            mainCamera.transform.localEulerAngles = new Vector3(20, 0, 0);
                            realityPlayerObj.GetComponentInChildren<AnimatorControl>().transform.localScale = Vector3.one * 20;
                        }
                    }
                    break;
            }
        }
    }
    /*-------------------------------------------------
     * 小偷打击
     ------------------------------------------------*/
    public void ClickHit()
    {
        // During the tutorial a hit press only releases the tutorial's wait. It never reaches the
        // cooldown, the hit ray or the server.
        if (TutorialManager.IsTutorial)
        {
            TutorialManager.Instance.isWaiting = false;
            return;
        }
        // Blocked while forbidHit is set by a stun or trap, and for one second after the last
        // accepted press. lastHitTime is updated before the role check, so a press outside the
        // search phase still starts the cooldown.
        if (forbidHit == true || Time.time < lastHitTime + 1f) {
            return;
        }
        lastHitTime = Time.time;
        
        // Only a living seeker in the search phase hits, and both operate modes call the same Hit.
        if (gameState == GameState.GameSearch && playerRoleType == 2 && !playerIsDeath)
        {
            if (operateMode == OperateMode.ThirdPerson_Search)
            {
                Hit();
            }
            else if (operateMode == OperateMode.FirstPerson_Search)
            {
                Hit();
            }
        }
    }
    /*-------------------------------------------------
     * 射线检测 “打击”
     ------------------------------------------------*/
    void Hit() 
    {
        // Casts from the main camera through the current pointer position, up to 10 units. A ray
        // hit counts only if the hit point lies within 4 units of the player's visible model;
        // otherwise it is handled as a miss.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        float dis = 10;
        if (operateMode == OperateMode.ThirdPerson_Search) {
            dis = 10;
        }
        if (Physics.Raycast(ray, out hit, dis))
        {
            // A ray that reaches a surface more than 4 units from the model falls to the miss
            // branch, so hitting distant scenery does not count.
            if (Vector3.Distance(realityPlayerObj.transform.position, hit.point) <= 4)
            {
            Debug.Log("*************    打击 成功:" + hit.transform.tag + " , " + hit.transform.name, gameObject);
                if (playerRoleType == 2) 
                {
                    // Random.Range(0, 2) with int arguments returns 0 or 1, choosing between the
                    // two attack animations with equal chance. ChangeAniState also reports the
                    // chosen state to the server.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        ChangeAniState((int)DorsaVik.MemberState.MemberState_Attack1);
                    }
                    else 
                    {
                        ChangeAniState((int)DorsaVik.MemberState.MemberState_Attack2);
                    }
                    AnimatorControl ac = realityPlayerObj.GetComponentInChildren<AnimatorControl>();
                    if (ac) {
                        ac.PlayHitEffect();
                    }
                    Invoke("StopHitAnimato", 0.2f);
                }
                //判断碰撞对象的父物体上面是否挂有游戏物体行为脚本
                if ((hit.transform.root).GetComponent<CharacterPlayer>() !=null)
                {
                    // The target id is the AIData.id of a CharacterPlayer on the hit object's
                    // root, which is the wrapper InstantiateRole builds; any other hit is sent
                    // with a null id. The point is sent as thousandths cast to int, truncated
                    // toward zero: x = 2.5 becomes 2500, and y = -0.0004 becomes 0.
                    User.Local.HitAction(
                        (hit.transform.root).GetComponent<CharacterPlayer>().AIData.id,
                        User.Local.PrimaryKey,
                        (int)(hit.point.x * 1000), (int)(hit.point.y * 1000), (int)(hit.point.z * 1000));
                }
                else
                {
                    User.Local.HitAction(null, User.Local.PrimaryKey, (int)(hit.point.x * 1000), (int)(hit.point.y * 1000), (int)(hit.point.z * 1000));
                }
                if (AudioManger.Instance != null) 
                {
                    AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.seekerAttack);
                }
            }
            else 
            {
                // A miss sends nothing to the server. It shows a toast and, for a seeker, plays
                // one of the attack animations.
                Helper.ToastShow("05012", false);//空震

                if (playerRoleType == 2)
                {
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        ChangeAniState((int)DorsaVik.MemberState.MemberState_Attack1);
                    }
                    else
                    {
                        ChangeAniState((int)DorsaVik.MemberState.MemberState_Attack2);
                    }
                    Invoke("StopHitAnimato", 0.2f);
                }
            }
        }
        else 
        {
            // Same miss handling as above, for a ray that hit nothing within 10 units.
            Helper.ToastShow("05012", false);//空震
            
            if (playerRoleType == 2)
            {
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    ChangeAniState((int)(DorsaVik.MemberState.MemberState_Attack1));
                }
                else
                {
                    ChangeAniState((int)(DorsaVik.MemberState.MemberState_Attack2));
                }
                Invoke("StopHitAnimato", 0.2f);
            }
        }
    }
    public void StopHitAnimato() 
    {
    }
    /// <summary>
    ///  角色行为切换按钮 
    /// </summary>
    public void PlayerCrouchAction()
    {
        // Toggles crouch and always reports MemberState_SwitchCrouch. ChangeAniState sends that
        // state even when it repeats. The Animator's isDown flag follows the toggle in both
        // operate modes.
        playerCrouchState = !playerCrouchState;
        if (playerCrouchState == true)
        {
            ChangeAniState((int)DorsaVik.MemberState.MemberState_SwitchCrouch);
            if (operateMode == OperateMode.FirstPerson_Search)
            {
                playerAni.SetBool("isDown", playerCrouchState);
                // A crouched first-person camera drops from cameraLocationFirst's height of 1 to
                // 0.5. In third person the y of cameraLocationThird is halved, from 2.4 to 1.2.
                // Standing up restores both.
                mainCamera.transform.localPosition = new Vector3(0, .5f, .6f);
            }
            else if (operateMode == OperateMode.ThirdPerson_Search)
            {
                playerAni.SetBool("isDown", playerCrouchState);
                mainCamera.transform.localPosition = new Vector3(cameraLocationThird.x, cameraLocationThird.y / 2, cameraLocationThird.z);
            }
        }
        else
        {
            ChangeAniState((int)DorsaVik.MemberState.MemberState_SwitchCrouch);
            if (operateMode == OperateMode.FirstPerson_Search)
            {
                playerAni.SetBool("isDown", playerCrouchState);
                mainCamera.transform.localPosition = cameraLocationFirst;
            }
            else if (operateMode == OperateMode.ThirdPerson_Search)
            {
                playerAni.SetBool("isDown", playerCrouchState);
                mainCamera.transform.localPosition = cameraLocationThird;
            }
        }
    }
    /*-------------------------------------------------
     * 角色跳跃按钮 
     ------------------------------------------------*/
    public void PlayerJumpAction() 
    {
        // The jump sound plays even when there is no character controller and no jump starts.
        if (AudioManger.Instance != null)
        {
            AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.jump);
        }
        // Records the jump start time. Update ends the jump once more than 0.5 s have passed and
        // the controller reports grounded. Only a seeker gets the jump animation here, and the
        // role is read from playerData, which GenerateSearchTeamMate must have set.
        if (characrCtrl != null) {
            isJumping = true;
            jumpStartTime = Time.time;
            if (playerData.role.roleType == 2) 
            {
                ChangeAniState((int)DorsaVik.MemberState.MemberState_Jump);
            }
        }
    }
    /// <summary>
    ///  摄像机角度操作 
    /// </summary>
    public void CameraMoveUp()
    {
        // Update reads startMoveCamera and flagDirection every frame: up is +1 and down is -1.
        // StopCameraMove ends the slide.
        startMoveCamera = true;
        flagDirection = 1;
    }
    public void CameraMoveDown()
    {
        startMoveCamera = true;
        flagDirection = -1;
    }
    public void StopCameraMove()
    {
        startMoveCamera = false;
    }
    /// <summary>
    ///  锁定道具按钮 
    /// </summary>
    public void LockItem()
    {
        // In the tutorial the button acts only at step 16. There it swaps the lock button for the
        // unlock button and dispatches the move from step 16 to step 17 with 0.6, without touching
        // isLock.
        if (TutorialManager.IsTutorial)
        {
            if (TutorialManager.StepNum == 16)
            {
                ETCControl.Button_Lock.SetActive(false);
                ETCControl.Button_Unlock.SetActive(true);

                GameEventDispatcher.Dispatch(EventTutorial.eventFlag, new EventTutorial(16, 17, 0.6f));
            }
            return;
        }
        // Locking plays a sound and switches to VerticalUP, which detaches the model and turns
        // control off. Unlocking asks for CloseView, which has no case in ChangePlayerView, so
        // only camera sliding stops. The current position is then saved so that Update does not
        // pull the player back to an older spot.
        isLock = !isLock;
        if (isLock)
        {
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.hiderLock);
            }
            ChangePlayerView((int)PlayerView.VerticalUP);
        }
        else
        {
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.hiderUnlock);
            }
            ChangePlayerView((int)PlayerView.CloseView);
            playerPos = player.transform.position;
        }
    }
    #endregion

    #region ----------------   玩家坐标位置控制   ----------------
    /// <summary>
    ///  玩家角色位置设置（搜寻确定玩家位置）
    /// </summary>
    public void PlayerSearch()
    {
        // Moves the player next to the next hider in turn and aims the camera at it; with no
        // hiders it does nothing. With three hiders, successive calls visit indices 0, 1, 2, 0 and
        // so on.
        if (HideTeamMates != null && HideTeamMates.Count > 0)
        {
            if (searchIndex >= HideTeamMates.Count)
            {
                searchIndex = 0;
            }
            hidePlayer = HideTeamMates[searchIndex];
            searchIndex++;
            if (searchIndex >= HideTeamMates.Count)
            {
                searchIndex = 0;
            }

            // Bits for layers 12 and 14 (4096 | 16384 = 20480). Only objects on those layers can
            // block the line of sight tested below.
            int layerMask = 1 << 12 | 1 << 14;
            int rotation = 0;
            Vector3 offset = hidePlayer.transform.forward * 2;
            Vector3 hidePos = hidePlayer.transform.position;
            // The candidate viewpoint is 2 units behind the hider along its facing and 2 units up.
            // The loop turns it around the hider in 20-degree steps while the line to the hider's
            // chest height is blocked, trying up to 19 positions. If every one is blocked, it
            // stops at 360 degrees, which is the same spot as 0.
            Vector3 rayPos = hidePos - Quaternion.Euler(0, rotation, 0) * offset + new Vector3(0, 2, 0);
            RaycastHit hit;
            while (Physics.Linecast(rayPos, hidePos + Vector3.up, out hit, layerMask) && rotation < 360)
            {
                rotation += 20;
                rayPos = hidePos - Quaternion.Euler(0, rotation, 0) * offset + new Vector3(0, 2, 0);
            }

            // The player stands at ground level under the chosen viewpoint and is turned flat
            // toward the hider. dir is taken from the camera's position before the camera is moved
            // to 2 units above the player and rotated to look along dir.
            player.transform.position = rayPos - new Vector3(0, 2, 0);
            Vector3 dir = hidePos + Vector3.up - Camera.main.transform.position;
            player.transform.forward = new Vector3(dir.x, 0, dir.z);
            Camera.main.transform.localPosition = new Vector3(0, 2, 0);
            Camera.main.transform.rotation = Quaternion.LookRotation(dir);
        }
    }

    /// <summary>
    ///  玩家角色道具
    /// </summary>
    public void ClickThrowBomb()
    {
        // With GL.HaveBoom set, sends a bomb start from one unit above the player and half a unit
        // ahead of the model, with a random spin and a throw direction tilted upward by half a
        // unit. It then sets GL.BoomAmount to 1 and GL.boomTime from property entry 27.
        if (GL.HaveBoom == true)
        {
            Vector3 pos = player.transform.position + Vector3.up + realityPlayerObj.transform.forward * .5f;
            Vector3 rotation = UnityEngine.Random.rotation.eulerAngles;
            Vector3 dir = (realityPlayerObj ? realityPlayerObj.transform.forward : player.transform.forward) + Vector3.up * 0.5f;
            PBPosition position = CommonMethod.ConvertPosToPont(pos, rotation, dir);
            User.Local.BombStartAction(position, User.Local.PrimaryKey);
            
            GL.BoomAmount = 1;
            GL.boomTime = GameSettings.DMMPropertyCfg.GetData(27).value;
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainButton);
            }
        }
        else
        {
            //提示金币不足
            if (GameSettings.DMMPropertyCfg.GetData(29).value <= User.Local.PbCurrency.gold)
            {
                // Without a bomb, nothing is thrown. The press calls ClearBombCD when the player's
                // gold is at least property entry 29's value, and shows a toast otherwise.
                User.Local.ClearBombCD();
            }
            else
            {
                Helper.ToastShow("05133", true);
            }
            if (AudioManger.Instance != null)
            {
                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.mainPlay);
            }
            return;
        }
    }
    public void ClickThrowTrap()
    {
        Debug.Log(player.transform.position);
        // Sends a cast of buff 140012, the id the pickup code handles as a trap, at the player's
        // position with zero rotation and direction. No object is created here.
        PBPosition position = CommonMethod.ConvertPosToPont(player.transform.position, Vector3.zero, Vector3.zero);
        User.Local.CastBuffAction(position, 140012);
    }

    public void ThrowBomb(string attacker, Vector3 pos, Vector3 rotation, Vector3 forward)
    {
        // Spawns a bomb for any thrower, positioned and rotated as given, and hands the attacker
        // and forward direction to BuffBomb. The prefab must carry a BuffBomb component.
        GameObject bomb = Instantiate(bombPrefab);
        if (bomb)
        {
            bomb.transform.position = pos;
            bomb.transform.eulerAngles = rotation;
            BuffBomb buff = bomb.GetComponent<BuffBomb>();
            buff.ThrowBomb(attacker, forward);
        }
    }
    /// <summary>
    /// 射线检测，位置修正
    /// </summary>
    public void CheckRay()
    {
        int layerMask = 1 | 1 << 16 | 1 << 17 | 1 << 18;
        RaycastHit hit;
        for (int i = 0; i < points.Count; i++)
        {
            Ray ray = new Ray(points[i].transform.position, hidePlayer.transform.position + Vector3.up);
            if (Physics.Raycast(ray, out hit, 2, layerMask))
            {
            }
        }
    }
    /// <summary>
    /// 改变玩家角色存活为死亡状态（死亡后允许操控制）
    /// </summary>
    public void PlayerDeath()
    {
        // DeathView swaps the control UI and turns control off. playerIsDeath then stops Update's
        // movement block and disables SwitchOperateMode's camera changes. Only a dead seeker plays
        // the death animation and camera sequence. The coroutine is started by its string name, so
        // it must keep the name PlaterDeathCameraAction.
        ChangePlayerView((int)PlayerView.DeathView);
        playerIsDeath = true;
        canControlPlayer = false;
        ETCControl.Button_Search.SetActive(true);
        ETCControl.Button_BombTips.SetActive(false);
        if (playerRoleType == 2)
        {
            //小偷死亡
            ChangeAniState((int)(DorsaVik.MemberState.MemberState_Death));
            StartCoroutine("PlaterDeathCameraAction");
        }
    }

    /// <summary>
    /// 死亡摄像机时间线动画
    /// </summary>
    /// <returns></returns>
    public IEnumerator PlaterDeathCameraAction()
    {
        // The model is detached so it stays where the player died while player and camera move
        // away. For half a second the player slides 3 units backward, and the camera rises to
        // local (0, 3, 0) and tilts to 45 degrees. The Lerp factor (elapsed × 2) reaches 1 at 0.5
        // s and is clamped by Vector3.Lerp, and it updates every 0.05 s, so there are about ten
        // steps.
        realityPlayerObj.transform.parent = null;
        float startTime = Time.time;
        Transform target = Camera.main.transform;
        Vector3 playerStartPos = player.transform.position;
        Vector3 cameraStartPos = target.localPosition;
        Vector3 cameraStarteuler = target.localEulerAngles;
        while (Time.time <= startTime + 0.5f)
        {
            // player.transform.forward is read at every step. Nothing in this sequence rotates
            // player, so the backward direction stays fixed.
            player.transform.position = Vector3.Lerp(playerStartPos, playerStartPos - player.transform.forward * 3, (Time.time - startTime) * 2);
            target.localPosition = Vector3.Lerp(cameraStartPos, new Vector3(0, 3, 0), (Time.time - startTime) * 2);
            target.localEulerAngles = Vector3.Lerp(cameraStarteuler, new Vector3(45, 0, 0), (Time.time - startTime) * 2);
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(1.2f);
    }

    #endregion

    #region ----------------   玩家视角状态控制   ----------------
    void Update() 
    {
        // Each hider within 3.5 units of the scanning user's object is added to hideObject and
        // tinted (1, 0.502, 0.502), which is 255, 128, 128 in byte colour. Tinted hiders that are
        // now farther than 3.5 units go back to the Toon/Basic shader in white. scanUserID must be
        // a key in AllTeamMates.
        if (isScan) 
        {
            //最多两个队友在视野范围内变成红色
            for (int i = 0; i < Instance.HideTeamMates.Count; i ++)
            {
                if (Instance.HideTeamMates[i] != null && Vector3.Distance(Instance.HideTeamMates[i].transform.position, AllTeamMates[scanUserID].transform.position) < 3.5f) 
                {
                    hideObject.Add(Instance.HideTeamMates[i]);
                    Instance.HideTeamMates[i].GetComponentInChildren<Renderer>().material.SetColor("_Color", new Color(1f, 0.5019608f, 0.5019608f));
                }
                if (hideObject.Count > 0) 
                {
                    for (int j = 0; j < hideObject.Count; j++)
                    {
                        if (hideObject[j] != null && Vector3.Distance(hideObject[j].transform.position, AllTeamMates[scanUserID].transform.position) > 3.5f)
                        {
                            hideObject[j].GetComponentInChildren<Renderer>().material.shader = Shader.Find("Toon/Basic");
                            hideObject[j].GetComponentInChildren<Renderer>().material.SetColor("_Color", Color.white);
                        }
                    }
                }
            }
        }
        // Energy for a hider in the search phase. Moving drains it at property entry 22 per
        // second, and standing still or having no control refills it at entry 23 per second,
        // within 0 to 100. One frame can step past a bound, and the next frame clamps it. With a
        // drain of 10 per second, a full 100 lasts 10 seconds. The result sets the hider's move
        // speed every frame.
        if (playerRoleType == 1 && gameState == GameState.GameSearch) 
        {
            if (canControlPlayer) {
                if (ETCInput.GetAxis("VerticalLeft") != 0 || ETCInput.GetAxis("HorizontalLeft") != 0) {
                    if (!isThiefMoving) {
                        isThiefMoving = true;
                    }
                    if (ETCUIControl.EnergyValue > 0) {
                        ETCUIControl.EnergyValue -= GameSettings.DMMPropertyCfg.GetData(22).value * Time.deltaTime;
                    }
                    else {
                        ETCUIControl.EnergyValue = 0f;
                    }
                }
                else {
                    if (isThiefMoving) {
                        isThiefMoving = false;
                    }
                    if (ETCUIControl.EnergyValue < 100f) {
                        ETCUIControl.EnergyValue += GameSettings.DMMPropertyCfg.GetData(23).value * Time.deltaTime;
                    }
                    else {
                        ETCUIControl.EnergyValue = 100f;
                    }
                }
                ETCControl.SetMoveSpeed_Thief(ETCUIControl.EnergyValue);
            }
            else
            {
                if (ETCUIControl.EnergyValue < 100f)
                {
                    ETCUIControl.EnergyValue += GameSettings.DMMPropertyCfg.GetData(23).value * Time.deltaTime;
                }
                else
                {
                    ETCUIControl.EnergyValue = 100f;
                }
                ETCControl.SetMoveSpeed_Thief(ETCUIControl.EnergyValue);
            }
        }
        
        #region----------------   玩家角色移动控制   ----------------
        // Movement runs only for a living player: in search for any seeker and for an unlocked
        // hider, and in hiding only for an unlocked hider. Three branches follow: a jump in
        // progress, stick input, or no input.
        if (!playerIsDeath)
        {
            if ((gameState == GameState.GameSearch && (((playerRoleType == 1 && !isLock) || playerRoleType == 2))) 
                ||
                (gameState == GameState.GameHiding && (playerRoleType == 1 && !isLock)))
            {
                if (isJumping)
                {
                    // Requiring both 0.5 s and grounded keeps the jump from ending on the frames
                    // right after it starts. The landing position is sent at once, outside the
                    // send throttle.
                    if (Time.time > jumpStartTime + 0.5f && characrCtrl && characrCtrl.isGrounded)
                    {
                        isJumping = false;

                        if (playerRoleType == 2) 
                        {
                            ChangeAniState((int)DorsaVik.MemberState.MemberState_Idle);
                        }
                        PBPosition pos = CommonMethod.ConvertPosToPont(player.transform.position, realityPlayerObj.transform.eulerAngles);
                        User.Local.PositionChange(pos);
                    }
                    if (playerRoleType == 2 && realityPlayerObj)
                    {
                        // The seeker's model turns to the stick direction relative to player.
                        // Vector3.Angle gives 0 to 180 degrees from forward, and the sign follows
                        // the horizontal axis. Stick right (1, 0) gives 90, left (-1, 0) gives
                        // -90, straight back (0, -1) gives 180 × -1 = -180, and a centred stick
                        // forces 0.
                        float rotationY = Vector3.Angle(Vector3.forward, new Vector3(ETCInput.GetAxis("HorizontalLeft"), 0, ETCInput.GetAxis("VerticalLeft"))) * (ETCInput.GetAxis("HorizontalLeft") > 0 ? 1 : -1);
                        if (ETCInput.GetAxis("VerticalLeft") == 0 && ETCInput.GetAxis("HorizontalLeft") == 0) { rotationY = 0; }
                        realityPlayerObj.transform.forward = Quaternion.AngleAxis(rotationY, Vector3.up) * player.transform.forward;
                    }
                    // While jumping, the position is sent on the same throttle as walking.
                    // playerPos follows the jump, so releasing the stick afterward does not pull
                    // the player back.
                    if (Time.time - lastpositionTime > SendSeverInterval)
                    {
                        lastpositionTime = Time.time;
                        PBPosition pos = CommonMethod.ConvertPosToPont(player.transform.position, realityPlayerObj.transform.eulerAngles);
                        User.Local.PositionChange(pos);
                    }
                    playerPos = player.transform.position;
                }
                else if (ETCInput.GetAxis("VerticalLeft") != 0 || ETCInput.GetAxis("HorizontalLeft") != 0 || ETCInput.GetAxis("HorizontalFreeLook") != 0)
                {
                    // Free-look input alone also counts as moving, so a seeker who is only turning
                    // the camera plays the move animation. ChangeAniState sends a state only when
                    // it differs from the Animator's, so calling it every frame does not flood the
                    // server.
                    isMoving = true;
                    if (playerRoleType == 2)
                    {
                        ChangeAniState((int)DorsaVik.MemberState.MemberState_Move);
                    }

                    if (!playerIsDeath)
                    {
                        if (playerRoleType == 2 && realityPlayerObj)
                        {
                            float rotationY = Vector3.Angle(Vector3.forward, new Vector3(ETCInput.GetAxis("HorizontalLeft"), 0, ETCInput.GetAxis("VerticalLeft"))) * (ETCInput.GetAxis("HorizontalLeft") > 0 ? 1 : -1);
                            if (ETCInput.GetAxis("VerticalLeft") == 0 && ETCInput.GetAxis("HorizontalLeft") == 0) { rotationY = 0; }
                            realityPlayerObj.transform.forward = Quaternion.AngleAxis(rotationY, Vector3.up) * player.transform.forward;
                        }
                        if (Time.time - lastpositionTime > SendSeverInterval)
                        {
                            lastpositionTime = Time.time;
                            // Here the send also requires realityPlayerObj, and the sent position
                            // is recorded in GL.pos.
                            if (realityPlayerObj)
                            {
                                PBPosition pos = CommonMethod.ConvertPosToPont(player.transform.position, realityPlayerObj.transform.eulerAngles);
                                User.Local.PositionChange(pos);
                                GL.pos = pos;
                            }
                        }
                    }
                    playerPos = player.transform.position;
                }
                else
                {
                    // On the first frame without input a seeker returns to idle. isMoving makes
                    // this happen once per stop.
                    if (isMoving)
                    {
                        isMoving = false;
                        if (playerRoleType == 2)
                        {
                            ChangeAniState((int)DorsaVik.MemberState.MemberState_Idle);
                        }
                    }
                    if (gameState == GameState.GameSearch || gameState == GameState.GameHiding)
                    {
                        if (canControlPlayer)
                        {
                            // Only while control is enabled, so views that have control turned off
                            // are not pinned to the saved point.
                            player.transform.position = playerPos; //有时候，摇杆归位后，并没有立即停止
                        }
                    }
                }
            }
        }
        #endregion 
        #region 玩家机位跟随
        #region -----   滑动屏幕上下移动摄像机   -----
        if (startMoveCamera)
        {
            // The target is always one unit above or below the camera, clamped at y = 0.
            // SmoothDamp with a 0.3 s smooth time moves part of the way each frame, so the camera
            // keeps sliding until StopCameraMove or ChangePlayerView clears the flag.
            Vector3 targetPos = mainCamera.transform.position + Vector3.up * flagDirection;
            if (targetPos.y <= 0) {
                targetPos.y = 0;
            }
            mainCamera.transform.position 
                = Vector3.SmoothDamp(mainCamera.transform.position, targetPos, ref velocity, smoothTime);
        }
        #endregion 
        #endregion
    }

    /// <summary>
    ///  切换玩家视角
    /// </summary>
    public void ChangePlayerView(int type)
    {
        // Picks the camera placement, the control UI layout (ETCBTNUI 1 to 4) and whether the
        // player can move, from a PlayerView value cast to int. Any slide started by the camera
        // buttons stops first. Values without a case, such as CloseView, change nothing else.
        startMoveCamera = false;
        switch (type)
        {
            case (int)PlayerView.DeathView:
                ETCControl.ChangeETCBTNUI(1);
                canControlPlayer = false;
                break;
            case (int)PlayerView.Wait:
                ETCControl.ChangeETCBTNUI(1);
                // The waiting view moves the camera only outside the search phase. During search
                // the current camera stays where it is.
                if (gameState != GameState.GameSearch)
                {
                    mainCamera.transform.localPosition = cameraLocationLook;
                    mainCamera.transform.localEulerAngles = new Vector3(45, 0, 0);
                }
                canControlPlayer = false;
                break;
            case (int)PlayerView.Horizontal:
                ETCControl.ChangeETCBTNUI(2);
                // Horizontal and VerticalDown move player onto the model, copy its rotation and
                // parent the model under player, so player's later movement carries the model.
                // Without a model, only the UI and the control flag change.
                if (realityPlayerObj)
                {
                    player.transform.rotation = realityPlayerObj.transform.rotation;
                    player.transform.position = realityPlayerObj.transform.position;
                    playerPos = player.transform.position;
                    realityPlayerObj.transform.parent = player.transform;
                    // Both branches below reset the angles to zero after this 20-degree tilt, so
                    // the Horizontal view ends level in either operate mode.
                    mainCamera.transform.localEulerAngles = new Vector3(20, 0, 0);
                    if (operateMode == OperateMode.FirstPerson_Search)
                    {
                        mainCamera.transform.localPosition = cameraLocationFirst;
                        mainCamera.transform.localEulerAngles = Vector3.zero;
                    }
                    else
                    {
                        mainCamera.transform.localPosition = cameraLocationThird;
                        mainCamera.transform.localEulerAngles = Vector3.zero;
                    }
                }
                canControlPlayer = true;
                break;
            case (int)PlayerView.VerticalDown:
                ETCControl.ChangeETCBTNUI(3);
                if (realityPlayerObj)
                {
                    player.transform.position = realityPlayerObj.transform.position;
                    player.transform.rotation = realityPlayerObj.transform.rotation;
                    playerPos = player.transform.position;
                    realityPlayerObj.transform.parent = player.transform;
                    mainCamera.transform.localPosition = cameraLocationThird;
                    mainCamera.transform.localEulerAngles = new Vector3(30, 0, 0);
                }
                canControlPlayer = true;
                break;
            case (int)PlayerView.VerticalUP:
                ETCControl.ChangeETCBTNUI(4);
                if (realityPlayerObj)
                {
                    // VerticalUP detaches the model, leaving it in place, and moves player to y =
                    // 0 straight under the camera: a camera at (5, 3, 2) puts player at (5, 0, 2).
                    // The camera's saved world position is then written back, so it ends where it
                    // was. Control is turned off.
                    realityPlayerObj.transform.parent = null;
                    Vector3 cameraPos = mainCamera.transform.position;
                    player.transform.position = cameraPos - new Vector3(0, cameraPos.y, 0);
                    mainCamera.transform.position = cameraPos;
                    playerPos = player.transform.position;
                }
                canControlPlayer = false;
                break;
        }
    }

    /// <summary>
    ///  冰冻模式视角切换
    /// </summary>
    public void SwitchIceView(bool isfreeze)
    {
        // Acts only in Freezing mode. Freezing marks the player dead, which stops Update's
        // movement, and detaches the model as VerticalUP does but does not touch playerPos.
        // Thawing clears the flag, reattaches the model with the VerticalDown camera, calls
        // ShowFrozenState(0) and turns control back on.
        if (gameMode == GameMode.Freezing)
        {
            if (isfreeze)
            {
                playerIsDeath = true;
                ETCControl.ChangeETCBTNUI(1);
                realityPlayerObj.transform.parent = null;
                Vector3 cameraPos = mainCamera.transform.position;
                player.transform.position = cameraPos - new Vector3(0, cameraPos.y, 0);
                mainCamera.transform.position = cameraPos;
                canControlPlayer = false;
            }
            else
            {
                playerIsDeath = false;
                ETCControl.ChangeETCBTNUI(3);
                if (realityPlayerObj)
                {
                    player.transform.position = realityPlayerObj.transform.position;
                    player.transform.rotation = realityPlayerObj.transform.rotation;
                    realityPlayerObj.transform.parent = player.transform;
                    mainCamera.transform.localPosition = cameraLocationThird;
                    mainCamera.transform.localEulerAngles = new Vector3(30, 0, 0);
                }
                UIMgr.GetInstance().uiGame.ShowFrozenState(0);
                canControlPlayer = true;
            }
        }
    }

    /// <summary>
    ///  切换动画状态并同步给服务器
    /// </summary>
    public void ChangeAniState(int state)
    {
        // The Animator is fetched from player's children when none is cached. A crouch toggle is
        // always sent, because the same state repeats on every press. Any other state is sent and
        // applied only when it differs from the Animator's MoveState integer, which keeps Update's
        // per-frame calls from resending it.
        if (!playerAni)
        {
            playerAni = player.GetComponentInChildren<Animator>();
        }
        if (state == (int)DorsaVik.MemberState.MemberState_SwitchCrouch)
        {
            User.Local.UserAction(User.Local.PrimaryKey, state);
        }
        else if (state != playerAni.GetInteger("MoveState"))
        {
            User.Local.UserAction(User.Local.PrimaryKey, state);
            aniCurrentState = state;
            playerAni.SetInteger("MoveState", state);
        }
    }

    public void GameWaitSatrt()
    {
    }

    /// <summary>
    /// Phases in the order MSG_GameSever moves a round through them: visitor on watch-room,
    /// waiting, hiding on role allotment, and search on game start.
    /// </summary>
    public enum GameState
    {
        GameVisitor,
        GameWaiting,
        GameHiding,
        GameSearch,
        GameOver
    }
    //界面手动模式开关		
    public enum OperateMode
    {
        FirstPerson_Search,
        ThirdPerson_Search
    }
    #endregion

    #region ----------------   游戏场景管理   ----------------
    /// <summary>
    /// Last non-crouch state that ChangeAniState sent and applied.
    /// </summary>
    int aniCurrentState = 0;
    public int currMapID;
    /// <summary>
    /// currentLevel and currentHides are the map and hide objects that InitMap turned on and off.
    /// RevertMapState undoes both before the next map or on reset.
    /// </summary>
    GameObject currentLevel;
    List<GameObject> currentHides = new List<GameObject>();
    /// <summary>
    /// Player start positions, keyed by the map name in the map config. InitMap indexes this
    /// directly, so a map whose name is not listed throws KeyNotFoundException after the previous
    /// map has already been reverted.
    /// </summary>
    Dictionary<string, Vector3> initView = new Dictionary<string, Vector3>(){
        {"Lv11_HealthClub_1",new Vector3(296,0,2.4f)},
        {"Lv12_studio",new Vector3(400,0,3.2f)},
        {"Lv15_Children",new Vector3(690,0,-3.2f)},
        {"Lv10_Villa",new Vector3(809.5f,0,-3.2f)},
        {"Lv13_ship02",new Vector3(881,0,-4.4f)},
        {"Lv16_wildwest",new Vector3(1003,0,0)},
        {"Lv17_elf",new Vector3(1100,0,-14)},
        {"Lv14_siheyuan_new",new Vector3(1198,0,-3.2f)},
        {"Lv18_circus",new Vector3(1298.45f,4.975f,-5.75f)},
        {"Lv19_HealthClub_new",new Vector3(1500,2.75f,0)},
    };
    /// <summary>
    ///  初始化游戏场景地图、特效、角色属性数值、角色皮肤 
    /// </summary>
    public void InitMap(int mapID,List<int> hides) {//载入场景
        //清空上局小偷拿的道具
        GL.BoomAmount=0;
        Debug.Log(KBEngine.Dbg.getHead() + " mapID=" + mapID + " ****************初始化地图***************随机 隐藏 hides.Count===" + hides.Count +" ; 显示 地图名称 ： "+ GameSettings.DMMMapCfg.GetData(mapID).name, gameObject);
        currMapID = mapID;
        // Without MapLevels, only the game panel and the analytics event run; the map and player
        // position stay as they were.
        if (MapLevels) {
            RevertMapState();
            
            player.transform.position = initView[GameSettings.DMMMapCfg.GetData(mapID).name];
            playerPos = player.transform.position;

            // The level is found as a direct child of MapLevels named after the config entry.
            // FindChild returns null for a missing name, so reading .gameObject would throw.
            currentLevel = MapLevels.transform.FindChild(GameSettings.DMMMapCfg.GetData(mapID).name).gameObject;
            currentLevel.SetActive(true);
            //设置遮挡物
            if (hides != null && hides.Count > 0) {
                for (int i = 0; i < hides.Count; i++) {
                    try {
                        // Each hide id is the name of a scene object. GameObject.Find returns only
                        // active objects, so an id that is already hidden, or listed twice, is
                        // skipped. Found objects are disabled and remembered for RevertMapState.
                        // Errors are logged per id, so one bad entry does not stop the rest.
                        GameObject hide = GameObject.Find(hides[i].ToString());
                        if (hide) {
                            currentHides.Add(hide);
                            hide.SetActive(false);
                        }
                    }
                    catch (Exception ex) {
                        Debug.LogError("************ hide ************** " + hides[i].ToString() + "\n" + ex);
                    }
                }
            }
        }

        UIMgr.GetInstance().uiMain.OpenGamePanel();

        Dictionary<string, object> tamMap = new Dictionary<string, object>();
        // The analytics event named after the map is sent only when GL.isUseTD is set.
        if (GL.isUseTD)
        {
            tamMap.Add("场景----" + GL.GetMapName(mapID), 1);
            TalkingDataGA.OnEvent("场景----" + GL.GetMapName(mapID), tamMap);
        }
    }
    void RevertMapState()
    {
        // Re-enables every hide object InitMap turned off, then hides the current level and
        // forgets it. A second call finds both empty and does nothing.
        if (currentHides != null)
        {
            if (currentHides.Count > 0)
            {
                for (int i = 0; i < currentHides.Count; i++)
                {
                    currentHides[i].SetActive(true);
                }
            }
            currentHides.Clear();
        }

        if (currentLevel)
        {
            currentLevel.SetActive(false);
        }
        currentLevel = null;
    }

    /// <summary>
    /// 获取遮挡物，摇晃特效用
    /// </summary>
    /// <param name="pointName"></param>
    /// <returns></returns>
    public Transform GetRandomHidePoint(string pointName)
    {
        // Returns the first object hidden this round whose name equals pointName, or null. Only
        // objects disabled by InitMap are searched, in their list order; no random choice is made.
        if (currentHides != null)
        {
            for (int i = 0; i < currentHides.Count; i++)
            {
                if (currentHides[i].name.Equals(pointName))
                {
                    return currentHides[i].transform;
                }
            }
        }
        return null;
    }

    /// <summary>
    ///  重置玩家信息，默认出厂设置 
    /// </summary>
    public void ResetAllGameState() 
    {
        // Clears the movement and life flags, destroys all members and pickups, and restores the
        // map. playerPos, searchIndex and the static gameState are left as they are.
        isLock = false;
        isJumping = false;
        isMoving = false;
        playerIsDeath = false;
        canControlPlayer = false;
        ClearMemberLists(0);
        RevertMapState();//地图切换
    }
    #region ----------------   生成游戏成员   ----------------
    /// <summary>
    ///  实例化玩家对象
    /// </summary>
    public void GenerateSearchTeamMate(List<PBHideUser> userLists) {
        // The local player's record is read from UsersDict first, because the local-model setup
        // below depends on playerRoleType. A user missing from UsersDict gets role 0 and a null
        // playerData.
        Debug.Log(CommonMethod.getHead() + User.Local.PrimaryKey+":"+User.Local.NickName+" >>>>>>>>>>>>>>>>  生成玩家对象："+ userLists.Count);
        //获取自己账号信息
        if (User.Local.UsersDict.ContainsKey(User.Local.PrimaryKey))
        {
            playerRoleType = User.Local.UsersDict[User.Local.PrimaryKey].role.roleType;
            playerData = User.Local.UsersDict[User.Local.PrimaryKey];
            playerIsDeath = playerData.isDeath;
        }
        else 
        {
            playerRoleType = 0;
            playerData = null;
        }
            
        for (int i = 0; i < userLists.Count; i++)
        {
            GameObject pTeamMate = InstantiateRole(userLists[i]);
            if (pTeamMate)
            {
                // For the local user, the new wrapper becomes realityPlayerObj, and any earlier
                // one is destroyed. A hider's originalMat gets the outline shader, and the
                // character controller is handed to the wrapper's first child, which is the
                // instantiated prefab.
                if (userLists[i].id.Equals(User.Local.PrimaryKey))
                {
                    if (realityPlayerObj)
                    {
                        Destroy(realityPlayerObj);
                    }
                    realityPlayerObj = pTeamMate;
                    if (playerRoleType == 1)
                    {
                        pTeamMate.GetComponent<CharacterBase>().originalMat.shader = OutLineShader;
                    }
                    CommonMethod.SetCharacterCtrl(pTeamMate.transform.GetChild(0).gameObject, characrCtrl);
                }
            }
        }
    }
    public void ClearMemberLists(int type = 0) 
    {
        // Destroys every member wrapper and pickup object, then empties all four collections.
        // HideTeamMates and SearchTeamMates hold the same wrappers as AllTeamMates, so they need
        // no separate destroy.
        Debug.Log(" 清除所有列表 .ClearMemberLists()" + AllTeamMates.Count);
        foreach (KeyValuePair<string, CharacterBase> pair in AllTeamMates)
        {
            if (pair.Value != null)
            {
                Destroy(pair.Value.gameObject);
            }
        }
        foreach (KeyValuePair<string, GameObject> pair in BuffsObject)
        {
            if (pair.Value != null)
            {
                Destroy(pair.Value);
            }
        }
        AllTeamMates.Clear();
        SearchTeamMates.Clear();
        HideTeamMates.Clear();
        BuffsObject.Clear();
    }
    /// <summary>
    ///  根据角色ID，清除游戏成员
    /// </summary>
    /// <param name="id"></param>
    /// <param name="member"></param>
    public void RemoveMemberByID(string id, GameObject member) {
        // For the local player, the death handling runs and the wrapper leaves its own team's
        // list, but its AllTeamMates entry stays. For others, the id must be in AllTeamMates; then
        // the entry and the list membership are removed. No object is destroyed here.
        if (id.Equals(User.Local.PrimaryKey))
        {
            Instance.PlayerDeath();
            if (playerRoleType == 1)
            {
                if (HideTeamMates.Contains(member))
                {
                    HideTeamMates.Remove(member);
                }
            }
            else if (playerRoleType == 2)
            {
                if (SearchTeamMates.Contains(member))
                {
                    SearchTeamMates.Remove(member);
                }
            }
        }
        else 
        {
            if (AllTeamMates.ContainsKey(id))
            {
                AllTeamMates.Remove(id);
                if (HideTeamMates.Contains(member))
                {
                    HideTeamMates.Remove(member);
                }
                else if (SearchTeamMates.Contains(member)) {
                    SearchTeamMates.Remove(member);
                }
            }
        }
    }
    /// <summary>
    ///  玩家角色道具变身（改变一个队友实例形态）
    /// </summary>
    /// <param name="id"></param>
    public void ChangeHideShape(int id) {
    }

    /// <summary>
    ///  生成玩家对象
    /// </summary>
    public GameObject InstantiateRole(PBHideUser data) {
        try {
            // A member flagged invisible is built only on its own client. For everyone else the
            // call returns null, and GenerateSearchTeamMate skips it.
            if (data.invisible && !data.id.Equals(User.Local.PrimaryKey))
            {
                return null;
            }
            // Dead members are skipped, except hiders in Freezing mode, who are still built.
            if (data.isDeath == false || (data.isDeath == true && GameCtrlManager.gameMode == GameMode.Freezing && data.role.roleType ==1))
            {
                GameObject prefab = null;
                string name = string.Empty;
                if (data.role.roleType == 1)
                {
                    // A hider's model is the AllItemsObj entry whose name matches the
                    // objects-config prefabName for its disguise id. A number missing from
                    // playerItems throws and ends in the catch below.
                    int model = GameSettings.DMMObjectsCfg.GetData(data.role.cosPlayId).prefabName;
                    prefab = playerItems[model];
                    name = "小偷 — " + data.id + " — " + data.userInfo.nickName;
                }
                else if (data.role.roleType == 2)
                {
                    // A seeker's skin falls back to id 1001001 both when its skin id has no config
                    // row and when its prefab is not a child of PlayerSkins.
                    SkinCfgRowData row = GameSettings.DMMSkinCfg.GetData(data.role.cosPlayId);
                    if (row == null) 
                    {
                        Debug.Log("未找到对应角色ID = " + data.role.cosPlayId + " ；使用默认角色ID = 1001001 ");
                        row = GameSettings.DMMSkinCfg.GetData(1001001);
                    }
                    
                    string prefabName = row.prefabName;
                    
                    if (PlayerSkins.transform.FindChild(prefabName) != null)
                    {
                        prefab = PlayerSkins.transform.FindChild(prefabName).gameObject;
                        
                    }
                    else
                    {
                        Debug.Log("未找到ID对应角色模型 = " + prefabName + " ；使用默认角色模型 = 1001001 ");
                        prefabName = GameSettings.DMMSkinCfg.GetData(1001001).prefabName;
                        prefab = PlayerSkins.transform.FindChild(prefabName).gameObject;
                    }
                    name = "警察 — " + data.id + " — " + data.userInfo.nickName;
                }
                if (prefab != null)
                {
                    Vector3[] pTransform = CommonMethod.ConvertPontToPos(data.role.position);

                    //将玩家带有碰撞体的对象生成到父物体下，防止预制体自身带有角色行为脚本与本方法中角色行为脚本冲突
                    GameObject bp = new GameObject(name);
                    // The wrapper bp is placed at the server position, and the prefab copy is
                    // parented under it, keeping its world pose. A CharacterBase found in the copy
                    // is destroyed, and a new CharacterPlayer on bp is initialised with the data
                    // and the copy.
                    bp.transform.position = pTransform[0];
                    bp.transform.rotation = Quaternion.Euler(pTransform[1]);
                    GameObject OBJ = (GameObject)Instantiate(prefab, pTransform[0], Quaternion.Euler(pTransform[1]));
                    OBJ.transform.SetParent(bp.transform, true);
                    if (bp.GetComponentInChildren<CharacterBase>() != null) {
                        Destroy(bp.GetComponentInChildren<CharacterBase>());
                    }
                    CharacterPlayer cp = bp.AddComponent<CharacterPlayer>();
                    cp.Init(data, OBJ);
                    // AllTeamMates.Add throws for an id that is already present; the catch then
                    // logs the member and null is returned. Otherwise bp joins HideTeamMates or
                    // SearchTeamMates by role type and is returned.
                    AllTeamMates.Add(data.id, cp);
                    if (data.role.roleType == 1)
                    {
                        HideTeamMates.Add(bp);
                    }
                    else if (data.role.roleType == 2)
                    {
                        SearchTeamMates.Add(bp);
                    }
                    return bp;
                }
            }


        }
        catch (Exception ex)
        {
            // Any exception, such as a missing config row or prefab, is logged with the member's
            // id, nickname, role and skin id and ends in a null return.
            Debug.LogError(data.id + " ; " + data.userInfo.nickName + " ; " + data.role.roleType + " ; " + data.role.cosPlayId + "  ; " + ex);
        }
        return null;

    }
    #endregion ----------------   生成游戏成员   ----------------

    #region ----------------   成员状态通知   ----------------
    /// <summary>
    /// ms is read only for the position and hit messages. The other cases act on User.Local and GL
    /// data and on this component's fields.
    /// </summary>
    void MSG_GameSever(int msgID, MemoryStream_LittleEndian ms) {
        switch (msgID)
        {
            // In the watch-room case, members are rebuilt from User.Local.Users in the visitor
            // phase with the waiting view, and the search button is the only one of these four
            // left on.
            case (int)ProtocolEnum.S2C_WATCH_ROOM://等待阶段，更新大厅人物位置①
                isLock = false;
                UIMgr.GetInstance().uiGame.ShowFrozenState(0);
                ClearMemberLists(msgID);
                gameState = GameState.GameVisitor;
                GenerateSearchTeamMate(User.Local.Users);
                ChangePlayerView((int)PlayerView.Wait);
                ETCControl.Button_Search.SetActive(true);
                ETCControl.Button_Bomb.SetActive(false);
                ETCControl.Button_Trap.SetActive(false);
                ETCControl.Button_BombTips.SetActive(false);
                break;
            case (int)ProtocolEnum.S2C_ROOM_WAIT_USER:
                // Waiting for players resets the round flags and clears the members without
                // rebuilding them, so the scene holds no members until roles are allotted.
                isLock = false;
                isJumping = false;
                isMoving = false;
                playerIsDeath = false;
                UIMgr.GetInstance().uiGame.ShowFrozenState(0);
                ClearMemberLists(msgID);
                gameState = GameState.GameWaiting;
                ChangePlayerView((int)PlayerView.Wait);
                ETCControl.Button_Search.SetActive(false);
                ETCControl.Button_Bomb.SetActive(false);
                ETCControl.Button_Trap.SetActive(false);
                ETCControl.Button_BombTips.SetActive(false);
                break;
            case (int)ProtocolEnum.S2C_ROLE_ALLOT:

                Debug.Log(" ************** 观察、隐藏 等待    **************" + msgID+" : " + playerRoleType);
                // Role allotment starts the hiding phase with full energy, no bomb and no speed
                // bonus, then builds the members. A hider gets VerticalUP when isLock is still set
                // and VerticalDown otherwise, and thirdPerson follows the hider's model; other
                // roles get the waiting view.
                playerIsDeath = false;
                ETCUIControl.EnergyValue = 100;
                GL.BoomAmount = 0;
                GL.boomTime = 0;
                currentAddSpeed = 0f;
                gameState = GameState.GameHiding;
                ETCControl.Button_ThirdPerson.SetActive(false);
                ETCControl.Button_FirstPerson.SetActive(false);
                ETCControl.Button_Search.SetActive(false);

                GenerateSearchTeamMate(User.Local.Users);
                ETCControl.Button_Search.SetActive(false);
                if (playerRoleType == 1)
                {
                    if (isLock)
                    {
                        ChangePlayerView((int)PlayerView.VerticalUP);
                        if (realityPlayerObj)
                        {
                            // A locked hider's player is turned to face its model, which
                            // VerticalUP has just left in place.
                            player.transform.forward = (realityPlayerObj.transform.position - player.transform.position);
                        }
                    }
                    else
                    {
                        ChangePlayerView((int)PlayerView.VerticalDown);
                    }
                    if (realityPlayerObj)
                    {
                        thirdPerson.modelPlayer = realityPlayerObj.transform;
                    }
                }
                else
                {
                    ChangePlayerView((int)PlayerView.Wait);
                }
                // GameStartHideEvent fires after the view is set. playerPos is saved last, so
                // Update's stick-release snap uses the new spot.
                GameStartHideEvent.Invoke(null);
                playerPos = player.transform.position;
                break;
            case (int)ProtocolEnum.S2C_GAME_START:
                // The phase changes before GameStartSearchEvent, so listeners see GameSearch, and
                // energy refills. Seekers get the Horizontal view, with the aperture in third
                // person. A hider gets a view here only when isReconnect is set.
                gameState = GameState.GameSearch;
                GameStartSearchEvent.Invoke(null);
                ETCUIControl.EnergyValue = 100;
                if (playerIsDeath)
                {
                    ETCControl.Button_Search.SetActive(true);
                }
                else
                {
                    ETCControl.Button_Search.SetActive(false);
                }
                if (playerRoleType == 2)
                {
                    if (operateMode == OperateMode.ThirdPerson_Search)
                    {
                        thirdPerson.aperture.SetActive(true);
                    }
                    ChangePlayerView((int)PlayerView.Horizontal);
                }
                else if (isReconnect && playerRoleType == 1)
                {
                    if (!playerIsDeath)
                    {
                        if (isLock)
                        {
                            ChangePlayerView((int)PlayerView.VerticalUP);
                        }
                        else
                        {
                            ChangePlayerView((int)PlayerView.VerticalDown);
                        }
                    }
                    else
                    {
                        ChangePlayerView((int)PlayerView.DeathView);
                    }

                }
                // The Animator is fetched again from player's children, replacing any cached one.
                playerAni = player.GetComponentInChildren<Animator>();
                //小偷躲藏阶段玩家移动位置无效，开始寻找阶段回归原位
                for (int i = 0; i < HideTeamMates.Count; i ++) {
                    // Each hider whose aiType equals AiPlayer has its wrapper moved back to the
                    // position and rotation stored in its AI data. The wrapper must carry a
                    // CharacterBase.
                    if (HideTeamMates[i] != null && HideTeamMates[i].GetComponent<CharacterBase>().AIData.ai.aiType == (int)ReVarEnum.DMMRoleType.AiPlayer) 
                    {
                        Vector3[] pTransform = CommonMethod.ConvertPontToPos(HideTeamMates[i].GetComponent<CharacterBase>().AIData.ai.position);
                        HideTeamMates[i].transform.position = pTransform[0];
                        HideTeamMates[i].transform.rotation = Quaternion.Euler(pTransform[1]);
                    }
                }
                if (playerRoleType != 0) {
                    ETCControl.Button_Search.SetActive(false);
                }
                // thirdPerson follows the local model, so realityPlayerObj must exist at this
                // point.
                thirdPerson.modelPlayer = realityPlayerObj.transform;
                break;
            case (int)ProtocolEnum.S2C_PLAYER_ROOM_STATUS://自己信息变化推送
                ChangePlayerView((int)PlayerView.Wait);
                break;
            case (int)ProtocolEnum.S2C_Position://隐藏角色position变化同步
                // The position body is deserialised and forwarded to EventMg.AIMoveChangeMSG when
                // a handler is attached; otherwise it is dropped.
                C2SPotionChange potionChange = new C2SPotionChange();
                potionChange = PBMessagenHandle.Deserialize<C2SPotionChange>(ms);
                if (potionChange!=null && EventMg.AIMoveChangeMSG != null)
                {
                    EventMg.AIMoveChangeMSG(msgID, potionChange);
                }
                break;
            case (int)ProtocolEnum.S2C_HIT_ACTION://角色击打
                C2SHitAction hitAction = new C2SHitAction();
                hitAction = PBMessagenHandle.Deserialize<C2SHitAction>(ms);
                // When the attacker is someone else, the hit is replayed with p1 to p3 on every
                // member in either team list whose AIData.id matches. When the attacker is the
                // local player, it plays on realityPlayerObj, which must carry the CharacterPlayer
                // that InstantiateRole added.
                if (hitAction.attackerId != User.Local.PrimaryKey)
                {
                    for (int i = 0; i < HideTeamMates.Count; i++)
                    {
                        if (HideTeamMates[i])
                        {
                            CharacterPlayer player = HideTeamMates[i].GetComponent<CharacterPlayer>();
                            if (player  != null &&(player.AIData.id) == hitAction.attackerId)
                            {
                                player.PlayAnimator((int)DorsaVik.MemberState.MemberState_Attack1, hitAction.p1, hitAction.p2, hitAction.p3);
                            }
                        }
                    }
                    for (int i = 0; i < SearchTeamMates.Count; i++)
                    {
                        if (SearchTeamMates[i])
                        {
                            CharacterPlayer player = SearchTeamMates[i].GetComponent<CharacterPlayer>();
                            if (player != null && (player.AIData.id) == hitAction.attackerId)
                            {
                                player.PlayAnimator((int)DorsaVik.MemberState.MemberState_Attack1, hitAction.p1, hitAction.p2, hitAction.p3);
                            }
                        }
                    }
                }
                else
                {
                    if (realityPlayerObj)
                    {
                        realityPlayerObj.GetComponent<CharacterPlayer>().PlayAnimator((int)DorsaVik.MemberState.MemberState_Attack1, hitAction.p1, hitAction.p2, hitAction.p3);
                    }
                }
                
                break;
        }
    }
    #endregion

    #region ----------------   玩家道具   ----------------
    List<GameObject> points = new List<GameObject>();

    /// <summary>
    ///  道具消息处理
    /// </summary>
    public void ListenerPickAction(ProtocolEnum buffMessage, int count = 1)
    {
        switch (buffMessage)
        {
            case ProtocolEnum.S2C_BUFF_POSITION:
                {
                    // For the full drop list, every pickup object is destroyed and rebuilt from
                    // User.Local.DropBuffes. Each is named after its prefab plus its list index
                    // (prefab P at index 2 becomes P_2) and keyed by drop id; a repeated drop id
                    // makes Add throw.
                    if (BuffsObject.Count > 0)
                    {
                        foreach (KeyValuePair<string, GameObject> pair in BuffsObject)
                        {
                            Destroy(pair.Value);
                        }
                    }
                    BuffsObject.Clear();
                    for (int i = 0; i < User.Local.DropBuffes.Count; i++)
                    {
                        BuffCfgRowData row = GameSettings.DMMBuffCfg.GetData(User.Local.DropBuffes[i].buffId);
                        GameObject buff = Instantiate(BuffPrefabs.FindChild(row.prefabname).gameObject);
                        buff.name = row.prefabname + "_" + i;
                        buff.transform.position = CommonMethod.ConvertPontToPos(User.Local.DropBuffes[i].position)[0];
                        buff.GetComponent<BuffItem>().InitData(User.Local.DropBuffes[i]);
                        if (row.id == 140012 && playerRoleType == 2)
                        {
                            buff.GetComponentInChildren<Renderer>().enabled = false;
                        }
                        BuffsObject.Add(User.Local.DropBuffes[i].id, buff);
                    }
                }
                break;
            case ProtocolEnum.S2C_REFRESH_BUFF:
                if (GL.buffPos != null)
                {
                    // A single new pickup from GL.buffPos, with its colour reset to white. It
                    // keeps the instantiated prefab's default name and is added under its drop id.
                    BuffCfgRowData row = GameSettings.DMMBuffCfg.GetData(GL.buffPos.buffId);
                    GameObject buff = Instantiate(BuffPrefabs.FindChild(row.prefabname).gameObject);
                    buff.transform.position = CommonMethod.ConvertPontToPos(GL.buffPos.position)[0];
                    buff.GetComponentInChildren<Renderer>().material.SetColor("_Color", Color.white);
                    // As in the full list, only traps are hidden from seekers.
                    if (row.id == 140012 && playerRoleType == 2)
                    {
                        buff.GetComponentInChildren<Renderer>().enabled = false;
                    }
                    buff.GetComponent<BuffItem>().InitData(GL.buffPos);
                    BuffsObject.Add(GL.buffPos.id, buff);
                }
                break;
            case ProtocolEnum.S2C_HINT:
                // count is used as an objects-config id: the hint text gets that object's name,
                // propID gets its prefab number, and GL.message is set to 3020.
                GL.message = 3020;
                buffHintTxt = "有玩家变成了  " + GameSettings.DMMObjectsCfg.GetData(count).name;
                propID = GameSettings.DMMObjectsCfg.GetData(count).prefabName;
                break;
            case ProtocolEnum.S2C_USER_PROP_CHANGE:
                // Applies only when GL.userIDProp is the local player, and both keys must exist in
                // GL.userPropChange. A bomb count above 0 clears BoomAmount and boomTime; a count
                // of 0 sets BoomAmount to 1 and boomTime from entry 27, as ClickThrowBomb does
                // after a throw. The trap button shows for a positive trap count and hides at 0.
                if (playerData.id.Equals(GL.userIDProp))
                {
                    if (GL.userPropChange["bombNum"] > 0)
                    {
                        GL.BoomAmount = 0;
                        GL.boomTime = 0;
                    }
                    if (GL.userPropChange["trapNum"] > 0)
                    {
                        ETCControl.ShowTrapBtn();
                    }
                    if (GL.userPropChange["bombNum"] == 0)
                    {
                        GL.BoomAmount = 1;
                        GL.boomTime = GameSettings.DMMPropertyCfg.GetData(27).value;
                    }
                    if (GL.userPropChange["trapNum"] == 0)
                    {
                        ETCControl.Button_Trap.SetActive(false);
                    }
                }
                break;
            case ProtocolEnum.S2C_PICK_ACTION:
                if (GL.buffInfo != null)
                {
                    // The case is chosen by the config buff id of the User.Local.Buffers entry
                    // that GL.buffInfo.buffId indexes, not by GL.buffInfo.buffId itself.
                    switch (User.Local.Buffers[GL.buffInfo.buffId].buffId)
                    {
                        case 140003://扫描
                            // The scan effect follows the picker's object for 5 s, and Update
                            // tints hiders near that object until EndScanBuffEffect runs. Invoke
                            // calls that method by its string name, so it must keep the name.
                            UIMgr.GetInstance().uiEffect.CloneSaoMiao(AllTeamMates[GL.buffInfo.userId].transform, 5f);
                            isScan = true;
                            scanUserID = GL.buffInfo.userId;
                            if (AudioManger.Instance != null)
                            {
                                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.eatBuff);
                            }
                            Invoke("EndScanBuffEffect", 5f);
                            break;
                        case 140011://护盾
                            // The shield is shown only to hiders and role 0. An existing
                            // buff_hudun(Clone) child blocks a second copy, both on the local
                            // model and under another member's NamePanel(Clone), where it sits 3
                            // units lower.
                            if (playerRoleType == 1 || playerRoleType == 0)
                            {
                                if (User.Local.PrimaryKey.Equals(GL.buffInfo.userId) && !realityPlayerObj.transform.Find("buff_hudun(Clone)"))
                                {
                                    UIMgr.GetInstance().uiEffect.CloneHuDun(realityPlayerObj.transform, Vector3.zero);
                                }
                                if (!User.Local.PrimaryKey.Equals(GL.buffInfo.userId) && !AllTeamMates[GL.buffInfo.userId].transform.Find("NamePanel(Clone)/buff_hudun(Clone)"))
                                {
                                    UIMgr.GetInstance().uiEffect.CloneHuDun(AllTeamMates[GL.buffInfo.userId].transform.Find("NamePanel(Clone)"), new Vector3(0, -3, 0));
                                }
                                if (AudioManger.Instance != null)
                                {
                                    AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.eatBuff);
                                }
                            }
                            break;
                        case 140005://眩晕
                            // A stun on the local player disables the character controller,
                            // joystick and touch pad, shows the mask and blocks hits, with a 5 s
                            // effect. On another member, only a 3 s effect appears under their
                            // name panel. EndVertigoBuffEffect runs after 5 s in both cases and
                            // re-enables the local controls either way.
                            if (User.Local.PrimaryKey.Equals(GL.buffInfo.userId))
                            {
                                characrCtrl.enabled = false;
                                ETCControl.JoystickMove.activated = false;
                                UIMgr.GetInstance().uiEffect.CloneXuanYun(player.transform, new Vector3(0, characrCtrl.height + 0.2f, 0), 5f);
                                ETCControl.touchPad.activated = false;
                                ETCControl.SetMaskUGUI(true);
                                forbidHit = true;
                            }
                            else
                            {
                                UIMgr.GetInstance().uiEffect.CloneXuanYun(AllTeamMates[GL.buffInfo.userId].transform.Find("NamePanel(Clone)"), Vector3.zero, 3f);
                            }
                            Invoke("EndVertigoBuffEffect", 5f);
                            break;
                        case 140012://陷阱
                            // A trap on the local player works like the stun, but everything,
                            // including the end call, uses 3 s.
                            if (User.Local.PrimaryKey.Equals(GL.buffInfo.userId))
                            {
                                characrCtrl.enabled = false;
                                ETCControl.JoystickMove.activated = false;
                                UIMgr.GetInstance().uiEffect.CloneXuanYun(player.transform, new Vector3(0, characrCtrl.height + 0.2f, 0), 3f);
                                ETCControl.touchPad.activated = false;
                                forbidHit = true;
                                ETCControl.SetMaskUGUI(true);
                                Invoke("EndVertigoBuffEffect", 3f);
                            }
                            else
                            {
                                // An AI seeker (aiType 2) caught in a trap has its navigation
                                // paused for 3 s. Each trapped seeker is restarted after its own
                                // 3 s.
                                if (AllTeamMates[GL.buffInfo.userId].GetComponent<CharacterPlayer>().AIData.ai.aiType == 2 && AllTeamMates[GL.buffInfo.userId].GetComponent<NavMeshAgent>() != null)
                                {
                                    AllTeamMates[GL.buffInfo.userId].GetComponent<NavMeshAgent>().enabled = false;
                                }
                                vertigoSeek = AllTeamMates[GL.buffInfo.userId].gameObject;
                                UIMgr.GetInstance().uiEffect.CloneXuanYun(AllTeamMates[GL.buffInfo.userId].transform.Find("NamePanel(Clone)"), Vector3.zero, 3f);
                                StartCoroutine(EndTrapAfter(AllTeamMates[GL.buffInfo.userId].gameObject, 3f));
                            }
                            break;
                        case 140007://减速
                            // A slow lowers both joystick axis speeds by 1 for a hider, or by 2
                            // for a seeker, whose Animator also runs at half speed.
                            // EndReduceSpeedBuffEffect adds the same amounts back after 5 s,
                            // choosing them by the role at that moment, so the role must not
                            // change in between.
                            if (User.Local.PrimaryKey.Equals(GL.buffInfo.userId))
                            {
                                if (playerRoleType == 1)
                                {
                                    ETCControl.JoystickMove.axisX.speed--;
                                    ETCControl.JoystickMove.axisY.speed--;
                                }
                                else if (playerRoleType == 2)
                                {
                                    ETCControl.JoystickMove.axisX.speed -= 2f;
                                    ETCControl.JoystickMove.axisY.speed -= 2f;
                                    player.GetComponentInChildren<Animator>().speed = 0.5f;
                                }
                                Invoke("EndReduceSpeedBuffEffect", 5f);
                            }
                            break;
                        case 140004://加速
                            if (User.Local.PrimaryKey.Equals(GL.buffInfo.userId))
                            {
                                // The speed pickup adds the config add value to both axes and
                                // records it in currentAddSpeed. EndSpeedBuffEffect subtracts it
                                // after the row's time in seconds: with add = 2, an axis speed of
                                // 6 becomes 8 and later returns to 6.
                                BuffCfgRowData speedRow = GameSettings.DMMBuffCfg.GetData(140004);
                                ETCControl.JoystickMove.axisX.speed += speedRow.add;
                                ETCControl.JoystickMove.axisY.speed += speedRow.add;
                                currentAddSpeed = speedRow.add;
                                Invoke("EndSpeedBuffEffect", (float)speedRow.time);
                                if (AudioManger.Instance != null)
                                {
                                    AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.eatSpeedBuff);
                                }
                            }
                            break;
                        case 140008://隐身
                            // Invisibility uses GL.userIDInvisible instead of the picker's id.
                            // Hiders and role 0 see that member with a transparent material, while
                            // seekers see its renderer disabled. The id is added to invisibleUser,
                            // and the end coroutine runs after 5 s.
                            if (!string.IsNullOrEmpty(GL.userIDInvisible))
                            {
                                if (playerRoleType == 1 || playerRoleType == 0)
                                {
                                    if (AllTeamMates.ContainsKey(GL.userIDInvisible))
                                    {
                                        AllTeamMates[GL.userIDInvisible].SetTransparentMat(true);
                                    }
                                    invisibleUser.Add(GL.userIDInvisible);
                                    if (AudioManger.Instance != null)
                                    {
                                        AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.eatBuff);
                                    }
                                }
                                if (playerRoleType == 2)
                                {
                                    AllTeamMates[GL.userIDInvisible].GetComponentInChildren<Renderer>().enabled = false;
                                    invisibleUser.Add(GL.userIDInvisible);
                                }
                            }
                            StartCoroutine(EndInvisibleBuffEffect(GL.userIDInvisible));
                            break;
                        // These pickups only play the pickup sound here.
                        case 140006:
                        case 140010:
                        case 140002:
                        case 140000:
                        case 140001:
                            if (AudioManger.Instance != null)
                            {
                                AudioManger.Instance.PlayGeneAudio(gameObject, AudioCfg.Audio.eatBuff);
                            }
                            break;
                    }
                }
                break;
        }
    }
    public void EndSpeedBuffEffect()
    {
        // Reads the config row again, so the amount subtracted matches the amount added only while
        // the row is unchanged.
        BuffCfgRowData row = GameSettings.DMMBuffCfg.GetData(140004);
        ETCControl.JoystickMove.axisX.speed -= row.add;
        ETCControl.JoystickMove.axisY.speed -= row.add;
        currentAddSpeed = 0f;
    }
    public void EndReduceSpeedBuffEffect()
    {
        // The amount restored is chosen by the current playerRoleType, mirroring the slow case in
        // ListenerPickAction.
        if (playerRoleType == 1)
        {
            ETCControl.JoystickMove.axisX.speed++;
            ETCControl.JoystickMove.axisY.speed++;
        }
        else if (playerRoleType == 2)
        {
            ETCControl.JoystickMove.axisX.speed += 2f;
            ETCControl.JoystickMove.axisY.speed += 2f;
            player.GetComponentInChildren<Animator>().speed = 1f;
        }
    }
    public void EndVertigoBuffEffect()
    {
        // Turns all local controls back on and hides the mask, regardless of whose stun or trap
        // scheduled the call.
        characrCtrl.enabled = true;
        ETCControl.JoystickMove.activated = true;
        ETCControl.touchPad.activated = true;
        forbidHit = false;
        ETCControl.SetMaskUGUI(false);
    }
    public void EndScanBuffEffect()
    {
        // Restores every tinted hider to the Toon/Basic shader in white, empties the list and
        // stops Update's scan tinting.
        if (hideObject.Count > 0)
        {
            for (int i = 0; i < hideObject.Count; i++)
            {
                if (hideObject[i] != null)
                {
                    hideObject[i].GetComponentInChildren<Renderer>().material.shader = Shader.Find("Toon/Basic");
                    hideObject[i].GetComponentInChildren<Renderer>().material.SetColor("_Color", Color.white);
                }
            }
            hideObject.Clear();
        }
        isScan = false;
    }
    /// <summary>
    /// Restarts navigation of the AI seeker held in vertigoSeek.
    /// </summary>
    public void EndTrapBuffEffect()
    {
        // The NavMeshAgent is re-enabled only for an aiType 2 seeker that has one. vertigoSeek
        // must already be set, which EndTrapAfter does just before calling.
        if (hideObject != null && vertigoSeek.GetComponent<CharacterPlayer>().AIData.ai.aiType == 2 && vertigoSeek.GetComponent<NavMeshAgent>() != null)
        {
            vertigoSeek.GetComponent<NavMeshAgent>().enabled = true;
        }
    }
    private IEnumerator EndTrapAfter(GameObject seek, float delay)
    {
        // vertigoSeek is set again after the wait because a later trap may have replaced it during
        // those seconds.
        yield return new WaitForSeconds(delay);
        vertigoSeek = seek;
        EndTrapBuffEffect();
    }
    IEnumerator EndInvisibleBuffEffect(string userID)
    {
        // After 5 s, if the id is the local player's, the local model's renderer is shown again
        // with the Toon/Basic shader in white; otherwise that member's renderer is restored the
        // same way. The transparent material is then turned off, and one occurrence of the id is
        // removed from invisibleUser.
        yield return new WaitForSeconds(5f);
        if (User.Local.PrimaryKey.Equals(userID))
        {
            if (realityPlayerObj.GetComponentInChildren<Renderer>())
            {
                realityPlayerObj.GetComponentInChildren<Renderer>().enabled = true;
                realityPlayerObj.GetComponentInChildren<Renderer>().material.shader = Shader.Find("Toon/Basic");
                realityPlayerObj.GetComponentInChildren<Renderer>().material.SetColor("_Color", Color.white);
            }
        }
        else if (AllTeamMates[userID].GetComponentInChildren<Renderer>())
        {
            AllTeamMates[userID].GetComponentInChildren<Renderer>().enabled = true;
            AllTeamMates[userID].GetComponentInChildren<Renderer>().material.shader = Shader.Find("Toon/Basic");
            AllTeamMates[userID].GetComponentInChildren<Renderer>().material.SetColor("_Color", Color.white);
        }
        if (AllTeamMates.ContainsKey(userID))
        {
            AllTeamMates[userID].SetTransparentMat(false);
        }
        invisibleUser.Remove(userID);
    }
    /// <summary>
    ///  根据ID生成特效
    /// </summary>
    public GameObject CreatEffectByID(int id)
    {
        // Returns null when the id has no track config. Otherwise it instantiates the
        // playerEffects prefab whose name equals the config prefabName, and returns null when no
        // name matches.
        GameObject effect = null;
        if (GameSettings.DMMTrackCfg.GetData(id) == null)
        {
            return effect;
        }
        for (int i = 0; i < playerEffects.Length; i++)
        {
            if (playerEffects[i] && playerEffects[i].name.Equals(GameSettings.DMMTrackCfg.GetData(id).prefabName))
            {
                effect = Instantiate(playerEffects[i]);
            }
        }
        return effect;
    }
    public void SetPlayerModelCombine(Vector3 offset)
    {
        // Moves player onto the model and parents the model under it, as the Horizontal view does,
        // without changing the camera or control.
        if (realityPlayerObj)
        {
            player.transform.position = realityPlayerObj.transform.position;
            playerPos = player.transform.position;
            realityPlayerObj.transform.SetParent(player.transform);
        }
    }
    public void SetPlayerModelDetach()
    {
        // Moves player horizontally under the camera while keeping player's own height, then
        // writes back the camera's saved world position and sets the character controller's centre
        // to (0, 50, 0). The model is not unparented here.
        if (realityPlayerObj)
        {
            Vector3 cameraPos = mainCamera.transform.position;
            player.transform.position = new Vector3(cameraPos.x, player.transform.position.y, cameraPos.z);
            mainCamera.transform.position = cameraPos;
            playerPos = player.transform.position;
            characrCtrl.center = new Vector3(0, 50, 0);
        }
    }
    #endregion
    #endregion
}
