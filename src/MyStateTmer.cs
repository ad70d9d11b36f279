/*
 * On leaving a state, calls OnNo on the RewardedVideoManger of the object named "RewardedVideo".
 */
using UnityEngine;

public class MyStateTmer : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameObject.Find("RewardedVideo").GetComponent<RewardedVideoManger>().OnNo();
    }
}
