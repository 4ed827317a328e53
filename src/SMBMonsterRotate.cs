/*
 * On entering the state, starts the attack on the RotateMonster component that shares the
 * animator's GameObject.
 */
using UnityEngine;

public class SMBMonsterRotate : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<RotateMonster>().CallStartAttack();
    }
}
