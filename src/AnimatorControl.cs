/*
 * Drives an Animator through its integer parameter "MoveState". In each LateUpdate it moves the
 * state from 0 to 1 when the parent Agent is heading to a target, or when a Player-tagged
 * character has joystick input. Animation event callbacks named AnimatorEndCall_* set their own
 * state back to 0. Entering state 4 shows hitEffect, and the Hit1 end callback hides it half a
 * second later with a coroutine.
 */
using UnityEngine;
using System.Collections;

public class AnimatorControl : MonoBehaviour {
    public Animator animator;
    public GameObject hitEffect;
    private Agent agent;

	// Use this for initialization
	void Start () 
	{
        animator = transform.GetComponentInChildren<Animator>();

        // A parent transform is required here. When the parent has no Agent, PlayerAniCtrl drives
        // the animation from input instead.
        agent = transform.parent.GetComponent<Agent>();
        if (hitEffect)
        {
            hitEffect.SetActive(false);
        }
	}
    void AnimatorTest()
    {
        ChangeAnimatorState(4);
    }
	// Update is called once per frame
	void LateUpdate ()
    {
        ChangeAiAni();

        PlayerAniCtrl();
	}

    public void ChangeAiAni()
    {
        if (agent != null && !agent.isReach && agent.target != null)
        {
            // Only the idle state 0 is changed, so jump or hit states are left for their end
            // callbacks to clear.
            if (animator.GetInteger("MoveState") == 0)
            {
                animator.SetInteger("MoveState", 1);
            }
        }
    }

    public void PlayerAniCtrl()
    {
        if (transform.parent.parent == null)
        {
            return;
        }
        // This path needs both no Agent and a grandparent tagged "Player".
        if (agent == null && transform.parent.parent.tag.Equals("Player"))
        {
            if (animator.GetInteger("MoveState") == 0)
            {
                //ETCAxis 为空的情况下处理 角色走动的动画
                if (ETCInput.GetAxis("VerticalLeft") != 0.0f || ETCInput.GetAxis("HorizontalLeft") != 0.0f || ETCInput.GetAxis("HorizontalFreeLook") != 0.0f)
                {
                    animator.SetInteger("MoveState", 1);
                }
            }
        }
    }

    public void ChangeAnimatorState(int state)
    {
        // Asking for the current state again does nothing, so repeated calls with 4 do not show
        // the hit effect again.
        if (animator.GetInteger("MoveState") != state)
        {
            animator.SetInteger("MoveState", state);
            if (state == 4)
            {
                PlayHitEffect();
            }
        }
    }

    public void PlayHitEffect()
    {
        if (hitEffect)
        {
            hitEffect.SetActive(true);
        }
    }

    public IEnumerator DelayHideEffect(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        if (hitEffect)
        {
            hitEffect.SetActive(false);
        }
    }

    void AnimatorEndCall_Jump()
    {
        // Each end callback resets only if the state still matches its own animation, so a state
        // set in the meantime is not overwritten.
        if (animator.GetInteger("MoveState") == 2)
        {
            animator.SetInteger("MoveState", 0);
        }
    }
    void AnimatorEndCall_Hit1()
    {
        if (animator.GetInteger("MoveState") == 4)
        {
            animator.SetInteger("MoveState", 0);
        }
        StartCoroutine(DelayHideEffect(0.5f));
    }
    void AnimatorEndCall_Hit2()
    {
        if (animator.GetInteger("MoveState") == 5)
        {
            animator.SetInteger("MoveState", 0);
        }
    }
    void AnimatorEndCall_Idle2()
    {
        if (animator.GetInteger("MoveState") == -1)
        {
            animator.SetInteger("MoveState", 0);
        }
    }
}
