/*
 * A StateMachineBehaviour with no overrides, so it adds no behaviour.
 */
using UnityEngine;

public class SMBInitial : StateMachineBehaviour
{
}
