/*
 * When the Animator leaves the right-jump state, this switches it to Walk or GoUpstaris if the
 * matching static flag is set. The flag is cleared first, so each one acts on a single exit.
 */
using UnityEngine;

public class GameCharacterAnimState_JumpRight : StateMachineBehaviour {

	//OnStateEnter 在目前动画阶段进入时调用此方法
	public override void OnStateEnter( Animator animator , AnimatorStateInfo stateInfo , int layerIndex ) {
		base.OnStateEnter( animator , stateInfo , layerIndex );
	}

	//OnStateExit 在目前动画阶段退出时调用此方法
	public override void OnStateExit( Animator animator , AnimatorStateInfo stateInfo , int layerIndex ) {
		// Walk is checked before GoUpstaris. If both flags are set, only Walk plays and the climb
		// flag stays set for the next exit.
		if( GameCharacterAnimStateMachine.bool_IsJumpRightGoStraight ) {
			GameCharacterAnimStateMachine.bool_IsJumpRightGoStraight = false;
			animator.Play( "Walk" );
			return;
		}
		if( GameCharacterAnimStateMachine.bool_IsJumpRightGoUpstaris ) {
			GameCharacterAnimStateMachine.bool_IsJumpRightGoUpstaris = false;
			animator.Play( "GoUpstaris" );
			return;
		}
		base.OnStateExit( animator , stateInfo , layerIndex );
	}
}
