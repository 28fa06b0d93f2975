/*
 * Drives a tutorial character. Seven seconds after Start it sends its Agent to a random entry of
 * finds every three seconds until tutorial step 20. Update maps the agent's reach state onto the
 * Animator's MoveState integer and plays the hit state on the first arrival. On that arrival at
 * step 17 it dispatches the event that moves the tutorial to step 18.
 */
using UnityEngine;

public class TutorialAi : MonoBehaviour {

    public Agent agent;

    public Animator ani;

    public Transform[] finds;

    /// <summary>
    /// Marks that the current arrival has been handled; MoveTo and RandomPos clear it on each new
    /// destination.
    /// </summary>
    bool isReached;

    float hitTime;

    /// <summary>
    /// Nothing here sets this back to true, so the hit animation and the step-17 event happen at
    /// most once.
    /// </summary>
    bool canHit = true;

	void Awake () 
    {
        agent = gameObject.AddComponent<Agent>();
	}

    void Start()
    {
        MoveToRandom();
    }

	void Update () 
    {
        if (agent.isReach)
        {
            if (!isReached)
            {
                isReached = true;

                if (canHit)
                {
                    canHit = false;
                    hitTime = Time.time;
                    ani.SetInteger("MoveState", 4);

                    //newbie
                    if (TutorialManager.StepNum == 17)
                        GameEventDispatcher.Dispatch(null, new EventTutorial(17, 18, 0.5f));
                }
            }
            else
            {
                // Example: a hit at 10.0s keeps state 4 until after 10.8s, then goes idle (0). The
                // same window delays the walk state (1) below.
                if (Time.time > hitTime + 0.8f)
                    ani.SetInteger("MoveState", 0);    
            }
        }
        else
        {
            if (Time.time > hitTime + 0.8f)
                ani.SetInteger("MoveState", 1);
        }
	}

    public void MoveTo(Transform tar)
    {
        agent.MoveToTarget(tar);
        isReached = false;
    }

    public void MoveToRandom()
    {
        InvokeRepeating("RandomPos", 7, 3);
    }

    void RandomPos()
    {
        try
        {
            if (TutorialManager.StepNum < 20)
            {
                int index = Random.Range(0, finds.Length);
                agent.MoveToTarget(finds[index]);
                isReached = false;
            }
            else
            {
                CancelInvoke("RandomPos");
            }
        }
        catch
        {
            CancelInvoke("RandomPos");
        }
    }

    void AnimatorEndCall_Jump()
    {

    }

    void AnimatorEndCall_Hit1()
    {

    }

    void AnimatorEndCall_Hit2()
    {

    }

    void AnimatorEndCall_Idle2()
    {

    }
}
