/*
 * Waits for two taps: the first locks input until an empty DOTween sequence completes and its
 * callback unlocks it, and the second locks input again and loads the next page.
 */
using UnityEngine;
using DG.Tweening;

public class Page8 : PageBehaviour
{
    public override void Progress()
    {
        switch (currentProgress)
        {
            case 0:
                canProgress = false;
                Sequence t = DOTween.Sequence();
                t.OnComplete(()=> {
                    canProgress = true;
                });
                t.Play();
                break;
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;
        }

        currentProgress++;
    }
}
