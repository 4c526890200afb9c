/*
 * Turns game moves into calls on GameCharacterAnim, adding transform resets and timed follow-ups.
 * The moves are walk, jump, climb, pick up, fail and idle. A combined move, such as
 * jump-then-walk, plays the jump at once and starts a coroutine. That coroutine waits the JumpLeft
 * clip's length, then runs the second move. The shared MD.characterStatus becomes Flat on reset
 * and Upstaris when a climb starts. MD.gameModel decides whether the shadow is reset and whether
 * walking lowers the child transform.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GameCharacterAction : MonoBehaviour {

	[SerializeField] private GameCharacterAnim characterAnim;
	[SerializeField] private Transform tr_Character_Child;
	[SerializeField] private Transform tr_CharacterShadow;


	/// <summary>
	/// Clears the status first, then the transforms, then the animations. The animation reset plays
	/// Idle and restarts the random idle timer.
	/// </summary>
	public void Reset() {
		MD.characterStatus = AllEnum.GameCharacterStatus.Flat;
		TransformReset();
		AnimReset();
	}

	#region AnimStateInfo

	/// <summary>
	/// 获取动画当前时间
	/// </summary>
	/// <returns></returns>
	public float GetCurrentAnimTime() {
		return characterAnim.GetCurrentAnimTime();
	}

	/// <summary>
	/// 获取动画时间
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	public float GetAnimTime( string name ) {
		return characterAnim.GetAnimTime( name );
	}


	#endregion

	#region 动作
	/// <summary>
	/// Transform复原
	/// </summary>
	private void TransformReset() {
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		tr_Character_Child.localPosition = Vector3.zero;
		ShadowTransformReset();
	}
	/// <summary>
	/// 影子Transform复原
	/// </summary>
	private void ShadowTransformReset() {
		// Only in Random mode, and only when a shadow transform is assigned, the shadow goes back
		// to 0.03 below its parent's origin.
		if( MD.gameModel == AllEnum.GameModel.Random && tr_CharacterShadow != null ) {
			tr_CharacterShadow.localPosition = new Vector3( 0f , -0.03f , 0f );
			tr_CharacterShadow.localRotation = Quaternion.identity;
		}
	}
	/// <summary>
	/// 动画复原
	/// </summary>
	private void AnimReset() {
		characterAnim.Reset();
	}
	/// <summary>
	/// 起跑
	/// </summary>
	public void ReadyGo() {
		ReadyGoAnim();
	}
	/// <summary>
	/// 回到Idle动作
	/// </summary>
	public void BackIdle() {
		// Plays Idle first, then restarts the 20-second random idle count from zero.
		characterAnim.PlayIdleAnim();
		characterAnim.RandomIdleAnim();
	}
	/// <summary>
	/// 小娜进门
	/// </summary>
	public void GoInDoor() {
		characterAnim.PlayGoInDoorAnim();
	}
	/// <summary>
	/// 小娜捡起物体
	/// </summary>
	public void PickUp() {
		PickUpAnim();
	}
	/// <summary>
	/// 直行
	/// </summary>
	public void GoStraight() {
		WalkAnim();
	}
	/// <summary>
	/// 失败
	/// </summary>
	public void Mistake() {
		MistakeAnim();
	}
	/// <summary>
	/// 上楼梯
	/// </summary>
	public void GoStraight_GoUpstaris() {
		GoUpstarisAnim();
		// Status flips to Upstaris right after the climb is requested, whether this is called
		// directly or at the end of a jump.
		MD.characterStatus = AllEnum.GameCharacterStatus.Upstaris;
	}
	/// <summary>
	/// 跳跃左
	/// </summary>
	public void GoLeft() {
		JumpLeftAnim();
	}
	/// <summary>
	/// 跳跃后直行
	/// </summary>
	public void GoLeft_GoStraight() {
		GoLeft();
		StartCoroutine( IGoLeft_GoStraight() );
	}
	private IEnumerator IGoLeft_GoStraight() {
		// Looks up the JumpLeft clip by name. If no clip has that name, the wait is 0 and the walk
		// starts on the next frame.
		yield return new WaitForSeconds( GetAnimTime( "JumpLeft" ) );
		GoStraight();
	}
	/// <summary>
	/// 跳跃后上楼梯
	/// </summary>
	public void GoLeft_GoUpstaris() {
		GoLeft();
		StartCoroutine( IGoLeft_GoUpstaris() );
	}
	private IEnumerator IGoLeft_GoUpstaris() {
		yield return new WaitForSeconds( GetAnimTime( "JumpLeft" ) );
		GoStraight_GoUpstaris();
	}
	/// <summary>
	/// 跳跃右
	/// </summary>
	public void GoRight() {
		JumpRightAnim();
	}
	/// <summary>
	/// 跳跃右直行
	/// </summary>
	public void GoRight_GoStraight() {
		GoRight();
		StartCoroutine( IGoRight_GoStraight() );
	}
	private IEnumerator IGoRight_GoStraight() {
		// Right jumps wait on the JumpLeft clip length too, so both directions use the same
		// timing.
		yield return new WaitForSeconds( GetAnimTime( "JumpLeft" ) );
		GoStraight();
	}
	/// <summary>
	/// 跳跃右上楼梯
	/// </summary>
	public void GoRight_GoUpstaris() {
		GoRight();
		StartCoroutine( IGoRight_GoUpstaris() );
	}
	private IEnumerator IGoRight_GoUpstaris() {
		// Like the other follow-ups, this waits the JumpLeft length before starting the climb,
		// which also sets the Upstaris status.
		yield return new WaitForSeconds( GetAnimTime( "JumpLeft" ) );
		GoStraight_GoUpstaris();
	}
	#endregion

	#region Anim库

	private void WalkAnim() {
		characterAnim.PlayWalkAnim();
		
		// In Endless mode, a child left more than 0.05 above its base slides linearly back to Y 0
		// over one Walk clip length. For example, at Y 0.5 with a 1-second Walk, it drops 0.5 per
		// second.
		if( tr_Character_Child.localPosition.y > 0.05 && MD.gameModel == AllEnum.GameModel.Endless ) {
			tr_Character_Child.DOLocalMoveY( 0f , GetAnimTime( "Walk" ) ).SetEase( Ease.Linear );
		}
	}

	private void GoUpstarisAnim() {
		characterAnim.PlayGoUpstarisAnim();
	}

	private void JumpLeftAnim() {
		characterAnim.PlayJumpLeftAnim();
	}

	private void JumpRightAnim() {
		characterAnim.PlayJumpRightAnim();
	}

	private void PickUpAnim() {
		characterAnim.PlayPickUpAnim();
	}

	private void ReadyGoAnim() {
		characterAnim.PlayReadyGoAnim();
	}

	private void MistakeAnim() {
		characterAnim.PlayMistakeAnim();
	}
	#endregion
}
