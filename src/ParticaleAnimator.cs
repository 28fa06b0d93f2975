/*
 * Advances the particle system manually each frame by real elapsed seconds, so its progress
 * follows real time rather than Time.timeScale.
 */
using UnityEngine;

public class ParticaleAnimator : MonoBehaviour
{
    double lastTime;
    ParticleSystem particle;

    void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }

    // Use this for initialization
    void Start()
    {

        lastTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        // Simulates the real seconds since the last frame, children included, without restarting
        // the system.
        float simulateTime = Time.realtimeSinceStartup - (float)lastTime;
        particle.Simulate(simulateTime, true, false);
        lastTime = Time.realtimeSinceStartup;
    }
}
