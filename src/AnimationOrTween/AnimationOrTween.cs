/*
 * Tween play-direction and enable/disable enums; each -1 member makes Toggle and DoNotDisable
 * equal 0.
 */
using UnityEngine;

namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse = -1,
        Toggle,
        Forward
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable,
        DisableAfterForward
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay,
    }
}
