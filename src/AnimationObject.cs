using System;
using UnityEngine;

/// <summary>
/// An animated object whose clip event hands its Index to OnAnimEvent.
/// </summary>
public class AnimationObject : MonoBehaviour
{
    public int Index;
    public Action<int> OnAnimEvent;
    public Animator Animator;

    /// <summary>
    /// Called by the clip's animation event.
    /// </summary>
    public void AnimEvent()
    {
        OnAnimEvent(Index);
    }
}
