/*
 * On entering the sub-state machine, fires one of numberAnimationRandom transitions, chosen at
 * random, through AnimatorParams.
 */
using UnityEngine;

public class RandomSubStateManchine : StateMachineBehaviour
{
    public AnimatorParams.AnimaParam animParam;
    public int numberAnimationRandom;

    public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        base.OnStateMachineEnter(animator, stateMachinePathHash);
        // Integer Random.Range excludes the upper bound: 3 yields 0, 1 or 2.
        int randomAnim = Random.Range(0, numberAnimationRandom);
        AnimatorParams.SetTriggerStateTransition(animator, animParam, randomAnim);
    }
}
