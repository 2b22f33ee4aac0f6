using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{

    public Transform target;

    void Start()
    {
        Sequence mySequence = DOTween.Sequence();
        //Tween 1
        mySequence.Append(target.DOMoveY(2, 1));   // Run After Tween End
        //Tween 2
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));    // Run With The Above Animation
        //Tween 3
        mySequence.Append(target.DOScaleY(0.2f, 1));
        //Tween 4
        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration()).SetRelative());   // Insert From Starting

        // Four yoyo loops end on the first frame, since an even count of yoyo loops plays forward
        // and back twice.
        mySequence.SetLoops(4, LoopType.Yoyo);
    }



}
