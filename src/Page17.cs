/*
 * Plays a phone-and-ceiling scene over seven dialogue boxes, then returns to the Main scene. Each
 * Progress call runs the case for currentProgress and increments it. The fade cases clear
 * canProgress and set it back to true only from the last callback of their chain, so clicks wait
 * for the whole chain.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Page17 : PageBehaviour
{
    public List<GameObject> dialogueBoxes;
    public Image phoneImage;

    public AudioSource audioSource;
    public Image ceiling;

    public void Awake()
    {
        // Overwrites the inspector value with this object's own AudioSource. That source plays the
        // sound started in case 6 and is faded out in the final step.
        audioSource = GetComponent<AudioSource>();
    }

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
                // The phone fade (1 s), the overlay fade to black (3 s) and the fade back (3 s)
                // run one after another. Box 4 and clicks therefore return about 7 s after this
                // step.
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
                // Box 5 is hidden, the ceiling shown and the sound started while the overlay is
                // fully black, so the change happens out of sight.
                UIManager.instance.overlay.DOFade(1, 3).OnComplete(() =>
                {
                    dialogueBoxes[5].SetActive(false);
                    UIManager.instance.overlay.DOFade(0, 3).OnComplete(() =>
                    {
                        canProgress = true;

                    });
                    ceiling.gameObject.SetActive(true);
                    audioSource.Play();


                });

                break;
            case 7:
                // Box 5 was already hidden in case 6, so this step only shows box 6.
                dialogueBoxes[6].SetActive(true);

                break;
            default:

                canProgress = false;
                // Reached from currentProgress 8 on. While the overlay is black, the page is
                // unloaded, the menu canvas re-enabled and both sources faded; the Main scene
                // loads once the overlay has cleared.
                UIManager.instance.overlay.DOFade(1, 3).OnComplete(() =>
                {
                    GameManager.instance.pages[GameManager.instance.currentPage].Unload();

                    FindObjectOfType<Menu>().canvas.enabled = true;

                    AudioManager.instance.source.DOFade(0, 3);
                    audioSource.DOFade(0, 0.75f);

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
