using UnityEngine;

/// <summary>
/// Short forms of the coroutine yield instructions.
/// </summary>
public static class WaitFor
{
    public static WaitForSeconds Seconds(float seconds)
    {
        return new WaitForSeconds(seconds);
    }

    public static WaitForEndOfFrame EndOfFrame()
    {
        return new WaitForEndOfFrame();
    }
}
