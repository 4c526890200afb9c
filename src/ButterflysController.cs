/*
 * Stops every butterfly and then starts them flying, one per frame. Each butterfly gets its array
 * position as its pattern index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButterflysController : MonoBehaviour {
	[SerializeField] private ButterflyController[] butterflyControllers;

	public void Reset() {
		//重置
		ResetButterflys();
		// The coroutine is started and stopped by its name string, so a run still stepping through
		// the array is ended before a new pass begins.
		StopCoroutine( "IPlayButterflyFlyAnim" );
		PlayButterflysFlyAnim();
	}

	private void ResetButterflys() {
		for( int i = 0; i < butterflyControllers.Length; i++ ) {
			butterflyControllers[ i ].Reset();
		}
	}

	private void PlayButterflysFlyAnim() {
		//蝴蝶开始飞行
		StartCoroutine( "IPlayButterflyFlyAnim" );
	}

	private IEnumerator IPlayButterflyFlyAnim() {
		for( int i = 0; i < butterflyControllers.Length; i++ ) {
			// Element 0 gets index 0, so it plays the plain loop, as does every element from the
			// seventh on.
			butterflyControllers[ i ].PlayFlyPeiceAnim( i );
			yield return null;
		}
	}
}
