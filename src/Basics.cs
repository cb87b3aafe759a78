/*
 * Shows two ways to make the same DOTween move: a DOMove shortcut on cubeA and a getter/setter
 * tween on cubeB. Both move relative to the start position and loop forever back and forth.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Basics : MonoBehaviour
{
    public Transform cubeA, cubeB;
  

    void Start()
    {
        #region DOTween
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        cubeA.DOMove(new Vector3(-2, 2, 0), 1)
                .SetRelative()
                .SetLoops(-1, LoopType.Yoyo);


        DOTween.To(()=> cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
                .SetRelative()
                .SetLoops(-1, LoopType.Yoyo);
        #endregion
    }


}
