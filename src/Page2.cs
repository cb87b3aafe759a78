/*
 * Plays a coffee scene by stepping through dialogue boxes one per Progress call. Some steps also
 * run DOTween sequences that hold canProgress false until they complete. On wake, the partner
 * images are given alternate sprites depending on the love interest. Box 0 is expected to be
 * showing already, because the first call hides it and shows box 1. After box 23, the page asks
 * GameManager for the next one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class Page2 : PageBehaviour
{
    public Image partnerImageBack;
    public Sprite taylorSpriteBack;

    public Image partnerImageFront;
    public Sprite taylorSpriteFront;

    public Image coffeeCup;
    public Image coffeeSpill;
    public Image sinkImage;


    public List<GameObject> dialogueBoxes;

    /// <summary>
    /// Both sprites are swapped for Male or Any; other love interests keep the sprites set in the
    /// scene.
    /// </summary>
    public void Awake()
    {
        if (GameManager.instance.loveInterest == Love.Male || GameManager.instance.loveInterest == Love.Any)
        {
            partnerImageBack.sprite = taylorSpriteBack;
        }

        if (GameManager.instance.loveInterest == Love.Male || GameManager.instance.loveInterest == Love.Any)
        {
            partnerImageFront.sprite = taylorSpriteFront;
        }
    }

    public override void Progress()
    {
        switch (currentProgress)
        {
            // Through case 9, case n hides box n and shows box n+1; for example, case 4 swaps box
            // 4 for box 5.
            case 0:
                dialogueBoxes[0].SetActive(false);
                dialogueBoxes[1].SetActive(true);
                break;
            case 1:
                dialogueBoxes[1].SetActive(false);
                dialogueBoxes[2].SetActive(true);
                break;
            case 2:
                dialogueBoxes[2].SetActive(false);
                dialogueBoxes[3].SetActive(true);
                break;
            case 3:
                dialogueBoxes[3].SetActive(false);
                dialogueBoxes[4].SetActive(true);
                break;
            case 4:
                dialogueBoxes[4].SetActive(false);
                dialogueBoxes[5].SetActive(true);
                break;
            case 5:
                dialogueBoxes[5].SetActive(false);
                dialogueBoxes[6].SetActive(true);
                break;
            case 6:
                dialogueBoxes[6].SetActive(false);
                dialogueBoxes[7].SetActive(true);

                break;
            case 7:
                dialogueBoxes[7].SetActive(false);
                dialogueBoxes[8].SetActive(true);
                break;
            case 8:
                dialogueBoxes[8].SetActive(false);
                dialogueBoxes[9].SetActive(true);
                break;
            case 9:
                dialogueBoxes[9].SetActive(false);
                dialogueBoxes[10].SetActive(true);

                break;
            case 10:

                //Change Image
                canProgress = false;
                dialogueBoxes[10].SetActive(false);
                dialogueBoxes[11].SetActive(true);

                // The back image fades out over 0.3 s and is then disabled, while the front image
                // is enabled at once and faded in by its own sequence.
                partnerImageBack.DOFade(0, 0.3f).OnComplete(() =>
                {
                    partnerImageBack.enabled = false;
                });


                partnerImageFront.enabled = true;

                // The front fade (0.3 s), a 0.3 s pause and the cup fade (0.75 s) run in order, so
                // clicks return after about 1.35 s.
                Sequence flashSequence = DOTween.Sequence();
                flashSequence.Append(partnerImageFront.DOFade(1, 0.3f));
                flashSequence.AppendInterval(0.3f);
                flashSequence.Append(coffeeCup.DOFade(1,0.75f));
                flashSequence.OnComplete(()=>canProgress = true);
                flashSequence.Play();

                break;
            // Cases 11 through 19 go back to swapping box n for box n+1.
            case 11:
                dialogueBoxes[11].SetActive(false);
                dialogueBoxes[12].SetActive(true);
                break;
            case 12:
                dialogueBoxes[12].SetActive(false);
                dialogueBoxes[13].SetActive(true);
                break;
            case 13:
                dialogueBoxes[13].SetActive(false);
                dialogueBoxes[14].SetActive(true);
                break;
            case 14:
                dialogueBoxes[14].SetActive(false);
                dialogueBoxes[15].SetActive(true);
                break;
            
            case 15:
                dialogueBoxes[15].SetActive(false);
                dialogueBoxes[16].SetActive(true);
                break;
            case 16:
                dialogueBoxes[16].SetActive(false);
                dialogueBoxes[17].SetActive(true);
                break;

            case 17:
                dialogueBoxes[17].SetActive(false);
                dialogueBoxes[18].SetActive(true);
                break;
            case 18:
                dialogueBoxes[18].SetActive(false);
                dialogueBoxes[19].SetActive(true);
                break;
            case 19:
                dialogueBoxes[19].SetActive(false);
                dialogueBoxes[20].SetActive(true);
                break;
            case 20:
                canProgress = false;
                dialogueBoxes[20].SetActive(false);
                dialogueBoxes[21].SetActive(true);

                // Box 21 is already showing; clicks return once the front image has faded out over
                // 0.5 s.
                Sequence frontFadeSequence = DOTween.Sequence();
                frontFadeSequence.Append(partnerImageFront.DOFade(0,0.5f));
                frontFadeSequence.OnComplete(()=>canProgress = true);
                frontFadeSequence.Play();
                break;
            case 21:
                dialogueBoxes[21].SetActive(false);
                dialogueBoxes[22].SetActive(true);
                break;
            // Box 22 stays visible and canProgress is not cleared in this step. The sequence sets
            // canProgress to true after a 1 s pause, a 1 s cup fade and a 1 s front-image fade,
            // about 3 s in all.
            case 22:
                partnerImageBack.enabled = false;
                partnerImageFront.enabled = true;
                Sequence sequence = DOTween.Sequence();
                sequence.AppendInterval(1f);
                sequence.Append(coffeeCup.DOFade(1, 1f));
                sequence.Append(partnerImageFront.DOFade(0, 1f));
                sequence.OnComplete(()=>canProgress = true);
                sequence.Play();
                break;
            case 23:
                canProgress = false;
                Sequence spillSequence = DOTween.Sequence();
                // The box swap and sink reveal run in the first tween's own completion callback,
                // when the overlay is fully opaque. That keeps them out of sight before the
                // overlay fades back over 1 s and the spill fades in over 1 s.
                spillSequence.Append(
                    UIManager.instance.overlay.DOFade(1, 1).OnComplete(() =>
                {
                    dialogueBoxes[22].SetActive(false);
                    dialogueBoxes[23].SetActive(true);
                    sinkImage.enabled = true;
                })

                );

                spillSequence.Append(UIManager.instance.overlay.DOFade(0, 1));
                spillSequence.Append(coffeeSpill.DOFade(1,1));
                // Clicks stay blocked until the fade, spill and return finish.
                spillSequence.OnComplete(()=>canProgress = true);
                spillSequence.Play();
                break;
            // Reached from currentProgress 24 on.
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;
        }
        // Incremented after every case, so any later call also falls into the default case.
        currentProgress++;
    }
}
