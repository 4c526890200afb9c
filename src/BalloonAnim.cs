using UnityEngine;

public class BalloonAnim : MonoBehaviour {

	/// <summary>
	/// Each method plays a named state, so the controller must have Close, Open and Fly states.
	/// </summary>
	[SerializeField] private Animator animtor;
	/// <summary>
	/// 播放关闭动画
	/// </summary>
	public void PlayCloseAnim() {
		animtor.Play( "Close" );
	}
	/// <summary>
	/// 播放开启动画
	/// </summary>
	public void PlayOpenAnim() {
		animtor.Play( "Open" );
	}
	/// <summary>
	/// 播放飞翔动画
	/// </summary>
	public void PlayFlyAnim() {
		animtor.Play( "Fly" );
	}
	/// <summary>
	/// 停止飞翔动画
	/// </summary>
	public void StopFlyAnim() {
		// Stopping the flight plays the open balloon again.
		animtor.Play( "Open" );
	}
}
