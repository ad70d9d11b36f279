/*
 * On leaving an Animator state, sends OnCompleteAnimation to the animated object and, if
 * SendToParent is set, to its parent and that parent's ancestors; neither send requires a
 * receiver.
 */
using UnityEngine;

public class MyStateBehavior : StateMachineBehaviour {


	public bool SendToParent;
	
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
	}


	 override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		
		animator.gameObject.SendMessage("OnCompleteAnimation", SendMessageOptions.DontRequireReceiver);
		if (SendToParent) {
			animator.transform.parent.gameObject.SendMessageUpwards("OnCompleteAnimation", SendMessageOptions.DontRequireReceiver);
		}
	}

}
