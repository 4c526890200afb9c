/*
 * Plays named states on the character's Animator. In the Random game mode it plays the same state
 * on a separate shadow Animator. A looping coroutine plays one of three alternate idles every 20
 * seconds, but only while the game status is idle. The class also resets the character transform
 * and answers timing queries. These give the length of the current state, or the length of a clip
 * looked up by name in the controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameCharacterAnim : MonoBehaviour {

	[SerializeField] private Animator animator;
	[SerializeField] private Animator animatorShadow;
	[SerializeField] private Transform tr_Character;
	[SerializeField] private Transform tr_CharacterShadow;

	/// <summary>
	/// Plays Idle and restarts the idle timer, then sets the character's local position and
	/// rotation back to the origin. The shadow is reset only in Random mode.
	/// </summary>
	public void Reset() {
		PlayIdleAnim();
		RandomIdleAnim();
		tr_Character.localPosition = Vector3.zero;
		tr_Character.localRotation = Quaternion.identity;
		ResetShadowTransform();
	}

	/// <summary>
	/// 随机Idle动作
	/// </summary>
	public void RandomIdleAnim() {
		// Stopping by name and then starting again restarts the 20-second count and keeps a single
		// timer loop running.
		StopCoroutine( "IPlayRandomIdleAnim" );
		StartCoroutine( "IPlayRandomIdleAnim" );
	}
	private IEnumerator IPlayRandomIdleAnim() {
		while( true ) {
			yield return new WaitForSeconds( 20f );
			// Every 20 seconds plays a random idle only while the game is idle.
			if( MD.gameStatus == AllEnum.GameStatus.GameIdle ) {
				PlayRandomIdleAnim();
			}
		}
	}
	private void PlayRandomIdleAnim() {
		// Integer Random.Range leaves out its upper bound, so 0, 1 and 2 pick Idle2, Idle3 and
		// Idle4 with equal odds.
		switch( Random.Range( 0 , 3 ) ) {
			case 0:
				PlayIdle2Anim();
				break;
			case 1:
				PlayIdle3Anim();
				break;
			case 2:
				PlayIdle4Anim();
				break;
		}
	}

	/// <summary>
	/// 播放Idle动画
	/// </summary>
	public void PlayIdleAnim() {
		animator.Play( "Idle" );
		ShadowMove( "Idle" );
	}
	public void PlayIdle2Anim() {
		animator.Play( "Idle2" );
		ShadowMove( "Idle2" );
	}
	public void PlayIdle3Anim() {
		animator.Play( "Idle3" );
		ShadowMove( "Idle3" );
	}
	public void PlayIdle4Anim() {
		animator.Play( "Idle4" );
		ShadowMove( "Idle4" );
	}
	/// <summary>
	/// 小娜进门
	/// </summary>
	public void PlayGoInDoorAnim() {
		// Unlike the other plays, this one does not pass the state on to the shadow animator.
		animator.Play( "GoInDoor" );
	}
	/// <summary>
	/// 播放直行动画
	/// </summary>
	public void PlayWalkAnim() {
		StartCoroutine( PlayWalkIdleAnim() );
	}

	private IEnumerator PlayWalkIdleAnim() {
		animator.Play( "ReadyGo" );
		ShadowMove( "ReadyGo" );
		// ReadyGo is held for exactly one frame, so Walk is always entered right after ReadyGo.
		yield return null;
		animator.Play( "Walk" );
		ShadowMove( "Walk" );
	}
	/// <summary>
	/// 播放跳跃动画
	/// </summary>
	public void PlayJumpLeftAnim() {
		animator.Play( "JumpLeft" );
		ShadowMove( "JumpLeft" );
	}
	/// <summary>
	/// 播放跳跃右动画
	/// </summary>
	public void PlayJumpRightAnim() {
		animator.Play( "JumpRight" );
		ShadowMove( "JumpRight" );
	}
	/// <summary>
	/// 转换动作为上楼梯
	/// </summary>
	public void PlayGoUpstarisAnim() {
		animator.Play( "GoUpstaris" );
		ShadowMove( "GoUpstaris" );
	}
	/// <summary>
	/// 转换动作为失败
	/// </summary>
	public void PlayMistakeAnim() {
		animator.Play( "Mistake" );
		ShadowMove( "Mistake" );
	}
	/// <summary>
	/// 捡起动作
	/// </summary>
	public void PlayPickUpAnim() {
		animator.Play( "PickUp" );
		ShadowMove( "PickUp" );
	}

	//==小娜阴影动画==//

	private void ShadowMove( string animName ) {
		// The shadow follows only in Random mode and only when a shadow Animator is assigned.
		// Otherwise the call does nothing.
		if( MD.gameModel == AllEnum.GameModel.Random && animatorShadow != null ) {
			animatorShadow.Play( animName );
		}
	}

	private void ResetShadowTransform() {
		if( MD.gameModel == AllEnum.GameModel.Random && tr_CharacterShadow != null ) {
			tr_CharacterShadow.localPosition = new Vector3( 0f , -0.03f , 0f );
			tr_CharacterShadow.localRotation = Quaternion.identity;
		}
	}

	/// <summary>
	///	小娜起跑时y轴坐标
	/// </summary>
	public void PlayReadyGoAnim() {
		// Plays no animation state. It only snaps the character's local Y to 0 and keeps X and Z.
		tr_Character.localPosition = new Vector3( tr_Character.localPosition.x , 0 , tr_Character.localPosition.z );
	}
	//==结束==//

	/// <summary>
	/// 获取当前播放时间
	/// </summary>
	/// <returns></returns>
	public float GetCurrentAnimTime() {
		// Returns the full length of the state now playing on layer 0, not how far it has played.
		return animator.GetCurrentAnimatorStateInfo( 0 ).length;
	}

	/// <summary>
	/// 获取动画时间
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	public float GetAnimTime( string name ) {
		// Searches the controller's clips in order for an exact name match, and the first match
		// wins. A name with no clip returns 0, which the callers then use as a zero wait.
		for( int i = 0; i < animator.runtimeAnimatorController.animationClips.Length; i++ ) {
			if( animator.runtimeAnimatorController.animationClips[ i ].name == name ) {
				return animator.runtimeAnimatorController.animationClips[ i ].length;
			}
		}
		return 0f;
	}
}
