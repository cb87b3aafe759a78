/*
 * Steps through a short dialogue beside a character portrait, with each tap hiding the previous
 * box and showing the next. Step 2 fades the portrait in over one second and locks input until the
 * fade ends. Step 4 swaps in the cigarette sprite and plays the lighter sound, and the tap after
 * step 5 loads the next page. Needs at least five dialogue boxes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Page9 : PageBehaviour
{
    public List<GameObject> dialogueBoxes;
    public Image vivienneImage;
    public Sprite vivienneCig;

    public AudioClip lighterSound;

    /// <summary>
    /// Fades the shared freakout source's volume to 0.4 over two seconds as soon as the page object
    /// wakes.
    /// </summary>
    private void Awake()
    {
        AudioManager.instance.freakoutSource.DOFade(0.4f, 2);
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
                break;
            
            case 2:
                canProgress = false;

                vivienneImage.DOFade(1, 1).OnComplete(() => {
                    canProgress = true;
                });
                
                break;

            case 3:
                dialogueBoxes[1].SetActive(false);
                dialogueBoxes[2].SetActive(true);
                break;

            case 4:
                dialogueBoxes[2].SetActive(false);
                dialogueBoxes[3].SetActive(true);

                vivienneImage.sprite = vivienneCig;

                AudioManager.instance.source.PlayOneShot(lighterSound);
                break;

            case 5:
                dialogueBoxes[3].SetActive(false);
                dialogueBoxes[4].SetActive(true);
                break;
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;
        }

        currentProgress++;
    }
}
