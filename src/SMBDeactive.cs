/*
 * Returns the animator's GameObject to SmartPool when the tagged state exits.
 */
using UnityEngine;

public class SMBDeactive : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SmartPool.Despawn(animator.gameObject);

    }
}
