/*
 * Steps through this page's dialogue. Each Progress call acts on currentProgress and then
 * increments it, usually swapping one dialogue box for the next. One step fades the shared overlay
 * in over two seconds, hides vivienneImage, then fades the overlay out over three seconds. After
 * the last box, the default case clears canProgress and asks GameManager for the next page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Page10 : PageBehaviour
{
    public List<GameObject> dialogueBoxes;
    public Image vivienneImage;

    public override void Progress()
    {
        switch (currentProgress)
        {
            case 0:
                dialogueBoxes[0].SetActive(true);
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
                // Unlike Page1's fade steps, this step does not clear canProgress while the
                // overlay is fading.
                dialogueBoxes[3].SetActive(false);

                UIManager.instance.overlay.DOFade(1, 2f).OnComplete(delegate
                {
                    UIManager.instance.overlay.DOFade(0, 3f);
                    // The image is hidden as the fade-out starts, while the overlay is still at
                    // full alpha.
                    vivienneImage.enabled = false;

                });

                break;
            case 5:
                
                // This step only shows box 4, because the step before hid box 3 without showing
                // another box.
                dialogueBoxes[4].SetActive(true);
                break;
            case 6:
                dialogueBoxes[4].SetActive(false);
                dialogueBoxes[5].SetActive(true);
                break;
            case 7:
                dialogueBoxes[5].SetActive(false);
                dialogueBoxes[6].SetActive(true);
                break;
            case 8:
                dialogueBoxes[6].SetActive(false);
                dialogueBoxes[7].SetActive(true);
                break;
            case 9:
                dialogueBoxes[7].SetActive(false);
                dialogueBoxes[8].SetActive(true);
                break;
            case 10:
                dialogueBoxes[8].SetActive(false);
                dialogueBoxes[9].SetActive(true);
                break;
            case 11:
                dialogueBoxes[9].SetActive(false);
                dialogueBoxes[10].SetActive(true);
                break;
            case 12:
                dialogueBoxes[10].SetActive(false);
                dialogueBoxes[11].SetActive(true);
                break;
            case 13:
                dialogueBoxes[11].SetActive(false);
                dialogueBoxes[12].SetActive(true);
                break;
            case 14:
                dialogueBoxes[12].SetActive(false);
                dialogueBoxes[13].SetActive(true);
                break;
            case 15:
                dialogueBoxes[13].SetActive(false);
                dialogueBoxes[14].SetActive(true);
                break;
            // Reached when currentProgress is 16, after box 14, the fifteenth box, has been shown;
            // dialogueBoxes therefore needs 15 entries.
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;

        }

        currentProgress++;

    }
}
