/*
 * When the state exits, activates the assigned uiObjDeactive object by calling SetActive(true).
 */
using UnityEngine;

public class SMBUIDeactive : StateMachineBehaviour
{
    public GameObject uiObjDeactive;

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        uiObjDeactive.SetActive(true);
    }
}
