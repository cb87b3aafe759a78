/*
 * Plays a phone-and-ceiling scene over eight dialogue boxes and then reloads the Main scene, with
 * no audio source of its own. Each Progress call runs the case for currentProgress and increments
 * it. Steps built on chained fades hold canProgress false until the innermost completion callback
 * restores it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Page18 : PageBehaviour
{
    public List<GameObject> dialogueBoxes;
    public Image phoneImage;

    public Image ceiling;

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

                phoneImage.DOFade(1, 1f);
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
                canProgress = false;
                dialogueBoxes[3].SetActive(false);
                // Three fades run in order: the phone fades out over 1 s, the overlay fades to
                // black over 3 s, then it fades back over 3 s. Box 4 and clicks come back after
                // about 7 s.
                phoneImage.DOFade(0, 1f).OnComplete(()=>
                {
                    UIManager.instance.overlay.DOFade(1, 3).OnComplete(()=>
                    {
                        UIManager.instance.overlay.DOFade(0, 3).OnComplete(() =>
                        {
                            dialogueBoxes[4].SetActive(true);
                            canProgress = true;
                        });
                    });

                });

                break;
            case 5:
                dialogueBoxes[4].SetActive(false);
                dialogueBoxes[5].SetActive(true);
                break;
            case 6:
                canProgress = false;
                // Box 5 is hidden and the ceiling shown while the overlay is opaque. Clicks return
                // only once it has faded back over 3 s.
                UIManager.instance.overlay.DOFade(1, 3).OnComplete(() =>
                {
                    dialogueBoxes[5].SetActive(false);
                    UIManager.instance.overlay.DOFade(0, 3).OnComplete(() =>
                    {
                        canProgress = true;

                    });
                    ceiling.gameObject.SetActive(true);


                });

                break;
            case 7:
                // Box 5 was hidden in case 6, so only box 6 needs showing here.
                dialogueBoxes[6].SetActive(true);

                break;
            case 8:
                dialogueBoxes[6].SetActive(false);
                dialogueBoxes[7].SetActive(true);
                break;
            default:

                // Reached from currentProgress 9 on. The page is unloaded and the menu canvas
                // re-enabled under the black overlay, and the music fades while the overlay clears
                // before Main is loaded.
                canProgress = false;
                UIManager.instance.overlay.DOFade(1, 3).OnComplete(() =>
                {
                    GameManager.instance.pages[GameManager.instance.currentPage].Unload();


                    FindObjectOfType<Menu>().canvas.enabled = true;

                    AudioManager.instance.source.DOFade(0, 3);

                    UIManager.instance.overlay.DOFade(0, 3).OnComplete(() =>
                    {
                        SceneManager.LoadScene("Main");
                    });


                });
                break;

        }
        currentProgress++;
    }
}
