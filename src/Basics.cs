/*
 * At start, initializes DOTween and moves two cubes by the same relative offset in endless yoyo
 * loops: one through DOMove, the other through a getter and setter.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour {
    
    public Transform cubeA;
    public Transform cubeB;

	// Use this for initialization
	void Start () {
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

        DOTween.To(() => cubeB.position,x=> cubeB.position = x, new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
	}

}
