/*
 * Runs a linear dialogue with one choice point, using currentProgress as the stage index. Each
 * Progress call shows the next entry of dialogueBoxes and hides the previous one. At stage 10 the
 * last box is hidden, two option buttons appear and canProgress is cleared. Either button calls
 * SelectOption, which hides both buttons, runs stage 11 itself and re-enables progress, so both
 * options lead to the same continuation. After stage 35 the next call loads the following page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Page5 : PageBehaviour
{
    public Image friendImage;
    public Text text1;
    public string textString1;
    /// <summary>
    /// Needs at least 35 entries. Stages 0 to 9 show indices 0 to 9, and stages 11 to 35 show
    /// indices 10 to 34. So stage n shows index n before the choice and index n-1 after it; for
    /// example, stage 20 shows dialogueBoxes[19].
    /// </summary>
    public List<GameObject> dialogueBoxes;
    public Button buttonA, buttonB;

    /// <summary>
    /// Both buttons share one handler, so the option picked does not change what follows.
    /// </summary>
    public void Awake()
    {
        buttonA.onClick.AddListener(SelectOption);
        buttonB.onClick.AddListener(SelectOption);
    }

    /// <summary>
    /// Calls Progress directly, without checking canProgress. currentProgress is already 11 from
    /// stage 10's increment, so this shows dialogueBoxes[10] and moves the stage to 12. canProgress
    /// is set afterwards, so the next tap runs stage 12.
    /// </summary>
    void SelectOption()
    {
        buttonA.gameObject.SetActive(false);
        buttonB.gameObject.SetActive(false);
        Progress();
        canProgress = true;
    }

    /// <summary>
    /// Each normal case hides the previous box and shows the next one. The increment at the end
    /// selects the following stage for the next call.
    /// </summary>
    public override void Progress()
    {
        switch(currentProgress)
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
                dialogueBoxes[3].SetActive(false);
                dialogueBoxes[4].SetActive(true);
                break;
            case 5:
                dialogueBoxes[4].SetActive(false);
                dialogueBoxes[5].SetActive(true);
                break;
            case 6:
                dialogueBoxes[5].SetActive(false);
                dialogueBoxes[6].SetActive(true);
                break;
            case 7:
                dialogueBoxes[6].SetActive(false);
                dialogueBoxes[7].SetActive(true);
                break;
            case 8:
                dialogueBoxes[7].SetActive(false);
                dialogueBoxes[8].SetActive(true);
                break;
            case 9:
                dialogueBoxes[8].SetActive(false);
                dialogueBoxes[9].SetActive(true);
                break;
            // Box 9 is hidden and nothing replaces it until an option is picked. canProgress is
            // cleared so the buttons become the way forward.
            case 10:
                dialogueBoxes[9].SetActive(false);
                buttonA.gameObject.SetActive(true);
                buttonB.gameObject.SetActive(true);
                canProgress = false;
                break;
            // Run by SelectOption. Nothing is hidden here because stage 10 already hid box 9.
            case 11:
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
            case 16:
                dialogueBoxes[14].SetActive(false);
                dialogueBoxes[15].SetActive(true);
                break;
            case 17:
                dialogueBoxes[15].SetActive(false);
                dialogueBoxes[16].SetActive(true);
                break;
            case 18:
                dialogueBoxes[16].SetActive(false);
                dialogueBoxes[17].SetActive(true);
                break;
            case 19:
                dialogueBoxes[17].SetActive(false);
                dialogueBoxes[18].SetActive(true);
                break;
            case 20:
                dialogueBoxes[18].SetActive(false);
                dialogueBoxes[19].SetActive(true);
                break;
            case 21:
                dialogueBoxes[19].SetActive(false);
                dialogueBoxes[20].SetActive(true);
                break;
            case 22:
                dialogueBoxes[20].SetActive(false);
                dialogueBoxes[21].SetActive(true);
                break;
            case 23:
                dialogueBoxes[21].SetActive(false);
                dialogueBoxes[22].SetActive(true);
                break;
            case 24:
                dialogueBoxes[22].SetActive(false);
                dialogueBoxes[23].SetActive(true);
                break;
            case 25:
                dialogueBoxes[23].SetActive(false);
                dialogueBoxes[24].SetActive(true);
                break;
            case 26:
                dialogueBoxes[24].SetActive(false);
                dialogueBoxes[25].SetActive(true);
                break;
            case 27:
                dialogueBoxes[25].SetActive(false);
                dialogueBoxes[26].SetActive(true);
                break;
            case 28:
                dialogueBoxes[26].SetActive(false);
                dialogueBoxes[27].SetActive(true);
                break;
            case 29:
                dialogueBoxes[27].SetActive(false);
                dialogueBoxes[28].SetActive(true);
                break;
            case 30:
                dialogueBoxes[28].SetActive(false);
                dialogueBoxes[29].SetActive(true);
                break;
            case 31:
                dialogueBoxes[29].SetActive(false);
                dialogueBoxes[30].SetActive(true);
                break;
            case 32:
                dialogueBoxes[30].SetActive(false);
                dialogueBoxes[31].SetActive(true);
                break;
            case 33:
                dialogueBoxes[31].SetActive(false);
                dialogueBoxes[32].SetActive(true);
                break;
            case 34:
                dialogueBoxes[32].SetActive(false);
                dialogueBoxes[33].SetActive(true);
                break;
            // Shows the last box, dialogueBoxes[34], and keeps taps enabled. The increment makes
            // the stage 36, so the next call falls to the default case.
            case 35:
                canProgress = true;
                dialogueBoxes[33].SetActive(false);
                dialogueBoxes[34].SetActive(true);
                break;
            // From stage 36 on, canProgress is cleared and GameManager is asked for the next page.
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;
        }
        currentProgress++;
    }
}
