/*
 * Starts and stops one serialized particle system when other scripts ask it to.
 */
using UnityEngine;

public class BalloonParticle : MonoBehaviour {

	[SerializeField] private ParticleSystem balloonSystem;

	public void PlayBalloonParticle() {
		balloonSystem.Play();
	}

	public void StopBalloonParticle() {
		balloonSystem.Stop();
	}
}
