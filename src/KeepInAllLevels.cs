/*
 * Keeps the GameObject carrying this component alive across scene loads.
 */
using UnityEngine;

public class KeepInAllLevels : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
