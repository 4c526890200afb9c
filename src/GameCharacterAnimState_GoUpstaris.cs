/*
 * A state behaviour for the climbing state whose enter and exit hooks only call the base
 * implementations, adding nothing of their own.
 */
using UnityEngine;

public class GameCharacterAnimState_GoUpstaris : StateMachineBehaviour {
	//OnStateEnter 在目前动画阶段进入时调用此方法
	public override void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex ) {
		base.OnStateEnter( animator , stateInfo , layerIndex );
	}
	//OnStateExit 在目前动画阶段退出时调用此方法
	public override void OnStateExit( Animator animator , AnimatorStateInfo stateInfo , int layerIndex ) {
		base.OnStateExit( animator , stateInfo , layerIndex );
	}
}
