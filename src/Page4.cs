/*
 * Plays a phone-chat scene one stage per Progress call, clearing canProgress while a stage
 * animates and setting it again when the animation ends. Stage 2 reveals three message bubbles and
 * then shows a choice box. The six button handlers form a branching tree of replies (1→A→AA,
 * 1→A→AB, 2→BA). Each handler clears the current bubbles, fades in its own bubbles with a tone,
 * then either opens the next choice box or re-enables progress. Every leaf of that tree sets
 * canProgress back to true, so the next Progress call runs stage 3, which clears the phone and
 * steps through dialogueBoxes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Page4 : PageBehaviour
{
    /// <summary>
    /// Faded in at stage 1 and out at stage 3.
    /// </summary>
    public Image phoneImage;
    /// <summary>
    /// Fades in with the first bubble of every sequence and fades out only at stage 3.
    /// </summary>
    public Text senderText;
    /// <summary>
    /// Bubbles revealed at stage 2. Each bubble needs a Text child, which is faded together with
    /// it.
    /// </summary>
    public Image message1, message2, message3;
    /// <summary>
    /// First choice, shown when the stage 2 sequence completes. It holds buttons 1 and 2.
    /// </summary>
    public GameObject dialogueBox;
    public Button dialogueButton1, dialogueButton2;
    /// <summary>
    /// Reply to choice 1, followed by dialogueBoxA with buttons A1 and A2.
    /// </summary>
    public Image messageA1, messageA2, messageA3;
    public GameObject dialogueBoxA;
    public Button dialogueButtonA1, dialogueButtonA2;
    /// <summary>
    /// Reply to A1, followed by dialogueBoxAA with its single button.
    /// </summary>
    public Image messageAA1, messageAA2;
    public GameObject dialogueBoxAA;
    public Button dialogueButtonAA1;
    /// <summary>
    /// Reply shown after AA1. SelectButtonBA1 reuses the first two of these.
    /// </summary>
    public Image messageAAA1, messageAAA2, messageAAA3;
    /// <summary>
    /// Reply to choice 2, followed by dialogueBoxBA.
    /// </summary>
    public Image messageB1, messageB2, messageB3;
    /// <summary>
    /// Reply to A2, which ends the branching.
    /// </summary>
    public Image messageAB1, messageAB2, messageAB3;

    /// <summary>
    /// Stepped through by stages 3 to 6, so it needs at least four entries (indices 0 to 3).
    /// </summary>
    public List<GameObject> dialogueBoxes;
    public GameObject dialogueBoxBA;
    public Button dialogueButtonBA1;
    /// <summary>
    /// Shown at stage 0 and hidden at stage 1.
    /// </summary>
    public GameObject dialogueBoxCeiling;

    /// <summary>
    /// Makes every child image transparent at once with a zero-duration fade, so later tweens
    /// reveal them from alpha 0. It also wires each choice button to its branch handler.
    /// </summary>
    void Awake()
    {
        // Without the includeInactive argument, only images on active objects are found, so images
        // that start inactive keep their authored alpha.
        foreach (Image image in GetComponentsInChildren<Image>())
        {
            // GetComponentsInChildren also returns the component on this object itself. Skipping
            // it keeps the page's own image visible.
            if (image.transform == transform) continue;
            image.DOFade(0, 0);
        }
        dialogueButton1.onClick.AddListener(SelectButton1);
        dialogueButton2.onClick.AddListener(SelectButton2);
        dialogueButtonA1.onClick.AddListener(SelectButtonA1);
        dialogueButtonA2.onClick.AddListener(SelectButtonA2);
        dialogueButtonAA1.onClick.AddListener(SelectButtonAA1);
        dialogueButtonBA1.onClick.AddListener(SelectButtonBA1);
    }

    /// <summary>
    /// Runs the stage for currentProgress and then increments it. Stages that animate clear
    /// canProgress, and a tween callback sets it again later.
    /// </summary>
    public override void Progress()
    {
        switch (currentProgress)
        {
            case 0:
                dialogueBoxCeiling.SetActive(true);
                break;
            case 1:
                dialogueBoxCeiling.SetActive(false);
                // Taps are blocked for the 1-second phone fade, and OnComplete re-enables them.
                canProgress = false;
                Sequence sequence = DOTween.Sequence();
                sequence
                    .Append(phoneImage.DOFade(1, 1))
                    .OnComplete(() =>
                    {
                        canProgress = true;
                    })
                    .Play();
                break;
            case 2:
                // canProgress is not restored here. Only the reply branches started from
                // dialogueBox set it back to true.
                canProgress = false;
                Sequence messageSequence = DOTween.Sequence();
                // The timeline runs like this: message1 fades from 0 to 0.5 s, then a 2 s gap;
                // message2 from 2.5 to 3.0 s, then a 0.85 s gap; message3 from 3.85 to 4.35 s.
                // Then the choice box appears. OnPlay fires as each bubble's tween starts, so its
                // text, the tone and (for the first bubble) the sender name start with it.
                messageSequence
                    .Append(message1.DOFade(1, 0.5f).OnPlay(() =>
                    {
                        senderText.DOFade(1, 0.5f);
                        message1.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                        AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                    }))
                    .AppendInterval(2)
                    .Append(message2.DOFade(1, 0.5f).OnPlay(() =>
                    {
                        message2.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                        AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                    }))
                    .AppendInterval(0.85f)
                    .Append(message3.DOFade(1, 0.5f).OnPlay(() =>
                    {
                        message3.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                        AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
                    }))
                    .OnComplete(() =>
                    {
                        dialogueBox.SetActive(true);
                    })
                    .Play();
                break;
            case 3:
                // Taps wait until the first dialogue box is on, so step 4 cannot run before it.
                canProgress = false;
                senderText.DOFade(0, 1);
                // Every Message-named image fades out here, which covers the bubbles of whichever
                // branch was taken.
                foreach (Image image in GetComponentsInChildren<Image>())
                {
                    if (!image.name.Contains("Message")) continue;
                    image.DOFade(0, 0.1f);
                    image.GetComponentInChildren<Text>().DOFade(0, 0.1f);
                }
                phoneImage.DOFade(0, 1);
                // dialogueBoxes[0] is switched on while the overlay is fully opaque after its 1 s
                // fade-in. The overlay then fades out over 2.5 s to reveal it.
                UIManager.instance.overlay.DOFade(1, 1).OnComplete(() =>
                {
                    dialogueBoxes[0].SetActive(true);
                    canProgress = true;
                    UIManager.instance.overlay.DOFade(0, 2.5f);
                });
                break;
            // Stages 4 to 6 each hide the current box and show the next one, ending on
            // dialogueBoxes[3].
            case 4:
                dialogueBoxes[0].SetActive(false);
                dialogueBoxes[1].SetActive(true);
                break;
            case 5:
                dialogueBoxes[1].SetActive(false);
                dialogueBoxes[2].SetActive(true);
                break;
            case 6:
                dialogueBoxes[2].SetActive(false);
                dialogueBoxes[3].SetActive(true);
                break;
            // Any stage from 7 on clears canProgress and then asks GameManager to load the next
            // page.
            default:
                canProgress = false;
                GameManager.instance.LoadNextPage();
                break;
        }
        // The increment runs after every case, even while an animation is still playing, so the
        // stage number advances on the call and not on completion.
        currentProgress++;
    }

    /// <summary>
    /// Choice 1 hides the choice box and reveals A1 to A3 starting at 0, 1.35 and 2.7 s, then opens
    /// dialogueBoxA. canProgress stays false while choices remain.
    /// </summary>
    public void SelectButton1()
    {
        // Every handler begins with this clear-out: every Message-named image and its Text child
        // fade to 0 over 0.1 s.
        foreach (Image image in GetComponentsInChildren<Image>())
        {
            if (!image.name.Contains("Message")) continue;
            image.DOFade(0, 0.1f);
            image.GetComponentInChildren<Text>().DOFade(0, 0.1f);
        }
        dialogueBox.SetActive(false);
        canProgress = false;
        Sequence messageSequence = DOTween.Sequence();
        messageSequence
            .Append(messageA1.DOFade(1, 0.5f).OnPlay(() =>
            {
                senderText.DOFade(1, 0.5f);
                messageA1.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageA2.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageA2.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageA3.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageA3.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .OnComplete(() =>
            {
                dialogueBoxA.SetActive(true);
            })
            .Play();
    }

    /// <summary>
    /// Choice 2 shows B1 to B3 on the same 0, 1.35 and 2.7 s timeline and then opens dialogueBoxBA
    /// instead of returning control.
    /// </summary>
    public void SelectButton2()
    {
        foreach (Image image in GetComponentsInChildren<Image>())
        {
            if (!image.name.Contains("Message")) continue;
            image.DOFade(0, 0.1f);
            image.GetComponentInChildren<Text>().DOFade(0, 0.1f);
        }
        dialogueBox.SetActive(false);
        canProgress = false;
        Sequence messageSequence = DOTween.Sequence();
        messageSequence
            .Append(messageB1.DOFade(1, 0.5f).OnPlay(() =>
            {
                senderText.DOFade(1, 0.5f);
                messageB1.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageB2.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageB2.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageB3.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageB3.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .OnComplete(() =>
            {
                dialogueBoxBA.SetActive(true);
            })
            .Play();
    }

    /// <summary>
    /// Shows two bubbles, at 0 and 1.35 s, then opens dialogueBoxAA. canProgress is left alone; it
    /// is still false from SelectButton1 and stays so until SelectButtonAA1 finishes.
    /// </summary>
    public void SelectButtonA1()
    {
        foreach (Image image in GetComponentsInChildren<Image>())
        {
            if (!image.name.Contains("Message")) continue;
            image.DOFade(0, 0.1f);
            image.GetComponentInChildren<Text>().DOFade(0, 0.1f);
        }
        dialogueBoxA.SetActive(false);
        Sequence messageSequence = DOTween.Sequence();
        messageSequence
            .Append(messageAA1.DOFade(1, 0.5f).OnPlay(() =>
            {
                senderText.DOFade(1, 0.5f);
                messageAA1.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageAA2.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageAA2.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .OnComplete(() =>
            {
                dialogueBoxAA.SetActive(true);
            })
            .Play();
    }

    /// <summary>
    /// Reply A2 ends its branch. Once AB3 has faded in, at about 3.2 s, canProgress is set so the
    /// next Progress call runs stage 3.
    /// </summary>
    public void SelectButtonA2()
    {
        foreach (Image image in GetComponentsInChildren<Image>())
        {
            if (!image.name.Contains("Message")) continue;
            image.DOFade(0, 0.1f);
            image.GetComponentInChildren<Text>().DOFade(0, 0.1f);
        }
        dialogueBoxA.SetActive(false);
        canProgress = false;
        Sequence messageSequence = DOTween.Sequence();
        messageSequence
            .Append(messageAB1.DOFade(1, 0.5f).OnPlay(() =>
            {
                senderText.DOFade(1, 0.5f);
                messageAB1.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageAB2.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageAB2.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageAB3.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageAB3.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .OnComplete(() =>
            {
                canProgress = true;
            })
            .Play();
    }

    /// <summary>
    /// This is the leaf of the A→AA path: three bubbles appear, then progress is re-enabled.
    /// </summary>
    public void SelectButtonAA1()
    {
        foreach (Image image in GetComponentsInChildren<Image>())
        {
            if (!image.name.Contains("Message")) continue;
            image.DOFade(0, 0.1f);
            image.GetComponentInChildren<Text>().DOFade(0, 0.1f);
        }
        dialogueBoxAA.SetActive(false);
        Sequence messageSequence = DOTween.Sequence();
        messageSequence
            .Append(messageAAA1.DOFade(1, 0.5f).OnPlay(() =>
            {
                senderText.DOFade(1, 0.5f);
                messageAAA1.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageAAA2.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageAAA2.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageAAA3.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageAAA3.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .OnComplete(() =>
            {
                canProgress = true;
            })
            .Play();
    }

    /// <summary>
    /// This is the leaf of the choice-2 path. It reuses messageAAA1 and messageAAA2, showing two
    /// bubbles before progress is re-enabled.
    /// </summary>
    public void SelectButtonBA1()
    {
        foreach (Image image in GetComponentsInChildren<Image>())
        {
            if (!image.name.Contains("Message")) continue;
            image.DOFade(0, 0.1f);
            image.GetComponentInChildren<Text>().DOFade(0, 0.1f);
        }
        dialogueBoxBA.SetActive(false);
        Sequence messageSequence = DOTween.Sequence();
        messageSequence
            .Append(messageAAA1.DOFade(1, 0.5f).OnPlay(() =>
            {
                senderText.DOFade(1, 0.5f);
                messageAAA1.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .AppendInterval(0.85f)
            .Append(messageAAA2.DOFade(1, 0.5f).OnPlay(() =>
            {
                messageAAA2.GetComponentInChildren<Text>().DOFade(1, 0.5f);
                AudioManager.instance.source.PlayOneShot(AudioManager.instance.messageTone);
            }))
            .OnComplete(() =>
            {
                canProgress = true;
            })
            .Play();
    }
}
