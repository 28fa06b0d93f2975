/*
 * Drives one networked character in a hide-and-seek match. Init reads the server's PBHideUser
 * record, applies AI tuning from config, subscribes to game and network events and builds a name
 * panel; for AI that this client controls, it also adds an Agent for navigation. When isInitiative
 * is true, AILogic runs a timed state machine: NextAILogic stores the next state and cancels any
 * pending step, then a coroutine calls AILogic again after a delay. Characters controlled
 * elsewhere are moved and animated from position and animation messages instead. Death, bomb,
 * rescue and freeze messages set isDeath and swap the model's material between originalMat, a
 * frozen one and a transparent one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class CharacterBase : MonoBehaviour
{
    /// <summary>
    /// State ids kept in AIBehaviorState. AILogic switches on them, and NextAILogic writes them
    /// before it schedules the next pass.
    /// </summary>
    private const int AI_STARTIDLE = 0;                                 //初始状态
    private const int AI_SEARCH = 1;                                    //探索状态
    private const int AI_MOVETO = 2;                                    //移动到目的点
    private const int AI_BACK = 3;                                      //返回
    private const int AI_PURSUIT = 4;                                   //追击

    /// <summary>
    /// Server record for this character. Init assigns it, and GameStartSearch may replace it with
    /// the entry from User.Local.UsersDict.
    /// </summary>
    public com.dorsavik.protobuf.PBHideUser AIData;                       //玩家资料
    public int aiType;
    public int aiLevelid;
    private AIpropertyCfgRowData aiProperty;
	private GameObject roleModel;

    /// <summary>
    /// Set in Init only for an aiType 2 AI whose ownerId is the local user, and flipped by
    /// OwnerChangeMSG. While true, AILogic acts here and ChangeAniState broadcasts animation
    /// changes; otherwise this character follows network messages.
    /// </summary>
    public bool isInitiative;                                           //是否处在主动行为状态
    private bool isDeath;
    private GameObject namePanel;                                       //名称面本

    /// <summary>
    /// A separate scene object created in Init at the server-given ai position. It is not parented
    /// to this character, so OnDestroy destroys it explicitly; AI_SEARCH and detection move it onto
    /// the chosen target.
    /// </summary>
    private Transform moveTargetPos;                                    //AI可以Move的人物信息
    private Agent agent;                                                //AI导航组件
    /// <summary>
    /// These four values are defaults. Init keeps them when aiLevelid is 0 and otherwise overwrites
    /// them from the AI property config row.
    /// </summary>
    private float feelRange = 5f;                                       //AI感应范围
    private float attackRange = 2f;                                     //AI攻击范围
    private float movingSpeed = 3f;                                     //AI移动速度 Normal速度为3
    /// <summary>
    /// Percent chance of attacking once the agent has reached a target within 3 units. It is
    /// compared against Random.Range(0, 100), which yields 0 to 99, so 15 succeeds on 15 of the 100
    /// rolls.
    /// </summary>
    private int attackProbability = 15;                                 //AI攻击概率

    private Animator animator;                                          //动画控制器
    private NavMeshObstacle navMeshObstacle;
    /// <summary>
    /// Time of the last rescue check in Update. Checks run at most once every rescueIceIntervalTime
    /// seconds instead of every frame.
    /// </summary>
    private float rescueIceLastTime;
    private float rescueIceIntervalTime = 1f;

    private int AIBehaviorState;                                        //AI当前的行为
    private Coroutine aiLogicCoroutine;
    /// <summary>
    /// Hider found by the position handlers inside feelRange. AI_MOVETO and AI_PURSUIT read it, and
    /// it is cleared after an attack.
    /// </summary>
    private GameObject enemyTarget;                                     //目前发现的敌人
    private Transform AiTarget;                                         //正在追击的目标
    /// <summary>
    /// While true, GraduallyFrozen derives a UI stage from the seconds left until freezeFinishTime,
    /// which is an absolute Time.time value.
    /// </summary>
    public bool isFreezingRole;                                         //是否处于逐渐被冻结的状态
    public float freezeFinishTime;
    /// <summary>
    /// Last stage sent to the UI, so SwitchFrozenState calls the UI only when the stage changes.
    /// </summary>
    private int currFrozenState;
    /// <summary>
    /// Material of the model's first Renderer, captured before any frozen or transparent material
    /// is applied so that both can be undone; ChangeModel captures it again for each new model.
    /// </summary>
    [HideInInspector]
    public Material originalMat;

    public virtual void Awake()
    {
        // Removes a CharacterController from this object; movement here comes from the Agent or
        // from direct transform writes.
        if (gameObject.GetComponent<CharacterController>())
        {
            Destroy(gameObject.GetComponent<CharacterController>());
        }
    }
    //初始化
    public virtual void Init(com.dorsavik.protobuf.PBHideUser data, GameObject model)
    {
        // AIData must be assigned first: AddMSGEvent and CreateNamePanel below both read it.
        AIData = data;
        aiType = data.ai.aiType;
        aiLevelid = data.ai.aiLevel;

        //设置AI属性
        if(aiLevelid != 0) {
            aiProperty = GameSettings.DMMAIpropertyCfg.GetData(aiLevelid);
            feelRange = aiProperty.perceivedRange;
            attackRange = aiProperty.attackRange;
            movingSpeed = aiProperty.movingSpeed;
            attackProbability = aiProperty.attackProbability;
        }
        
        isInitiative = data.ai.aiType == 2 && User.Local.PrimaryKey.Equals(data.ai.ownerId);
        animator = gameObject.GetComponentInChildren<Animator>();
        roleModel = model;
        // Captured before SetTransparentMat or FrozenRole further down can replace the material,
        // so it holds the model's own look.
        originalMat = roleModel.GetComponentInChildren<Renderer>().material;

        #region //进入游戏是正常玩家的状态
        // On a client whose player has playerRoleType 2, a roleType 1 character is hidden during
        // the hiding phase; GameStartSearch reactivates it.
        if (AIData.role.roleType == 1 && GameCtrlManager.Instance.playerRoleType == 2 && GameCtrlManager.gameState == GameCtrlManager.GameState.GameHiding)
        {
            gameObject.SetActive(false);
        }
        #endregion
        // These listeners and the message handlers are removed again in OnDestroy.
        GameCtrlManager.GameStartHideEvent.AddListener(GameStartHide);
        GameCtrlManager.GameStartSearchEvent.AddListener(GameStartSearch);
        AddMSGEvent();														//添加到邦定不同类型消息 响应函数
        CreateNamePanel();                                                  //生成名称面板

        // The name is the character id plus "_TargetPos".
        GameObject targetPos = new GameObject(data.id + "_TargetPos"); 
        targetPos.transform.position = CommonMethod.ConvertPontToPos(data.ai.position)[0];
        moveTargetPos = targetPos.transform;
        // aiType 0 gets no Agent, 1 always gets one with avoidance priority 1, and 2 gets one with
        // movingSpeed only when locally owned. Without an Agent, SetAITarget just stores the
        // target.
        switch (data.ai.aiType)
        {
            case 0://野外AI
                break;
            case 1://宠物AI
                agent = gameObject.AddComponent<Agent>();
                agent.AvoidancePriority(1);
                break;
            case 2://助手AI
                if (isInitiative)  //主人为我的助手
                {
                    agent = gameObject.AddComponent<Agent>();
                    agent.SetMoveSpeed(movingSpeed);
                }
                break;
        }

        // Restores the death flag from the server record; in Freezing mode a character that is
        // already dead starts frozen.
        isDeath = AIData.isDeath;
		if(isDeath && GameCtrlManager.gameMode == GameMode.Freezing){
			FrozenRole(); 
		}
        if(AIData.invisible){
            SetTransparentMat(true);
        }
        // For roleType 2 characters and aiType 2 AI with a trackId, the created effect is attached
        // to this object's root at zero local position and rotation.
        if(data.role.roleType == 2 || data.ai.aiType == 2){
            if(data.userInfo.trackId != 0){
                GameObject trackObj = GameCtrlManager.Instance.CreatEffectByID(data.userInfo.trackId);
                if(trackObj){
                    trackObj.transform.parent = transform.root;
                    trackObj.transform.localPosition = Vector3.zero;
                    trackObj.transform.localEulerAngles = Vector3.zero;
                }else
                    Debug.LogError("  : "+data.userInfo.trackId);
            }
        }
	}

    public virtual void Update()
    {
        // All per-frame work here applies only to Freezing mode.
        if(GameCtrlManager.gameMode == GameMode.Freezing) {
            // A dead roleType 1 character asks the server for a rescue whenever a teammate stands
            // close by, checked at most once per interval.
            if (isDeath && AIData.role.roleType == 1 && Time.time >= rescueIceLastTime+rescueIceIntervalTime)
            {
                for(int i = 0; i < GameCtrlManager.Instance.HideTeamMates.Count; i++) {
                    com.dorsavik.protobuf.PBHideUser pb = GameCtrlManager.Instance.HideTeamMates[i].GetComponent<CharacterBase>().AIData;
                    // The rescuer must be another teammate, not dead, not invisible and under 1.5
                    // units away; every match sends its own request.
                    if(!pb.id.Equals(AIData.id) && !pb.isDeath && Vector3.Distance(transform.position, GameCtrlManager.Instance.HideTeamMates[i].transform.position) < 1.5f && !pb.invisible) {
                        // Sends the rescuer's id first and this frozen character's id second.
                        User.Local.RescueIceUser(pb.id, AIData.id, null);
                    }
                }
                rescueIceLastTime = Time.time;
            }

            // Runs every frame so the UI stage follows the remaining freeze time.
            GraduallyFrozen();
        }
    }
    public virtual void Hurt()
    {
    }

    public virtual void CreateNamePanel()
    {
        // The panel is parented to this character, so it moves with it.
        namePanel = GameObject.Instantiate(GameCtrlManager.Instance.namePrefab);
        namePanel.transform.parent = transform;
        Bounds b =  CommonMethod.CalculatSize(this.transform);
        // The height is the model bounds height times the panel scale, plus 0.3 divided by this
        // object's scale. For example, a bounds height of 1.8 with both scales at 1 gives 2.1.
        namePanel.transform.localPosition = new Vector3(0, b.size.y * namePanel.transform.localScale.y + (0.3f / this.transform.localScale.y), 0f);
        
        namePanel.GetComponent<AutoLookCamera>().SetNameText(AIData.userInfo.nickName, AIData.userInfo.titleId, AIData.userInfo.colorId, 
            AIData.userInfo.level, AIData.role.roleType, AIData.ai.aiType);
        // Places "lv" half the name label's world width to the right, scaled by the panel, plus
        // 0.1 divided by this object's x scale.
        namePanel.transform.Find("lv").localPosition = new Vector3(NGUIMath.CalculateAbsoluteWidgetBounds(namePanel.transform.Find("name")).size.x*namePanel.transform.localScale.x*0.5f+(0.1f/this.transform.localScale.x),-0.18f,0);
	}

    /// <summary>
    /// Undoes everything Init registered so destroyed instances stop receiving events.
    /// </summary>
    void OnDestroy()
    {
        //----------------------------EventMgr---------------------------------
        RemoveMSGEvent();
        GameCtrlManager.GameStartHideEvent.RemoveListener(GameStartHide);
        GameCtrlManager.GameStartSearchEvent.RemoveListener(GameStartSearch);
		// Stops the AI loop and any SmoothMove that is still running before the target object is
		// removed.
		StopAllCoroutines();
		if(moveTargetPos){
			Destroy(moveTargetPos.gameObject);
		}
        
    }

    /// <summary>
    /// The local player's own character skips the owner, move, position, hit and animation
    /// messages, since its state comes from local input. Removing a delegate that was never added
    /// is a no-op in C#, so RemoveMSGEvent can drop all twelve handlers.
    /// </summary>
    public void	AddMSGEvent(){
		if(!AIData.id.Equals(User.Local.PrimaryKey)){
			EventMg.AIOwnerChangeMSG			+= OwnerChangeMSG;
			EventMg.AIMoveChangeMSG				+= MoveChangeMSG;
            EventMg.ROOMUSERPOSMSG              += RoomUserPosMSG;
            EventMg.TeamHitMSG					+= TeamHitMSG;
            EventMg.AnimatorChangeMSG           += AniChangeMSG;
        }
		EventMg.MemberDeathMSG				+= UserDeathMSG;
		EventMg.MemberBombDeathMSG			+= UserBombDeathMSG;
		EventMg.PickBuffMSG					+= PickItemAction;
		EventMg.RampageMSG					+= RampageMSG;
		EventMg.UserLeaveRoomMSG			+= LeaveRoomMSG;
        EventMg.RescueUserMsg               += RescueUser;
        EventMg.NextIceUserMsg              += NextIceUser;
    }
    public void	RemoveMSGEvent(){
		EventMg.AIOwnerChangeMSG			-= OwnerChangeMSG;
		EventMg.AIMoveChangeMSG				-= MoveChangeMSG;
        EventMg.ROOMUSERPOSMSG              -= RoomUserPosMSG;
        EventMg.TeamHitMSG					-= TeamHitMSG;
		EventMg.MemberDeathMSG				-= UserDeathMSG;
		EventMg.MemberBombDeathMSG			-= UserBombDeathMSG;
		EventMg.AnimatorChangeMSG			-= AniChangeMSG;
		EventMg.PickBuffMSG					-= PickItemAction;
		EventMg.RampageMSG					-= RampageMSG;
		EventMg.UserLeaveRoomMSG			-= LeaveRoomMSG;
        EventMg.RescueUserMsg               -= RescueUser;
        EventMg.NextIceUserMsg              -= NextIceUser;
	}

    #region //平滑移动
    //数据类型根据具体游戏进行修改
    public void MoveCharacter(Vector3[] moveData)
    {
        // Element 0 is used as the position and element 1 as the euler angles.
        StartCoroutine(SmoothMove(moveData[0], moveData[1]));
    }

    /// <summary>
    /// Progress is elapsed time divided by 0.2, and Vector3.Lerp clamps it to 0 to 1. With 0.02 s
    /// waits the move ends after about ten steps, at the first check where progress has reached 1.
    /// </summary>
    IEnumerator SmoothMove(Vector3 pos, Vector3 toward)
    {
        bool move = true;
        float startTime = Time.time, progress = 0;
        Vector3 startPos = transform.position;
        // The rotation snaps at once; only the position is interpolated.
        transform.eulerAngles = toward;
        while (move)
        {
            progress = (Time.time - startTime) / 0.2f;
            transform.position = Vector3.Lerp(startPos, pos, progress);
            yield return new WaitForSeconds(0.02f);
            if (progress >= 1)
                move = false;
        }
    }
	#endregion
    /// <summary>
    /// AI人物行为树
    /// </summary>
    public void AILogic()
    {
        // The state machine acts only on the owning client and while alive. Otherwise the call
        // does nothing and schedules no next step, which ends the loop until something calls
        // AILogic again.
        if(isInitiative && !isDeath){
            switch (AIBehaviorState)
            {
                case AI_STARTIDLE:	//初始状态
                    ChangeAniState(0);
                    SetAITarget(null);
                    // Idles for a random 1 to 5 seconds before searching.
                    NextAILogic(AI_SEARCH, Random.Range(1, 5));
                    break;
                case AI_SEARCH:	//探索状态
                    // A null result retries the search after 0.5 s.
                    Transform child = AISearchTarget();
                    if (child)
                    {
                        moveTargetPos.position = child.position;
                        SetAITarget(child);
                        ChangeAniState(1);
                        NextAILogic(AI_MOVETO, 0.3f);
                    }
                    else
                    {
                        NextAILogic(AI_SEARCH, 0.5f);
                    }
                    break;
                case AI_MOVETO://移动到目的点
                    // The enemy check comes before the arrival check, so a detected hider within
                    // attackRange is hit even if the agent has not arrived.
                    if (enemyTarget && Vector3.Distance(enemyTarget.transform.position, transform.position) < attackRange)
                    {
                        if (enemyTarget.activeInHierarchy)
                        {
                            ChangeAniState(4);
                            // A target without a CharacterBase under its root is treated as the
                            // local player, so the hit uses the local id and the player's
                            // position.
                            if (enemyTarget.transform.root.GetComponentInChildren<CharacterBase>() == null)
                            {
                                Vector3 targetPos = GameCtrlManager.Instance.player.transform.position + Vector3.up;
                                // Coordinates are sent as integers of thousandths with the
                                // fraction truncated: x = 1.2345 is sent as 1234. The target is
                                // raised by one unit.
                                User.Local.HitAction(User.Local.PrimaryKey, AIData.id, (int)(targetPos.x * 1000), (int)(targetPos.y * 1000), (int)(targetPos.z * 1000));
                            }
                            else
                            {
                                Vector3 targetPos = enemyTarget.transform.position + Vector3.up;
                                User.Local.HitAction(enemyTarget.transform.root.GetComponentInChildren<CharacterBase>().AIData.id, AIData.id, (int)(targetPos.x * 1000), (int)(targetPos.y * 1000), (int)(targetPos.z * 1000));
                            }
                            // Clearing the enemy makes the next AI_MOVETO fall back to arrival
                            // checks.
                            enemyTarget = null;
                            NextAILogic(AI_STARTIDLE, 0.5f);
                        }
                        else
                        {
                            SetAITarget(null);
                            NextAILogic(AI_STARTIDLE, 0.5f);
                        }
                    }
                    else if (agent != null && agent.isReach)
                    {
                        // The agent has arrived, so the character idles while it decides.
                        ChangeAniState(0);
                        // An arrival counts only within 3 units of the current target; a farther
                        // or missing target sends the AI back to idle after 1 s.
                        if (GetAITarget() != null && Vector3.Distance(GetAITarget().position, transform.position) <= 3)
                        {
                            if (GetAITarget())
                            {
                                string hider = null;
                                // hider stays null when the target has no CharacterBase, as for a
                                // map point.
                                if (GetAITarget().root.GetComponentInChildren<CharacterBase>())
                                {
                                    hider = GetAITarget().root.GetComponentInChildren<CharacterBase>().AIData.id;

                                }
                                // With attackProbability 15, rolls 0 to 14 attack and 15 to 99
                                // give up, returning to idle after 0.1 s.
                                if (Random.Range(0, 100) < attackProbability)
                                {
                                    ChangeAniState(4);
                                    if (Random.Range(0, 100) < 100)
                                    {
                                        Vector3 targetPos = GetAITarget().position + Vector3.up;
                                        User.Local.HitAction(hider, AIData.id, (int)(targetPos.x * 1000), (int)(targetPos.y * 1000), (int)(targetPos.z * 1000));
                                    }
                                    else
                                    {
                                        Vector3 targetPos = GetAITarget().position + Vector3.up;
                                        User.Local.HitAction(null, AIData.id, (int)(targetPos.x * 1000), (int)(targetPos.y * 1000), (int)(targetPos.z * 1000));
                                    }
                                    // Only the field is cleared here; the agent keeps its last
                                    // destination until SetAITarget is called again in
                                    // AI_STARTIDLE.
                                    AiTarget = null;
                                    NextAILogic(AI_STARTIDLE, 0.5f);
                                }
                                else
                                {
                                    NextAILogic(AI_STARTIDLE, 0.1f);
                                }
                            }
                        }
                        else
                        {
                            NextAILogic(AI_STARTIDLE, 1f);
                        }
                    }
                    else
                    {
                        // Still travelling, so the AI re-checks in 0.3 s.
                        NextAILogic(AI_MOVETO, 0.3f);
                    }
                    // Each AI_MOVETO pass reports the position, so a travelling AI sends an update
                    // about every 0.3 s.
                    if(!isDeath){
                        com.dorsavik.protobuf.PBPosition pos = CommonMethod.ConvertPosToPont(transform.position, transform.eulerAngles);
                        User.Local.PositionChange(pos, AIData.id);
                    }
                    
                    break;
                case AI_BACK://返回城市
                    // Schedules no next step, so the loop stops in this state.
                    ChangeAniState(0);
                    break;
                case AI_PURSUIT://追击
                    // With an enemy, the AI retargets the agent onto it; without one it keeps the
                    // current destination. Both paths continue in AI_MOVETO.
                    if (enemyTarget)
                    {
                        SetAITarget(enemyTarget.transform);
                        ChangeAniState(1);
                        NextAILogic(AI_MOVETO, 0.3f);
                    }
                    else
                    {
                        NextAILogic(AI_MOVETO, 0.3f);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The state is stored before the wait starts. Stopping the previous coroutine keeps a single
    /// pending step, so a later call replaces an earlier one.
    /// </summary>
    public void NextAILogic(int state, float time){
		AIBehaviorState = state;
		if (aiLogicCoroutine != null)
			StopCoroutine(aiLogicCoroutine);
		aiLogicCoroutine = StartCoroutine(WaitToNextAILogic(time));
    }

    IEnumerator WaitToNextAILogic(float waitTime = 0)
    {
        // A zero wait still defers AILogic by at least one frame.
        yield return new WaitForSeconds(waitTime);
        AILogic();
    }
    //------------------------ AI人物智能行为系统 ---------------------//

    /// <summary>
    /// 追击目标搜索.
    /// </summary>
    public Transform AISearchTarget()
    {
		try {
			// Picks from HideTeamMates.Count + 20 (+1) equally likely slots. Low slots are
			// teammates, the next 20 are random map points, and the extra last slot is the real
			// player.
			int npcProbability = 20;	//出现假npc的机会为20%
	        // Example with 4 teammates and playerRoleType 1: 25 slots, 4 teammates, 20 map points
	        // and one real player. For other role types there are 24 slots and the player slot is
	        // dropped.
	        int index = Random.Range(0,GameCtrlManager.Instance.HideTeamMates.Count + npcProbability + 1);
			if(GameCtrlManager.Instance.playerRoleType != 1){
				index = Random.Range(0,GameCtrlManager.Instance.HideTeamMates.Count + npcProbability);
			}
			if(index < GameCtrlManager.Instance.HideTeamMates.Count)
			{
				int n = 0;
				// An invisible teammate, by list or flag, is replaced by a fresh random teammate.
				// After the sixth reroll the search gives up and returns null.
				while(GameCtrlManager.Instance.invisibleUser.Contains(GameCtrlManager.Instance.HideTeamMates[index].GetComponentInChildren<CharacterBase>().AIData.id) 
				      || GameCtrlManager.Instance.HideTeamMates[index].GetComponentInChildren<CharacterBase>().AIData.invisible){
					index = Random.Range(0,GameCtrlManager.Instance.HideTeamMates.Count);
					n++;
					if(n>5){
						return null;
					}
				}
	            return GameCtrlManager.Instance.HideTeamMates[index].transform;
	        }
			else if(index < GameCtrlManager.Instance.HideTeamMates.Count + npcProbability){
				// Prefers a scene object named after a random map point, and otherwise asks
				// GameCtrlManager for a hide point by that name.
				MapPointCfgRowData mapData = GameSettings.DMMMapPointCfg.GetOneRandomItem(GameCtrlManager.Instance.currMapID);
				if(mapData != null && GameObject.Find(mapData.name)){
					return GameObject.Find(mapData.name).transform;
				}
				return GameCtrlManager.Instance.GetRandomHidePoint(mapData.name);
			}

			return GameCtrlManager.Instance.realityPlayerObj.transform;
		} catch (System.Exception ex) {
			Debug.Log("AISearchTarget("+ex);
			return null;
		}
    }
	
    #region //动画控制
    public void ChangeAniState(int state)
    {
        // Writes only on a real change and never for aiType 0. When this client controls the AI,
        // the new value is also sent to the server so other clients can mirror it through
        // AniChangeMSG.
        if (animator != null && state != animator.GetInteger("MoveState") && AIData.ai.aiType != 0){
			if(isInitiative){
				User.Local.UserAction(AIData.id, state);
			}
			animator.SetInteger("MoveState", state);
		}
    }
    #endregion
    //设置目的地
    public void SetAITarget(Transform _target)
    {
        // Passing null clears the target and is also forwarded to the Agent.
        AiTarget = _target;
        if (agent != null)
            agent.MoveToTarget(_target);
    }
    //获取AI当前的目的地
    public Transform GetAITarget()
    {
        return AiTarget;
    }


    public void GameStartHide(object sender)
    {
		// Hider AIs that are active start moving toward moveTargetPos one second after the hiding
		// phase begins.
		if(AIData.ai.aiType != 0 && AIData.role.roleType == (int)com.dorsavik.protobuf.DefCfgPackage.RoleType.ROLE_HIDER && gameObject.activeSelf){
			Invoke("TestSetAi", 1);
		}
    }
	//开始游戏后逃生者的AI  ，每个逃生者AI只有一定几率触发使用道具
	void TestSetAi(){
		SetAITarget(moveTargetPos);
	}
	
	public void GameStartSearch(object sender){
        // Seeker AIs start at AI_SEARCH, but AILogic only acts if this client owns them.
        if (AIData.ai.aiType != 0 && AIData.role.roleType == (int)com.dorsavik.protobuf.DefCfgPackage.RoleType.ROLE_SEEKER)
        {
            AIBehaviorState = AI_SEARCH;
            AILogic();
        }
        else if(AIData.role.roleType == 1 && GameCtrlManager.Instance.playerRoleType == 2){
			// Refreshes a roleType 1 character hidden during the hiding phase from the latest
			// server record: model, data, then position and rotation, before showing it.
			com.dorsavik.protobuf.PBHideUser pb = User.Local.UsersDict[AIData.id];
			if(AIData.role.cosPlayId != pb.role.cosPlayId){
				ChangeModel(pb.role.cosPlayId);
			}
			AIData = pb;
			Vector3[] pos = CommonMethod.ConvertPontToPos(pb.role.position);
			transform.position = pos[0];
			transform.eulerAngles = pos[1];
			gameObject.SetActive(true);
			roleModel.SetActive(true);
		}
    }

    //根据数据替换模型
    public void ShapeByCompareData(com.dorsavik.protobuf.PBHideUser data)
    {
		// The model is swapped only for a matching id and a changed cosPlayId; a mismatched id is
		// just logged.
		if(data.id.Equals(AIData.id)){
			if (data.role.cosPlayId != AIData.role.cosPlayId)
			{
				ChangeModel(data.role.cosPlayId);
				AIData.role.cosPlayId = data.role.cosPlayId;
			}
		}else{
			Debug.LogError("不是一个人物id => "+data.id+" : "+AIData.id);
		}
    }

    public void ChangeModel(string userId, int roleId){
		// The private overload does not store the new id itself, so it is written here after the
		// swap.
		if(userId.Equals(AIData.id)){
			ChangeModel(roleId);
			AIData.role.cosPlayId = roleId;
		}
    }

    private void ChangeModel(int roleId){
        try
        {
            // Compares against the stored cosPlayId, so callers must update cosPlayId only after
            // calling this.
            if (roleId != AIData.role.cosPlayId)
            {
                GameObject roleDemo = null;

                // Hiders map the id through the objects config to an index into playerItems;
                // seekers map it through the skin config to a child of PlayerSkins.
                if (AIData.role.roleType == (int)com.dorsavik.protobuf.DefCfgPackage.RoleType.ROLE_HIDER)
                {
                    int modelNameID = GameSettings.DMMObjectsCfg.GetData(roleId).prefabName;
                    roleDemo = GameCtrlManager.Instance.playerItems[modelNameID];
                }
                else if (AIData.role.roleType == (int)com.dorsavik.protobuf.DefCfgPackage.RoleType.ROLE_SEEKER)
                {
                    string modelName = GameSettings.DMMSkinCfg.GetData(roleId).prefabName;
                    roleDemo = GameCtrlManager.Instance.PlayerSkins.transform.FindChild(modelName).gameObject;
                }
                // The old model is destroyed before the new one is created, so roleModel always
                // refers to the current instance.
                if (roleModel)
                {
                    Destroy(roleModel);
                }
                roleModel = Instantiate(roleDemo);
                originalMat = roleModel.GetComponentInChildren<Renderer>().material;
                // Parented while keeping its world transform, then zeroed so it sits exactly on
                // this character.
                roleModel.transform.SetParent(transform, true);
                roleModel.transform.localPosition = Vector3.zero;
                roleModel.transform.localEulerAngles = Vector3.zero;
                // Re-centres the name panel with the same height formula used in CreateNamePanel,
                // measured on the new model.
                Bounds b = CommonMethod.CalculatSize(roleModel.transform);
                namePanel.transform.localPosition = new Vector3(0, b.size.y * namePanel.transform.localScale.y + (0.3f / this.transform.localScale.y), 0f);
                
				// The frozen and transparent materials are re-applied to the new model.
				// SetTransparentMat returns early when AIData.isDeath is set, so a frozen look is
				// not replaced.
				SetFrozenMat(isDeath);
                SetTransparentMat(AIData.invisible);
            }
        }catch(System.Exception e){
            Debug.LogError(AIData.userInfo.nickName+" 替换模型出错: ( "+AIData.role.roleType+" , "+roleId+" ) :: "+e);
        }
    }
	public GameObject GetRoleModel(){
		return roleModel;
	}

    public virtual void GameOver(object sender)
    {
        // Clears the target only when an Agent exists.
        if (agent != null)
        {
            SetAITarget(null);
        }
    }
    //处理AI控制端
    public void OwnerChangeMSG(int msgID ,com.dorsavik.protobuf.S2CAiOwnerChange data)
    {
        // Handles a change of AI owner. Gaining control adds an Agent if needed and, during the
        // search phase, restarts the loop at AI_SEARCH; losing control cancels the pending step.
        if (AIData.id.Equals(data.aiId))//这个AI的控制端发生了改变
        {
            Debug.Log(User.Local.NickName+" > 人物AI控制端发生改变:"+AIData.userInfo.nickName+string.Empty);
            if (User.Local.PrimaryKey.Equals(data.newOwnerId))//自己变成控制端
            {
                if (!isInitiative)
                {
                    isInitiative = true;
                    AIData.ai.ownerId = data.newOwnerId;

                    if (agent == null)
                    {
                        agent = gameObject.AddComponent<Agent>();
                        agent.AvoidancePriority(1);
                    }
                    // Outside the search phase the loop is not started.
                    if (GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch)
                    {
                        AIBehaviorState = AI_SEARCH;
                        AILogic();
                    }
                }
            }
            else//对方成为控制端
            {
                if (isInitiative)
                {
                    isInitiative = false;
                    AIData.ai.ownerId = data.newOwnerId;
                    // Only the pending step is stopped; a running SmoothMove coroutine is left
                    // alone.
                    if (aiLogicCoroutine != null)
                        StopCoroutine(aiLogicCoroutine);
                }
            }
        }
    }

    public void MoveChangeMSG(int msgID ,com.dorsavik.protobuf.C2SPotionChange data){
        // Inactive characters ignore movement.
        if(!gameObject.activeSelf){
            return;
        }
		// The local player's own character is moved by local input, not by these messages.
		if (AIData.id.Equals(User.Local.PrimaryKey))
		{
			return;
		}
		else if (AIData.id.Equals(data.id))
		{
			// A remote character slides to the reported pose.
			if (!isInitiative)
			{
				MoveCharacter(CommonMethod.ConvertPontToPos(data.position));

                // Each roleType 2 update holds MoveState at 1 and pushes StopMoveAni 0.5 s later.
                // Updates arriving every 0.3 s keep it moving, and it returns to 0 half a second
                // after the last one.
                if (AIData.role.roleType == 2 && animator)
                {
                    if (animator.GetInteger("MoveState") != 1)
                    {
                        animator.SetInteger("MoveState", 1);
                    }
                    CancelInvoke("StopMoveAni");
                    Invoke("StopMoveAni", 0.5f);
                }
			}
			return;
		}
		else if (isInitiative && AIData.ai.aiType == 2)
        {
			// Any failure while checking for a hider is logged and otherwise ignored.
			try {
	            bool hasAttacked;
	            if (enemyTarget && agent != null)
	            {
	                hasAttacked = enemyTarget.transform.Equals(GetAITarget());
	            }
	            else
	            {
	                hasAttacked = false;
	            }
	                

	            // Detection happens only during the search phase.
	            if (GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch)
	            {
	                GameObject enemy = null;
	                com.dorsavik.protobuf.PBHideUser pb = null;
	                if (data.id.Equals(User.Local.PrimaryKey))
	                {
	                    enemy = GameCtrlManager.Instance.realityPlayerObj;
	                    pb = GameCtrlManager.Instance.playerData;
	                }
	                else if (GameCtrlManager.Instance.AllTeamMates.ContainsKey(data.id))
	                {
	                    enemy = GameCtrlManager.Instance.AllTeamMates[data.id].gameObject;
	                    pb = enemy.transform.root.GetComponentInChildren<CharacterBase>().AIData;
	                }

	                if (pb != null)
	                {
	                    if (pb.role.roleType == (int)com.dorsavik.protobuf.DefCfgPackage.RoleType.ROLE_HIDER && AIData.role.roleType == (int)com.dorsavik.protobuf.DefCfgPackage.RoleType.ROLE_SEEKER)
	                    {
	                        float distanceValue = Vector3.Distance(transform.position, enemy.transform.position); //获得角色与物体之间的距离
	                        // A seeker AI sees a hider within feelRange, inside a 180 degree cone
	                        // in front (angle under 90), and not in invisibleUser.
	                        if (distanceValue <= feelRange && Vector3.Angle(transform.forward, enemy.transform.position - transform.position) < 90 && !GameCtrlManager.Instance.invisibleUser.Contains(data.id))
	                        {
	                            Debug.Log("**********AI************AI  发现小偷");
	                            enemyTarget = enemy;
	                            moveTargetPos.position = enemyTarget.transform.position; 
	                            // Pursuit starts 0.1 s later, replacing whatever step was pending.
	                            NextAILogic(AI_PURSUIT, 0.1f);
	                        }
	                    }
	                }
	            }
			}catch(System.Exception e){
				Debug.LogError(data.id+"AI接收位置变化分析出错了：\n"+e);
			}
		}
	}

    public void RoomUserPosMSG(int msgID, com.dorsavik.protobuf.S2CRoomUserPos data){
        if (!gameObject.activeSelf)
        {
            return;
        }
        // Batched form of MoveChangeMSG, applying the same rules to each entry.
        for (int i = 0; i < data.changeUserPos.Count; i++) {
            string userId = data.changeUserPos[i].userId;
            com.dorsavik.protobuf.PBPosition pos = data.changeUserPos[i].position;
            
            // The condition does not depend on the entry, so for the local character the whole
            // batch is skipped.
            if (AIData.id.Equals(User.Local.PrimaryKey))
            {
                return;
            }
            else if (AIData.id.Equals(userId))
            {
                if (!isInitiative)
                {
                    MoveCharacter(CommonMethod.ConvertPontToPos(pos));

                    if (AIData.role.roleType == 2 && animator)
                    {
                        if (animator.GetInteger("MoveState") != 1)
                        {
                            animator.SetInteger("MoveState", 1);
                        }
                        CancelInvoke("StopMoveAni");
                        Invoke("StopMoveAni", 0.5f);
                    }
                }
                // Its own entry needs no detection check, so the loop moves on to the next entry.
                continue;
            }
            else if (isInitiative && AIData.ai.aiType == 2)
            {
                try {
                    bool hasAttacked;
                    if (enemyTarget && agent != null)
                    {
                        hasAttacked = enemyTarget.transform.Equals(GetAITarget());
                    }
                    else
                    {
                        hasAttacked = false;
                    }
                        

                    if (GameCtrlManager.gameState == GameCtrlManager.GameState.GameSearch)
                    {
                        GameObject enemy = null;
                        com.dorsavik.protobuf.PBHideUser pb = null;
                        if (userId.Equals(User.Local.PrimaryKey))
                        {
                            enemy = GameCtrlManager.Instance.realityPlayerObj;
                            pb = GameCtrlManager.Instance.playerData;
                        }
                        else if (GameCtrlManager.Instance.AllTeamMates.ContainsKey(userId))
                        {
                            enemy = GameCtrlManager.Instance.AllTeamMates[userId].gameObject;
                            pb = enemy.transform.root.GetComponentInChildren<CharacterBase>().AIData;
                        }

                        if (pb != null)
                        {
                            if (pb.role.roleType == (int)com.dorsavik.protobuf.DefCfgPackage.RoleType.ROLE_HIDER && AIData.role.roleType == (int)com.dorsavik.protobuf.DefCfgPackage.RoleType.ROLE_SEEKER)
                            {
                                float distanceValue = Vector3.Distance(transform.position, enemy.transform.position); //获得角色与物体之间的距离
                                if (distanceValue <= feelRange && Vector3.Angle(transform.forward, enemy.transform.position - transform.position) < 90 && !GameCtrlManager.Instance.invisibleUser.Contains(userId))
                                {
                                    Debug.Log("**********AI************AI  发现小偷");
                                    enemyTarget = enemy;
                                    moveTargetPos.position = enemyTarget.transform.position; 
                                    NextAILogic(AI_PURSUIT, 0.1f);
                                }
                            }
                        }
                    }
                }catch(System.Exception e){
                    Debug.LogError(userId+"AI接收位置变化分析出错了：\n"+e);
                }
            }
        }
    }
	
	void StopMoveAni(){
		// Resets only if no other state replaced 1 in the meantime.
		if (animator && animator.GetInteger("MoveState") == 1)
		{
			animator.SetInteger("MoveState", 0);
		}
	}
	
	public void TeamHitMSG(int msgID,com.dorsavik.protobuf.C2SHitAction data)
	{
		if (AIData.id.Equals(data.attackerId))
		{
		}
		else if (AIData.id.Equals(data.beAttackerId))
		{
		}
	}
	
	public void UserDeathMSG(int msgID,com.dorsavik.protobuf.S2CUserDeath data)
	{
		// Message 3015 marks this character as dead by hiderId, and message 3016 by seekerId. The
		// isDeath check makes repeated messages harmless.
		if(msgID == 3015){
			if (data.hiderId.Equals(AIData.id)&&!isDeath)//玩家死了
			{
				isDeath = true;
				if(GameCtrlManager.gameMode == GameMode.Normal){
					if (GameCtrlManager.Instance){
						GameCtrlManager.Instance.RemoveMemberByID(AIData.id,this.gameObject);
					}
					UIMgr.GetInstance().uiEffect.CloneSiwang(this.transform);
					// In Normal mode a hider is removed at once, while a seeker under 3016 is
					// destroyed after 5 s so its state 7 animation can play.
					Destroy(gameObject);
				}else if(GameCtrlManager.gameMode == GameMode.Freezing){
					FrozenRole();
				}
			}
		}else if(msgID == 3016){
			if(AIData.id.Equals(data.seekerId) && !isDeath){
				// Stops the AI loop so a dead seeker schedules nothing further.
				StopAllCoroutines();
				isDeath = true;
				if(GameCtrlManager.gameMode == GameMode.Normal){
					if (GameCtrlManager.Instance){
						GameCtrlManager.Instance.RemoveMemberByID(AIData.id,this.gameObject);
					}
					UIMgr.GetInstance().uiEffect.CloneSiwang(this.transform);
					Destroy(gameObject, 5);
					ChangeAniState(7);
				}else if(GameCtrlManager.gameMode == GameMode.Freezing){
					if (GameCtrlManager.Instance){
						GameCtrlManager.Instance.RemoveMemberByID(AIData.id,this.gameObject);
					}
					UIMgr.GetInstance().uiEffect.CloneSiwang(this.transform);
					Destroy(gameObject, 5);
					ChangeAniState(7);
				}
			}
		}
	}
	
	public void UserBombDeathMSG(int msgID, com.dorsavik.protobuf.S2CBombAction data){
		if(msgID == 3043){
			// A null or empty list affects nobody.
			if (data.hiderId == null || data.hiderId.Count == 0){
				return;
			}
			for (int i = 0;i<data.hiderId.Count;++i)
			{
				if (data.hiderId[i].Equals(AIData.id)&&!isDeath)
				{
					isDeath = true;
					if(GameCtrlManager.gameMode == GameMode.Normal){
						if (GameCtrlManager.Instance){
							GameCtrlManager.Instance.RemoveMemberByID(AIData.id,this.gameObject);
						}
						UIMgr.GetInstance().uiEffect.CloneSiwang(this.transform);
						Destroy(gameObject);
					}else if(GameCtrlManager.gameMode == GameMode.Freezing){
						FrozenRole();
					}
				}
			}
		}
	}
	
	public void AniChangeMSG(int msgID, com.dorsavik.protobuf.C2SUserAction data){
		// Only remote-controlled characters mirror animations; the owning client already set them
		// itself.
		if (AIData.id.Equals(data.userId) && !isInitiative && animator)
		{
			// Type 3 toggles the isDown bool rather than setting a MoveState.
			if(data.type == 3){
				//开门2
				animator.SetBool("isDown", !animator.GetBool("isDown"));
			}else{
				animator.SetInteger("MoveState", (int)data.type);
			}
		}
	}

	public void RampageMSG(int msgID)
	{
        // The effect appears only on roleType 2 characters, but every instance sets the audio
        // speed to the same 1.2 value.
        if (AIData.role.roleType == 2) {
		UIMgr.GetInstance().uiEffect.CloneBaoZou(this.transform);
        }
		AudioManger.Instance.SetPlaySpeed(1.2f);//音效播放速度1.2倍
	}
	
	public void LeaveRoomMSG(int msgID,com.dorsavik.protobuf.S2CUserLeaveRoom data){
		// Removes this character from the manager before destroying it.
		if (AIData.id.Equals(data.userId))
		{
			if (GameCtrlManager.Instance){
				GameCtrlManager.Instance.RemoveMemberByID(data.userId,this.gameObject);
			}
			Destroy(this.gameObject);
		}
	}
	
	public void PickItemAction(int msgID, com.dorsavik.protobuf.C2SPickBuff data){
		if (AIData.id.Equals(data.userId))
		{
			// Finds the dropped buff with the matching id; only speed-type buffs trigger the
			// effect.
			for (int i = 0; i < User.Local.DropBuffes.Count; i++)
			{
				if (User.Local.DropBuffes[i].id.Equals(data.buffId))
				{
					BuffCfgRowData buffData = GameSettings.DMMBuffCfg.GetData(User.Local.DropBuffes[i].buffId);
					int suoyindex = buffData.type;
					if(suoyindex != (int)com.dorsavik.protobuf.DefCfgPackage.GameItemType.GT_SPEED){
						continue;
					}
					Debug.Log("speed   speed    speed     捡起道具消息      PickItemAction"+data.userId+" ： "+data.buffId);
					// The last argument is 0 for the local player in first-person search mode and
					// 1 in every other case.
					if(data.userId.Equals(User.Local.PrimaryKey) && GameCtrlManager.operateMode == GameCtrlManager.OperateMode.FirstPerson_Search){
						UIMgr.GetInstance().uiEffect.CloneJiaSu(this.transform,buffData.time, 0);
					}else{
						UIMgr.GetInstance().uiEffect.CloneJiaSu(this.transform,buffData.time, 1);
					}
				}
			}
		}
	}
    //开始被冻住
    public void StartGraduallyFrozen(com.dorsavik.protobuf.IceUser data) {
        isFreezingRole = true;
        // Stores an absolute end time: data.lastSecond 25 at Time.time 100 gives 125.
        freezeFinishTime = Time.time + data.lastSecond;
    }
    //逐渐被冻结的状态
    public void GraduallyFrozen()
    {
        if (isFreezingRole && !isDeath) {
            // Stage from seconds left: with 25 left the stage is 1 until 20 remain, then 2 until
            // 10 remain, then 3.
            if (freezeFinishTime - Time.time > 20.0f)
            {
                SwitchFrozenState(1);
            }
            else if (freezeFinishTime - Time.time > 10.0f)
            {
                SwitchFrozenState(2);
            }
            else
            {
                SwitchFrozenState(3);
            }
        }else if(isDeath && AIData.role.roleType == (int)com.dorsavik.protobuf.DefCfgPackage.RoleType.ROLE_HIDER)
        {
            // A dead hider stays at stage 3; every other case reports stage 0.
            SwitchFrozenState(3);
        }
        else
        {
            SwitchFrozenState(0);
        }
    }

    public void SwitchFrozenState(int state)
    {
        // Only the local player's own character drives the frozen UI.
        if (AIData.id.Equals(User.Local.PrimaryKey))
        {
            if (currFrozenState != state)
            {
                currFrozenState = state;
                UIMgr.GetInstance().uiGame.ShowFrozenState(state);
            }
        }
    }
    //冻住模式中被冻住
    public void FrozenRole()
    {
        // Freezing sets the dead flag on this record and on the UsersDict entry, then swaps in the
        // frozen material. The local player also gets the ice view.
        if (AIData.id.Equals(User.Local.PrimaryKey))
        {
            GameCtrlManager.Instance.SwitchIceView(true);
        }
        // Ends any gradual freeze so GraduallyFrozen moves to the dead branch.
        isFreezingRole = false;
        isDeath = true;
        AIData.isDeath = true;
        User.Local.UsersDict[AIData.id].isDeath = true;
        SetFrozenMat(true);
    }
    //冻住模式中解冻了
    public void UnfreezeRole()
    {
        if (AIData.id.Equals(User.Local.PrimaryKey))
        {
            GameCtrlManager.Instance.SwitchIceView(false);
        }
        // Reverses FrozenRole, plays the unfreeze effect and restores originalMat.
        isFreezingRole = false;
        isDeath = false;
        AIData.isDeath = false;
        User.Local.UsersDict[AIData.id].isDeath = false;
        UIMgr.GetInstance().uiEffect.CloneJieDong(this.transform);
        SetFrozenMat(false);
    }

    /// <summary>
    /// Both branches affect only the first Renderer found under the model; the ice branch uses the
    /// shared FrozenMat.
    /// </summary>
    public void SetFrozenMat(bool  isIce) {
        if (isIce)
        {
            Renderer heroRenderer = roleModel.GetComponentInChildren<Renderer>();
            if (heroRenderer)
            {
                heroRenderer.material = GameCtrlManager.Instance.FrozenMat;
            }
        }
        else {
            Renderer heroRenderer = roleModel.GetComponentInChildren<Renderer>();
            if (heroRenderer)
            {
                heroRenderer.material = originalMat;
            }
        }
    }
    public void SetTransparentMat(bool isTransparent){
        // Returns while dead so the frozen material is not overwritten.
        if(AIData.isDeath)
            return;
        if (isTransparent){
            Renderer heroRenderer = roleModel.GetComponentInChildren<Renderer>();
            if (heroRenderer)
            {
                heroRenderer.material = GameCtrlManager.Instance.TransparentMat;
            }
        }
        else {
            Renderer heroRenderer = roleModel.GetComponentInChildren<Renderer>();
            if (heroRenderer)
            {
                heroRenderer.material = originalMat;
            }
        }
    }

    public void RescueUser(int msgID, com.dorsavik.protobuf.S2CRescueUserMsg data) {
        // Only the frozen character reacts; the rescuer's branch does nothing.
        if (AIData.id.Equals(data.goodUserId))
        {
        }
        else if (AIData.id.Equals(data.deathUserId)) {
            UnfreezeRole();
        }
    }

    public void NextIceUser(int msgID, com.dorsavik.protobuf.S2CNextIceUserMsg data) {
        // Every instance first clears its gradual freeze; only characters named in the list start
        // a new one.
        isFreezingRole = false;

        for (int i = 0; i < data.nextIceUsers.Count; i++) {
            if (AIData.id.Equals(data.nextIceUsers[i].userId)) {
                StartGraduallyFrozen(data.nextIceUsers[i]);
            }
        }
    }
    #region // 动画播放结束后的回调函数
    void AnimatorEndCall_Jump()
    {
        // When this client controls the character, MoveState 2 is reset to 0; any other value set
        // in the meantime is left alone.
        if (isInitiative && animator.GetInteger("MoveState") == 2)
        {
            animator.SetInteger("MoveState", 0);
        }
    }

    void AnimatorEndCall_Hit1()
    {
        if (isInitiative && animator.GetInteger("MoveState") == 4)
        {
            animator.SetInteger("MoveState", 0);
        }
    }

    void AnimatorEndCall_Hit2()
    {
        // Unlike the two callbacks above, this one and the next act only on characters controlled
        // elsewhere.
        if (!isInitiative && animator.GetInteger("MoveState") == 5)
        {
            animator.SetInteger("MoveState", 0);
        }
    }
    void AnimatorEndCall_Idle2()
    {
        if (!isInitiative && animator.GetInteger("MoveState") == -1)
        {
            animator.SetInteger("MoveState", 0);
        }
    }
    #endregion
}
