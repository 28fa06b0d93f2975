/*
 * Scrolls the main texture offset linearly with Time.time; with the default speeds, at 10 s the
 * offset is (1, -1).
 */
using UnityEngine;

public class WaterFlow : MonoBehaviour
{
    public float m_SpeedU = 0.1f;
    public float m_SpeedV = -0.1f;
    void Update()
    {
        float time = Time.time;
        float offsetX = time * m_SpeedU;
        float offsetY = time * m_SpeedV;
        if (GetComponent<Renderer>())
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetX, offsetY);
        }
    }
}
