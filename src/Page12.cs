/*
 * Offers a choice between lettuce and water before two dialogue boxes. Step 0 shows both buttons
 * and clears canProgress; only choosing water sets it again and runs Progress itself to reach step
 * 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Page12 : PageBehaviour
{

    public List<GameObject> dialogueBoxes;
    public Button lettuce, water;

    public void Awake()
    {
        water.onClick.AddListener(SelectWater);
        lettuce.onClick.AddListener(delegate
        {
            // Lettuce only hides its own button and leaves canProgress false, so the page keeps
            // waiting for water.
            lettuce.gameObject.SetActive(false);
        });
    }

    void SelectWater()
    {
        water.gameObject.SetActive(false);
        lettuce.gameObject.SetActive(false);
        canProgress = true;
        // Calling Progress here shows dialogue box 0 at once, so the water click also counts as
        // the next step.
        Progress();
    }

    public override void Progress()
    {
        switch (currentProgress)
        {
            case 0:
                canProgress = false;

                lettuce.gameObject.SetActive(true);
                water.gameObject.SetActive(true);

                break;
            case 1:
               
                dialogueBoxes[0].SetActive(true);
                
                
                break;

            case 2:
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
