/*
 * Adds and configures a NavMeshAgent on its object, sends it toward a transform's position, and
 * sets isReach each frame from the agent's remaining distance.
 */
using UnityEngine;

public class Agent : MonoBehaviour
{
    private UnityEngine.NavMeshAgent _agent;

    public Transform target;//导航目标
    
    public bool isReach;//是否到达目标

    private int avoidancePriority;

    // Also called by the setters below, as AddComponent on an inactive object defers Awake.
    void Awake()
    {
        // The null check lets Awake run more than once, so the setters can call it first without
        // adding a second agent.
        if (_agent != null)
            return;
        _agent = gameObject.AddComponent<UnityEngine.NavMeshAgent>();//添加到达目标导航组件
        _agent.baseOffset = 0;
        _agent.speed = 3f;
        _agent.angularSpeed = 180f;
        _agent.acceleration = 8f;
        _agent.stoppingDistance = 1.4f;
        // Radius is bounds width divided by 126, capped at 0.006; width 0.504 gives 0.004, width
        // 1.26 gives 0.01 so 0.006 is used.
        _agent.radius = (CommonMethod.CalculatSize(transform).size.x / 126f) < 0.006f ? CommonMethod.CalculatSize(transform).size.x / 126f : 0.006f;
        _agent.height = CommonMethod.CalculatSize(transform).size.y / 63f;
    }

    public void AvoidancePriority(int avoidancePriority)
    {
        Awake();
        _agent.avoidancePriority = avoidancePriority;
    }

    public void SetMoveSpeed(float speed)
    {
        Awake();
        _agent.speed = speed;
    }

    void Update()
    {
        IsReached();
    }

    public void IsReached()
    {
        try
        {
            // The 1.5 threshold sits just above the 1.4 stopping distance, so an agent halted
            // there still counts as reached.
            if (_agent.isOnNavMesh == true && _agent.remainingDistance <= 1.5f)
            {
                isReach = true;
            }
            else
            {
                isReach = false;
            }
        }
        finally
        {
        }
    }
    public void MoveToTarget(Transform target)
    {
        // Only the position at call time is sent; a moving target must be passed again.
        if (target == null || _agent.isOnNavMesh == false)
            return;

        this.target = target;

        _agent.SetDestination(target.position);
    }

}
