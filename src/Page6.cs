using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each tap on the page calls Progress; the food buttons only respond while currentProgress is 2,
/// after the first dialogue box has been dismissed and step 1 has enabled them.
/// </summary>
public class Page6 : PageBehaviour
{
    // Show list of food options

    public Button selectApple;
    public Button selectCelery;
    public Button selectChicken;
    public Button selectSandwich;

    public List<GameObject> dialogueBoxes;

    public void Awake ()
    {
        selectApple.onClick.AddListener(SelectApple);
        selectCelery.onClick.AddListener(SelectCelery);
        selectChicken.onClick.AddListener(SelectChicken);
        selectSandwich.onClick.AddListener(SelectSandwich);

        // Buttons start disabled so a tap cannot pick a food before the prompt has been shown.
        selectApple.enabled = false;
        selectCelery.enabled = false;
        selectChicken.enabled = false;
        selectSandwich.enabled = false;

    }

    public override void Progress()
    {
        switch (currentProgress)
        {
            case 0:
                dialogueBoxes[0].SetActive(true);
                break;
            // Choices are enabled here, then currentProgress becomes 2, the value the button
            // handlers wait for; a food pick moves it past 2, so only one pick counts.
            case 1:
                dialogueBoxes[0].SetActive(false);
                canProgress = true;
                selectApple.enabled = true;
                selectCelery.enabled = true;
                selectChicken.enabled = true;
                selectSandwich.enabled = true;
                break;
            // Reached after a food pick has called Progress a second time; the food choice itself
            // is not stored.
            case 2:
                canProgress = true;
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

    // BUTTON TAPS
    public void SelectApple ()
    {
        // Guard so a tap outside the choice step does not advance the page twice.
        if (currentProgress != 2)
            return;

        // All four buttons are disabled before advancing, so a second tap cannot call Progress
        // again.
        selectApple.enabled = false;
        selectCelery.enabled = false;
        selectChicken.enabled = false;
        selectSandwich.enabled = false;

        Progress();
    }

    public void SelectChicken ()
    {
        if (currentProgress != 2)
            return;

        selectApple.enabled = false;
        selectCelery.enabled = false;
        selectChicken.enabled = false;
        selectSandwich.enabled = false;

        Progress();
    }

    public void SelectSandwich ()
    {
        if (currentProgress != 2)
            return;

        selectApple.enabled = false;
        selectCelery.enabled = false;
        selectChicken.enabled = false;
        selectSandwich.enabled = false;

        Progress();
    }

    public void SelectCelery ()
    {
        if (currentProgress != 2)
            return;

        selectApple.enabled = false;
        selectCelery.enabled = false;
        selectChicken.enabled = false;
        selectSandwich.enabled = false;

        Progress();
    }
}
