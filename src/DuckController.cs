/*
 * Moves the duck endlessly between two local heights with DOTween. Each leg takes 1.5 seconds, and
 * its completion callback starts the opposite leg.
 */
using UnityEngine;
using DG.Tweening;

public class DuckController : MonoBehaviour {

	[SerializeField] private Transform tr_Duck;
	[SerializeField] private float duck_HighPoint;
	[SerializeField] private float duck_LowPoint;

	void Start () {
		DuckMoveDown();
	}
	private void DuckMoveDown() {
		tr_Duck.DOLocalMoveY( duck_LowPoint , 1.5f ).OnComplete( DuckMoveUp );
	}
	private void DuckMoveUp() {
		tr_Duck.DOLocalMoveY( duck_HighPoint , 1.5f ).OnComplete( DuckMoveDown );
	}
}
