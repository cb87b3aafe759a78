/*
 * On wake, fades the freakout audio source to 0.2 volume over 2 s. It then shows two dialogue
 * boxes in turn, and on the third Progress call clears canProgress and asks GameManager for the
 * next page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections.Generic;

public class Page15 : PageBehaviour
{
    public List<GameObject> dialogueBoxes;


    public void Awake()
    {
        AudioManager.instance.freakoutSource.DOFade(0.2f,2f);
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
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;
                
        }
        currentProgress++;
    }
}
