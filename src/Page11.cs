/*
 * Page with a single step: step 0 clears canProgress and sets it again when its DOTween sequence
 * completes; the next Progress call clears it and requests the next page.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Page11 : PageBehaviour
{

    public override void Progress()
    {
        switch (currentProgress)
        {
          
            case 0:
                canProgress = false;

                var mySequence = DOTween.Sequence();
              
                mySequence.OnComplete(delegate
                {
                    canProgress = true;
                });
                mySequence.Play();
                break;

            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;

        }

        currentProgress++;


    }
}
