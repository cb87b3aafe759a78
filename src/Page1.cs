/*
 * Steps through page one's script. Each Progress call runs the step for currentProgress and then
 * increments it, moving through dialogue boxes and a phone image fade. Fade steps clear
 * canProgress and set it again in the tween's completion callback. After the last step it requests
 * the next page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Page1 : PageBehaviour
{
    public Image phoneImage;
    public List<GameObject> dialogueBoxes;

    public override void Progress()
    {     

        switch (currentProgress)
        {
            case 0:
                // Each text step hides the previous box and shows the next, so only one box is
                // visible at a time; dialogueBoxes needs at least six entries.
                dialogueBoxes[0].SetActive(true);
                print("test");
                break;
            case 1:
                dialogueBoxes[0].SetActive(false);
                dialogueBoxes[1].SetActive(true);
                break;
            case 2:
                dialogueBoxes[1].SetActive(false);
                dialogueBoxes[2].SetActive(true);
                break;
            case 3:
                dialogueBoxes[2].SetActive(false);
                dialogueBoxes[3].SetActive(true);
                break;
            case 4:
                dialogueBoxes[3].SetActive(false);
                dialogueBoxes[4].SetActive(true);
                break;
            case 5:
                // canProgress stays false for the one-second fade-in and is set back to true in
                // OnComplete.
                canProgress = false;
                dialogueBoxes[4].SetActive(false);
                var mySequence = DOTween.Sequence();
                mySequence.Append(phoneImage.DOFade(1, 1));
                mySequence.OnComplete(delegate
                {
                    canProgress = true;
                });
                mySequence.Play();
                break;

            case 6:
                canProgress = false;
                var phoneFadeOut = DOTween.Sequence();
                phoneFadeOut.Append(phoneImage.DOFade(0, 1));
                phoneFadeOut.OnComplete(delegate
                {
                    // Box 5 appears only after the phone has finished fading out.
                    dialogueBoxes[5].SetActive(true);
                    canProgress = true;
                });
                phoneFadeOut.Play();
                break;
            case 7:
                dialogueBoxes[5].SetActive(false);
                break;
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;

        }

        currentProgress++;

       
    }
}
