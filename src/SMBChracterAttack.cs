/*
 * Resets the animator's playback speed to 1 whenever this attack state exits.
 */
using UnityEngine;

public class SMBChracterAttack : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.speed = 1;
    }
}
