/*
 * Drives a character's Animator from gameplay calls: kick and kicking checks compare layer 0's
 * current state hash, and going idle shrinks the collider on the Player-tagged object's
 * controller.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {
	
	private int kickHash = Animator.StringToHash("Kick");
	private int idleStateHash = Animator.StringToHash("Base Layer.Idle");
	private int kickStateHash = Animator.StringToHash("Base Layer.Kick");
	private Animator anim;
	private playerController pc;

	public bool isKicking() {
		if(anim.GetCurrentAnimatorStateInfo(0).nameHash == kickStateHash) {
			return true;
		}
		return false;
	}

	void Start() {
		pc = GameObject.FindWithTag("Player").GetComponent<playerController>();
		anim = GetComponent<Animator>();
	}

	public void endKick() {
	}

	/// <summary>
	/// A kick starts only from Idle; requests made in any other state are ignored.
	/// </summary>
	public void kick() {
		if(anim.GetCurrentAnimatorStateInfo(0).nameHash == idleStateHash) {
			anim.SetTrigger(kickHash);
		}
	}

	public void getHit() {
		anim.SetBool ("getHit", true);
	}

	public void goIdle() {
		pc.shrinkCollider();
	}

}
