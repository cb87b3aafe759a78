/*
 * Runs a branching phone conversation. After two dialogue boxes and a phone fade, three buttons
 * set selection to nobody, bae or yuuto, and later Progress calls branch on that string. Each
 * branch fades chat bubbles in one at a time, playing the message tone for each bubble and
 * starting the next fade from the previous text fade's OnComplete, with canProgress cleared until
 * the chain ends. A branch ends by setting currentProgress to 1000, so after the increment the
 * next call reaches the default case, which requests the next page. Choosing yuuto also sets
 * GameManager.reachedOut.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Page13 : PageBehaviour
{
   public List<GameObject> dialogueBoxes;
    public List<GameObject> dialogueBoxesYuuto;
    public List<GameObject> dialogueBoxesBae;

    public Image phoneImage;
    

    public Button msgYuuto, msgBae, msgNobody;


    /// <summary>
    /// Compared as an exact string in Progress; an unset or unknown value falls through to the bae
    /// branches.
    /// </summary>
    public string selection;

    public void Awake()
    {
        // Fades the freakout audio source to silence over two seconds when this component wakes,
        // whatever step the page is on.
        AudioManager.instance.freakoutSource.DOFade(0, 2f);


        msgNobody.onClick.AddListener(MsgNobody);
        msgBae.onClick.AddListener(MsgBae);
        msgYuuto.onClick.AddListener(MsgYuuto);
    }

   

    /// <summary>
    /// Each handler records the choice, hides all three buttons and sets canProgress back to true,
    /// so the next Progress call runs step 4 for the chosen branch.
    /// </summary>
    void MsgNobody()
    {
        canProgress = true;
        selection = "nobody";
        msgBae.gameObject.SetActive(false);
        msgNobody.gameObject.SetActive(false);
        msgYuuto.gameObject.SetActive(false);
    }
    void MsgBae()
    {
        canProgress = true;
        selection = "bae";
        msgBae.gameObject.SetActive(false);
        msgNobody.gameObject.SetActive(false);
        msgYuuto.gameObject.SetActive(false);
    }
    void MsgYuuto()
    {
        // reachedOut is set only by this choice and stays set on GameManager after the page ends.
        GameManager.instance.reachedOut = true;
        canProgress = true;
        selection = "yuuto";
        msgBae.gameObject.SetActive(false);
        msgNobody.gameObject.SetActive(false);
        msgYuuto.gameObject.SetActive(false);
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
                dialogueBoxes[1].SetActive(false);

                // canProgress is not cleared during this fade, unlike the chat bubble fades.
                phoneImage.DOFade(1, 1);
              

                break;

            case 3:
                msgBae.gameObject.SetActive(true);
                msgNobody.gameObject.SetActive(true);
                msgYuuto.gameObject.SetActive(true);

                // Clearing canProgress holds the page until one of the button handlers sets it
                // again.
                canProgress = false;
                break;
            case 4:


                // Example for nobody: step 4 shows box 2 and sets currentProgress to 1000, the
                // increment makes it 1001, and the next call takes the default case and loads the
                // next page.
                if(selection == "nobody")
                {
                    AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                    dialogueBoxes[2].SetActive(true);
                    currentProgress = 1000;
                }
                else if(selection == "yuuto")
                {
                    // canProgress stays cleared until the last bubble's text fade ends, about four
                    // seconds later, since the four one-second fades run one after another.
                    canProgress = false;


                    // A bubble's image and its text fade in together; only the text tween's
                    // completion starts the next bubble, so each bubble takes one second.
                    dialogueBoxesYuuto[0].GetComponent<Image>().DOFade(1, 1);
                   
                    AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);

                    dialogueBoxesYuuto[0].GetComponentInChildren<Text>().DOFade(1, 1).OnComplete(delegate
                    {

                        dialogueBoxesYuuto[1].GetComponent<Image>().DOFade(1, 1);
                        AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);

                        dialogueBoxesYuuto[1].GetComponentInChildren<Text>().DOFade(1, 1).OnComplete(delegate
                        {

                            dialogueBoxesYuuto[2].GetComponent<Image>().DOFade(1, 1);
                            AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);

                            dialogueBoxesYuuto[2].GetComponentInChildren<Text>().DOFade(1, 1).OnComplete(delegate
                            {

                                dialogueBoxesYuuto[3].GetComponent<Image>().DOFade(1, 1);
                                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);

                                dialogueBoxesYuuto[3].GetComponentInChildren<Text>().DOFade(1, 1).OnComplete(delegate
                                {
                                    canProgress = true;
                                });


                            });
                        });
                    });


                }
                else
                {
                    // For bae, this step only shows a box; the timed bubbles start at step 5.
                    dialogueBoxesBae[0].SetActive(true);
                }
       
                break;
            case 5:
                if (selection == "yuuto")
                {
                    // Zero-duration fades clear all four yuuto bubbles at once, so the order of
                    // the pairs does not matter.
                    dialogueBoxesYuuto[3].GetComponent<Image>().DOFade(0, 0);
                    dialogueBoxesYuuto[3].GetComponentInChildren<Text>().DOFade(0, 0);

                    dialogueBoxesYuuto[2].GetComponent<Image>().DOFade(0, 0);
                    dialogueBoxesYuuto[2].GetComponentInChildren<Text>().DOFade(0, 0);

                    dialogueBoxesYuuto[1].GetComponent<Image>().DOFade(0, 0);
                    dialogueBoxesYuuto[1].GetComponentInChildren<Text>().DOFade(0, 0);

                    dialogueBoxesYuuto[0].GetComponent<Image>().DOFade(0, 0);
                    dialogueBoxesYuuto[0].GetComponentInChildren<Text>().DOFade(0, 0);
                }
                else
                {
                    // Hides box 0, then fades in bubbles 1 and 2 one after the other, about two
                    // seconds with canProgress cleared.
                    dialogueBoxesBae[0].SetActive(false);
                    canProgress = false;
                    dialogueBoxesBae[1].GetComponent<Image>().DOFade(1, 1);
                    AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);

                    dialogueBoxesBae[1].GetComponentInChildren<Text>().DOFade(1, 1).OnComplete(delegate
                    {

                        dialogueBoxesBae[2].GetComponent<Image>().DOFade(1, 1);
                        AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);

                        dialogueBoxesBae[2].GetComponentInChildren<Text>().DOFade(1, 1).OnComplete(delegate
                        {
                            canProgress = true;
                        });
                    });
                }
                break;
                case 6:
                if (selection == "yuuto")
                {
                    // Bubble 4 fades in without the message tone and without clearing canProgress.
                    dialogueBoxesYuuto[4].GetComponent<Image>().DOFade(1, 1);
                    dialogueBoxesYuuto[4].GetComponentInChildren<Text>().DOFade(1, 1);
                }
                else
                {
                    dialogueBoxesBae[3].SetActive(true);
                }
                 break;
            case 7:
                if (selection == "yuuto")
                {
                    dialogueBoxesYuuto[5].SetActive(true);
                }
                else
                {
                    // Clears bubbles 1 and 2 instantly before fading in 4 and 5, so only the
                    // newest pair is visible.
                    dialogueBoxesBae[1].GetComponent<Image>().DOFade(0, 0);
                    dialogueBoxesBae[1].GetComponentInChildren<Text>().DOFade(0, 0);
                    dialogueBoxesBae[2].GetComponent<Image>().DOFade(0, 0);
                    dialogueBoxesBae[2].GetComponentInChildren<Text>().DOFade(0, 0);
                    dialogueBoxesBae[3].SetActive(false);
                    canProgress = false;
                    dialogueBoxesBae[4].GetComponent<Image>().DOFade(1, 1);
                    AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);

                    dialogueBoxesBae[4].GetComponentInChildren<Text>().DOFade(1, 1).OnComplete(delegate
                    {
                        dialogueBoxesBae[5].GetComponent<Image>().DOFade(1, 1);
                        AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);

                        dialogueBoxesBae[5].GetComponentInChildren<Text>().DOFade(1, 1).OnComplete(delegate
                        {
                            canProgress = true;
                        });
                    });
                }

                  break;

            case 8:

                if (selection == "yuuto")
                {
                    // Box 5 is hidden before bubble 6 fades in with the tone; canProgress comes
                    // back after one second.
                    dialogueBoxesYuuto[5].SetActive(false);
                    canProgress = false;
                    dialogueBoxesYuuto[6].GetComponent<Image>().DOFade(1, 1);
                    AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);

                    dialogueBoxesYuuto[6].GetComponentInChildren<Text>().DOFade(1, 1).OnComplete(delegate
                    {
                        canProgress = true;
                    });
                }
                else
                {
                    // The bae branch ends here: setting 1000 sends the next call to the default
                    // case.
                    dialogueBoxesBae[6].SetActive(true);
                    currentProgress = 1000;
                }
                break;

            case 9:

                if (selection == "yuuto")
                {
                    // The yuuto branch ends here in the same way, one step later than bae.
                    dialogueBoxesYuuto[7].SetActive(true);
                    currentProgress = 1000;
                }
                   
                break;

            case 10:

                if (selection == "yuuto")
                {
                    AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                    dialogueBoxesYuuto[5].SetActive(false);
                    dialogueBoxesYuuto[6].SetActive(true);
                }
                 
                break;

            case 11:

                if (selection == "yuuto")
                {
                    AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                    dialogueBoxesYuuto[6].SetActive(false);
                    dialogueBoxesYuuto[7].SetActive(true);
                }

                break;




            // Reached at 1001 after any branch ends; it clears canProgress and asks GameManager
            // for the next page through the overlay.
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;

        }

        // Runs after every case, including those that set 1000, which is why a branch's end lands
        // on 1001.
        currentProgress++;
    }
}
