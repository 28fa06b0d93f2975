/*
 * Rescales a particle effect uniformly by ScaleSize. Awake records each child system's startSize,
 * plus the lengthScale and velocityScale of any ParticleSystemRenderer, in one flat list. Start
 * scales the transform and writes each recorded value times ScaleSize back, so a startSize of 0.5
 * with ScaleSize 2 becomes 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScaleParticles : MonoBehaviour
{
    public float ScaleSize = 1;
    List<float> initialSizes = new List<float>();

    void Awake()
    {

        var systems = gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (var system in systems)
        {
            initialSizes.Add(system.startSize);
            var render = system.GetComponent<ParticleSystemRenderer>();
            if (render)
            {
                initialSizes.Add(render.lengthScale);
                initialSizes.Add(render.velocityScale);
            }
        }
    }

    void Start()
    {
        gameObject.transform.localScale = new Vector3(ScaleSize, ScaleSize, ScaleSize);
        // i walks the flat list, taking one entry per system plus two more when it has a renderer.
        // Both GetComponentsInChildren calls must therefore return the same systems in the same
        // order.
        int i = 0;
        var systems = gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (var system in systems)
        {
            // The factor is ScaleSize, the uniform scale applied to the transform above.
            system.startSize = initialSizes[i++] * ScaleSize;
            var render = system.GetComponent<ParticleSystemRenderer>();
            if (render)
            {
                render.lengthScale = initialSizes[i++] * ScaleSize;
                render.velocityScale = initialSizes[i++] * ScaleSize;
            }
        }

    }
}
