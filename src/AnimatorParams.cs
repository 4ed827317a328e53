using UnityEngine;

public static class AnimatorParams
{
    /// <summary>
    /// The animator's integer parameters by which a sub-state machine picks a random state.
    /// </summary>
    public enum AnimaParam
    {
        RandomIndex
    }

    public static void SetTriggerStateTransition(Animator animator, AnimaParam param, int index)
    {
        animator.SetInteger(param.ToString(), index);
    }
}
