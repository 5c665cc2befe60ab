using UnityEngine;

namespace AnimationOrTween
{
/// <summary>
/// Possible directions to play an animation.
/// </summary>
public enum Direction
{
    Reverse = -1,
    Toggle = 0,
    Forward = 1,
}
/// <summary>
/// Conditions under which a tween will disable itself.
/// </summary>
public enum DisableCondition
{
    DisableAfterReverse = -1,
    DoNotDisable = 0,
    DisableAfterForward = 1,
}

/// <summary>
/// What to do when the tweening sequence gets enabled.
/// </summary>
public enum EnableCondition
{
    DoNothing = 0,
    EnableThenPlay = 1,
}
}
