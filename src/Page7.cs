/*
 * Runs a phone-message scene in which the reader picks one of three replies, and later taps branch
 * on that pick. Progress walks the step counter from the base class. Step 1 fades the phone in and
 * shows the three buttons while input stays locked, and the chosen button's handler stores a tag
 * in selectedOption. The two message choices animate their bubbles and unlock input when they
 * finish, while the phone-away choice calls Progress at once. From step 2 on, each tap reads
 * selectedOption to decide which bubbles to show, hide or fade, and a final tap loads the next
 * page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Page7 : PageBehaviour
{
    public Image phoneImage;

    /// <summary>
    /// Indices 0 to 4 are used. Entries 0 and 1 fade in as message bubbles and need an Image plus a
    /// child Text, while 2 to 4 are only switched on one after another.
    /// </summary>
    public List<GameObject> dialogueBae;
    /// <summary>
    /// Needs at least ten entries, since step 3 activates index 9. Entries 0 to 7 are faded as
    /// bubbles and need an Image plus a child Text.
    /// </summary>
    public List<GameObject> dialogueYuuto;
    public GameObject phoneAwayDialogue;

    public Button phoneAway;
    public Button yuuto;
    public Button bae;

    /// <summary>
    /// The choice handlers set this to "bae", "yuuto" or "away". Progress compares it only against
    /// the first two, so any other value follows the phone-away branch.
    /// </summary>
    public string selectedOption;

    public GameObject dialogueBoxCeiling;

    public void Awake ()
    {
        phoneAway.onClick.AddListener(PhoneAway);
        yuuto.onClick.AddListener(Yuuto);
        bae.onClick.AddListener(BAE);
    }

    /// <summary>
    /// Hides all three choices so only one pick counts, then fades in two bubbles back to back, one
    /// second each, with the tone and text fade started from each bubble's OnPlay. Input stays
    /// locked from step 1 until the sequence completes about two seconds later. Because
    /// currentProgress is still 2, the next tap runs the bae branch of step 2.
    /// </summary>
    private void BAE ()
    {
        selectedOption = "bae";

        phoneAway.gameObject.SetActive(false);
        yuuto.gameObject.SetActive(false);
        bae.gameObject.SetActive(false);

        Sequence t = DOTween.Sequence();

        t.Append(dialogueBae[0].GetComponent<Image>().DOFade(1, 1).OnPlay(() => {
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                dialogueBae[0].GetComponentInChildren<Text>().DOFade(1, 1);
        }));

        t.Append(dialogueBae[1].GetComponent<Image>().DOFade(1, 1).OnPlay(() =>
        {
            AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            dialogueBae[1].GetComponentInChildren<Text>().DOFade(1, 1);
        }));

        t.OnComplete(() => {
            canProgress = true;
        });

        t.Play();
    }

    /// <summary>
    /// Follows the same pattern as BAE, but with five bubbles plus a two-second pause, so input
    /// unlocks after about 5 × 1 + 2 = 7 seconds.
    /// </summary>
    private void Yuuto()
    {
        print(dialogueYuuto[0].gameObject.name);

        selectedOption = "yuuto";

        phoneAway.gameObject.SetActive(false);
        yuuto.gameObject.SetActive(false);
        bae.gameObject.SetActive(false);

        Sequence t = DOTween.Sequence();

        t.Append(dialogueYuuto[0].GetComponent<Image>().DOFade(1, 1).OnPlay(() => {
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                dialogueYuuto[0].GetComponentInChildren<Text>().DOFade(1, 1);
        }));

        t.Append(dialogueYuuto[1].GetComponent<Image>().DOFade(1, 1).OnPlay(() =>
        {
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                dialogueYuuto[1].GetComponentInChildren<Text>().DOFade(1, 1);
        }));

        t.Append(dialogueYuuto[2].GetComponent<Image>().DOFade(1, 1).OnPlay(() => {
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            dialogueYuuto[2].GetComponentInChildren<Text>().DOFade(1, 1);
        }));

        t.Append(dialogueYuuto[3].GetComponent<Image>().DOFade(1, 1).OnPlay(() => {
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            dialogueYuuto[3].GetComponentInChildren<Text>().DOFade(1, 1);
        }));

        t.Append(dialogueYuuto[4].GetComponent<Image>().DOFade(1, 1).OnPlay(() => {
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            dialogueYuuto[4].GetComponentInChildren<Text>().DOFade(1, 1);
        }));

        t.AppendInterval(2);

        t.OnComplete(() => {
            canProgress = true;
        });

        t.Play();
    }

    /// <summary>
    /// No animation runs here. Progress is called directly while currentProgress is 2, so step 2's
    /// fallback branch shows phoneAwayDialogue and unlocks input in the same frame.
    /// </summary>
    private void PhoneAway()
    {
        selectedOption = "away";

        phoneAway.gameObject.SetActive(false);
        yuuto.gameObject.SetActive(false);
        bae.gameObject.SetActive(false);

        Progress();
    }

    public override void Progress()
    {
        switch (currentProgress)
        {
            case 0:
                dialogueBoxCeiling.SetActive(true);
                break;

            case 1:
                dialogueBoxCeiling.SetActive(false);

                // The fade's completion callback only shows the buttons and never unlocks input,
                // so the page waits for a choice handler to do that.
                canProgress = false;

                Sequence t = DOTween.Sequence();

                t.Append(phoneImage.DOFade(1, 1));
                t.OnComplete(() => {
                    phoneAway.gameObject.SetActive(true);
                    yuuto.gameObject.SetActive(true);
                    bae.gameObject.SetActive(true);
                });
                t.Play();
                break;
            case 2:
                if (selectedOption == "bae")
                {
                    dialogueBae[2].SetActive(true);
                }
                else if (selectedOption == "yuuto")
                {
                    canProgress = false;

                    Sequence yuutoSequence = DOTween.Sequence();

                    // The callback starts five independent one-second fade-outs at the same moment
                    // instead of chaining them, so the one-second interval below covers all of
                    // them before bubble 5 fades in.
                    yuutoSequence.AppendCallback(()=> {
                        dialogueYuuto[0].GetComponent<Image>().DOFade(0, 1).OnPlay(() =>
                        {
                            AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                            dialogueYuuto[0].GetComponentInChildren<Text>().DOFade(0, 1);
                        });

                        dialogueYuuto[1].GetComponent<Image>().DOFade(0, 1).OnPlay(() =>
                        {
                            AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                            dialogueYuuto[1].GetComponentInChildren<Text>().DOFade(0, 1);
                        });

                        dialogueYuuto[2].GetComponent<Image>().DOFade(0, 1).OnPlay(() =>
                        {
                            AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                            dialogueYuuto[2].GetComponentInChildren<Text>().DOFade(0, 1);
                        });

                        dialogueYuuto[3].GetComponent<Image>().DOFade(0, 1).OnPlay(() =>
                        {
                            AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                            dialogueYuuto[3].GetComponentInChildren<Text>().DOFade(0, 1);
                        });

                        dialogueYuuto[4].GetComponent<Image>().DOFade(0, 1).OnPlay(() => {
                            AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                            dialogueYuuto[4].GetComponentInChildren<Text>().DOFade(0, 1);
                        });
                    });
                    
                    yuutoSequence.AppendInterval(1);

                    yuutoSequence.Append(dialogueYuuto[5].GetComponent<Image>().DOFade(1, 1).OnPlay(() => {
                        AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                        dialogueYuuto[5].GetComponentInChildren<Text>().DOFade(1, 1);
                    }));

                    yuutoSequence.Append(dialogueYuuto[6].GetComponent<Image>().DOFade(1, 1).OnPlay(() => {
                        AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                        dialogueYuuto[6].GetComponentInChildren<Text>().DOFade(1, 1);
                    }));

                    yuutoSequence.Append(dialogueYuuto[7].GetComponent<Image>().DOFade(1, 1).OnPlay(() => {
                        AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                        dialogueYuuto[7].GetComponentInChildren<Text>().DOFade(1, 1);
                    }));

                    // Input unlocks after 1 + 3 × 1 + 2 = 6 seconds.
                    yuutoSequence.AppendInterval(2);

                    yuutoSequence.OnComplete(() => {
                        canProgress = true;
                    });

                    yuutoSequence.Play();
                }
                else
                {
                    phoneAwayDialogue.SetActive(true);
                    canProgress = true;
                }
                break;
            // The bae path only swaps boxes. Every other choice fades the phone image out over one
            // second with input locked, and phoneAwayDialogue stays active.
            case 3:
                if (selectedOption == "bae")
                {
                    dialogueBae[2].SetActive(false);
                    dialogueBae[3].SetActive(true);
                }
                else
                {
                    if (selectedOption == "yuuto")
                    {
                        // Bubbles 5 to 7 fade out together without the message tone, and box 9
                        // appears at once without waiting for them.
                        dialogueYuuto[5].GetComponent<Image>().DOFade(0, 1).OnPlay(() => {
                            dialogueYuuto[5].GetComponentInChildren<Text>().DOFade(0, 1);
                        });

                        dialogueYuuto[6].GetComponent<Image>().DOFade(0, 1).OnPlay(()=> {
                            dialogueYuuto[6].GetComponentInChildren<Text>().DOFade(0, 1);
                        });

                        dialogueYuuto[7].GetComponent<Image>().DOFade(0, 1).OnPlay(() => {
                            dialogueYuuto[7].GetComponentInChildren<Text>().DOFade(0, 1);
                        });

                        dialogueYuuto[9].SetActive(true);
                    }

                    canProgress = false;

                    Sequence phoneFade = DOTween.Sequence();

                    phoneFade.Append(phoneImage.DOFade(0, 1));
                    phoneFade.OnComplete(() =>
                    {
                        canProgress = true;
                    });
                    phoneFade.Play();
                }
                break;
            // Only the bae path has a box to show here. For the other choices this tap changes
            // nothing visible, so one more tap is needed before the next page loads.
            case 4:
                if (selectedOption == "bae")
                {
                    dialogueBae[3].SetActive(false);
                    dialogueBae[4].SetActive(true);
                }
                break;
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;
        }

        currentProgress++;
    }
}
