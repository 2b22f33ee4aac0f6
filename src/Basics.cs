/*
 * Starts DOTween in safe mode with errors-only logging. It then moves two cubes between their
 * start and start + (-2, 2, 0), yoyoing forever, using DOMove for one and the getter/setter
 * DOTween.To for the other.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour {

    public Transform cubeA, cubeB;

    void Start()
    {
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        //Transform.DOMove
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

        //DOTween.To 
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

    }



}
