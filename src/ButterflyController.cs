/*
 * Drives one butterfly's legacy Animation component. By default it plays a looping Fly clip.
 * PlayFlyPeiceAnim can instead start a one-shot Fly2, Fly3 or Fly4 clip in a coroutine on this
 * component. Once that clip's length has passed, the coroutine hands back to the looping Fly.
 * Reset stops whatever is playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButterflyController : MonoBehaviour {

	[SerializeField] private Animation anim_Fly;

	public void Reset() {
		anim_Fly.Stop();
	}

	/// <summary>
	/// 蝴蝶飞
	/// </summary>
	public void PlayFlyAnim() {
		anim_Fly.Play( "Fly" );
		anim_Fly.wrapMode = WrapMode.Loop;
	}

	/// <summary>
	/// Index 1 and 4 pick Fly4, 2 and 5 pick Fly2, and 3 picks Fly3. An index of 0, below 0 or
	/// above 5 goes straight to the looping Fly.
	/// </summary>
	public void PlayFlyPeiceAnim(int index) {
		//根据谱面{1,4,2,3,4,2}; 采用的飞行动画
		switch( index ) {
			case 1:
				StartCoroutine(PlayFly4Anim());
				break;
			case 2:
				StartCoroutine(PlayFly2Anim());
				break;
			case 3:
				StartCoroutine(PlayFly3Anim());
				break;
			case 4:
				StartCoroutine(PlayFly4Anim());
				break;
			case 5:
				StartCoroutine(PlayFly2Anim());
				break;
			default:
				PlayFlyAnim();
				break;
		}
	}
	/// <summary>
	/// 播放飞行动画Fly2
	/// </summary>
	/// <returns></returns>
	private IEnumerator PlayFly2Anim() {
		anim_Fly.Play( "Fly2" );
		
		// Waits the clip's length in scaled game time, then falls back to the looping Fly.
		yield return new WaitForSeconds( anim_Fly[ "Fly2" ].length );

		PlayFlyAnim();
	}

	/// <summary>
	/// 播放飞行动画Fly3
	/// </summary>
	/// <returns></returns>
	private IEnumerator PlayFly3Anim() {
		anim_Fly.Play( "Fly3" );

		yield return new WaitForSeconds( anim_Fly[ "Fly3" ].length );

		PlayFlyAnim();
	}

	/// <summary>
	/// 播放飞行动画Fly4
	/// </summary>
	/// <returns></returns>
	private IEnumerator PlayFly4Anim() {
		anim_Fly.Play( "Fly4" );

		yield return new WaitForSeconds( anim_Fly[ "Fly4" ].length );

		PlayFlyAnim();
	}

}
