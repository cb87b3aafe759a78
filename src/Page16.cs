/*
 * Replaces ordinary click progression with two buttons. canProgress is cleared on wake, the
 * nothing button calls Progress directly, and the blur button shrinks itself on each press.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Page16 : PageBehaviour
{
    public Button blur;
    public Button nothing;
    private int clickCount = 0;

    public void Awake() 
    {
        canProgress = false;
        blur.onClick.AddListener(BlurClick);
        nothing.onClick.AddListener(NothingClick);
    }

    void NothingClick()
    {
        Progress();
    }

    void BlurClick()
    {
        // The check runs before the increment, so the message first prints on the fourth press. By
        // then the scale is 0.8³ ≈ 0.51 of its start.
        if(clickCount >2)
        {
            print("restart game");
        }
        blur.transform.localScale = blur.transform.localScale*0.8f;
        clickCount++;
    }

    /// <summary>
    /// The first call only advances currentProgress, so the nothing button ends the page on its
    /// second press.
    /// </summary>
    public override void Progress()
    {
        switch (currentProgress)
        {
            case 0:
                canProgress = false;
                break;
            default:
                canProgress = false;
                AudioManager.instance.freakoutSource.DOFade(0,2f);
                // When reachedOut is false, LoadNextPage is called twice in a row instead of once.
                if (GameManager.instance.reachedOut)
                {
                    GameManager.instance.LoadNextPage();
                }
                else
                {
                    GameManager.instance.LoadNextPage();
                    GameManager.instance.LoadNextPage();
                }
                
                break;
        }
        currentProgress++;
    }
}
