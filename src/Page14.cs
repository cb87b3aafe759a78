/*
 * Steps through three dialogue boxes, one per Progress call. After that it fades the shared UI
 * overlay to opaque and switches GameManager to the next page in its list. Each call runs the case
 * for currentProgress and then increments it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Page14 : PageBehaviour
{
    public List<GameObject> dialogueBoxes;
    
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
            default:
                canProgress = false;
                // After the 2.5 s fade, the current page is unloaded and the next one loaded
                // before currentPage is incremented. Both lookups depend on this order.
                UIManager.instance.overlay.DOFade(1, 2.5f).OnComplete(() =>
                {
                    GameManager.instance.pages[GameManager.instance.currentPage].Unload();
                    GameManager.instance.pages[GameManager.instance.currentPage + 1].Load();
                    GameManager.instance.currentPage++;

                });
                break;

            
        }
        currentProgress++;
    }
}
