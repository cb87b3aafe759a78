/*
 * Builds one DOTween sequence on target: it rises while rotating, then flattens. A relative X move
 * is inserted at time zero and spans the whole two-second timeline. The sequence plays four times,
 * alternating direction.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        var mySequence = DOTween.Sequence();
        mySequence.Append(target.DOMoveY(2, 1));
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        mySequence.Append(target.DOScaleY(0.2f, 1));
        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration())
            .SetRelative());

        mySequence.SetLoops(4, LoopType.Yoyo);
    }
}
