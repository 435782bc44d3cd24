/*
 * Animator state behaviour whose exit callback does nothing when the state ends.
 */
using UnityEngine;

public class HitBehaviour : StateMachineBehaviour {

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	}
}
