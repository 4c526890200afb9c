/*
 * The entry point other game code calls to drive the character. Each move is passed on to
 * GameCharacterAction. A loss also notifies GameCharacterTip, and a restart plays a particle
 * effect. Timing queries pass through to the animation layer unchanged.
 */
using UnityEngine;
using DG.Tweening;

public class GameCharacterController : MonoBehaviour {

	[SerializeField] private GameCharacterAction characterAction;
	[SerializeField] private GameCharacterTip characterTip;

	[SerializeField] private ParticleSystem Particle_Restart;

	public void RestartPlay() {
		Particle_Restart.Play();
	}
	public void PlayIdleAnim() {
		characterAction.BackIdle();
	}
	public void PlayGoInDoorAnim() {
		characterAction.GoInDoor();
	}
	/// <summary>
	/// Resets the action, then the tip and its position. Last, it reports the level start as a
	/// 1-based number in text, so MD.gameLevelIndex 0 is sent as "1".
	/// </summary>
	public void Reset() {
		characterAction.Reset();
		characterTip.Reset();
		characterTip.ResetVecter3();
		//游戏数据统计
		TalkingDataManager.BeginGameLevel( (MD.gameLevelIndex + 1).ToString() );
	}

	public void GameLose() {
		characterAction.Mistake();
		characterTip.GameLose();
	}

	public void PickUp() {
		characterAction.PickUp();
	}

	public void GoStraight() {
		//直行
		characterAction.GoStraight();
	}
	public void ReadyGo() {
		//起跑
		characterAction.ReadyGo();
	}
	public void GoStraight_GoUpstaris() {
		//上楼梯
		characterAction.GoStraight_GoUpstaris();
	}
	public void GoLeft() {
		//跳跃左
		characterAction.GoLeft();
	}
	public void GoLeft_GoStraight() {
		//跳跃后直行 
		characterAction.GoLeft_GoStraight();
	}
	public void GoLeft_GoUpstaris() {
		//跳跃后上楼梯
		characterAction.GoLeft_GoUpstaris();
	}
	public void GoRight() {
		//右转
		characterAction.GoRight();
	}
	public void GoRight_GoStraight() {
		//右转后直行
		characterAction.GoRight_GoStraight();
	}
	public void GoRight_GoUpstaris() {
		//右转后上楼梯
		characterAction.GoRight_GoUpstaris();
	}

	#region AnimStateInfo

	/// <summary>
	/// Returns the layer-0 state length from the Animator, not the time elapsed in it.
	/// </summary>
	public float GetCurrentAnimTime() {
		return characterAction.GetCurrentAnimTime();
	}

	public float GetAnimTime( string name ) {
		//动画时间
		return characterAction.GetAnimTime( name );
	}

	#endregion

}
