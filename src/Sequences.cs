/*
 * Builds a DOTween sequence at start: a rise with rotation, then a Y squash, plus a relative X
 * move inserted at 0. That move lasts the 2 seconds s.Duration() reports at that point, and the
 * whole sequence plays four times as a yoyo.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour {
    public Transform target;

	void Start () {
        Sequence s = DOTween.Sequence();

        s.Append(target.DOMoveY(2, 1))
            .Join(target.DORotate(new Vector3(0, 135, 0), 1))
            .Append(target.DOScaleY(0.2f, 1))
            .Insert(0, target.DOMoveX(4, s.Duration()).SetRelative())
            .SetLoops(4, LoopType.Yoyo);

    }


}
