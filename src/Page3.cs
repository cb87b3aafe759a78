/*
 * Plays a dinner scene with a meal choice, stepping through dialogue boxes one per Progress call.
 * Some steps also swap partner sprites, play chewing clips or run fades. Male or Any love
 * interests get alternate sprites and different text in box 12. At case 7 the flow waits on three
 * buttons; whichever is pressed sets the plate sprite and calls Progress itself, which resumes at
 * case 8. After box 20, every box is hidden and GameManager loads the next page.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

    public class Page3 : PageBehaviour
    {
        public Image partnerImage;
        public Image partnersFoodImage;

        public Image foodImage;
        public Sprite pastaSprite;
        public Sprite saladSprite;
        public Sprite vegetableSprite;

        public GameObject selectionObj;
        public Button selectPasta;
        public Button selectSalad;
        public Button selectVegetable;

        public Image speechBlur1;

        public Image speechBlur2;



        public Image eatingClose;

        public Sprite cry;

        public Sprite sad;

        public Sprite taylor;
        public Sprite taylorCry;
        public Sprite taylorSad;

        public Sprite taylorEat;

        /// <summary>
        /// Replaces the text of dialogue box 12 when the love interest is Male or Any.
        /// </summary>
        const string taylorText = "He saws a piece of breast indelicately and brings it to his mouth, meat wet against his lips.";

    public GameObject beerGlass;

    public AudioClip chewingSoundClip;
    public AudioClip chewingSoundClip2;
    public List<GameObject> dialogueBoxes;

        

        public void Awake()
        {
            // Male and Any share the taylor sprites; every other value keeps the scene defaults.
            if (GameManager.instance.loveInterest == Love.Male || GameManager.instance.loveInterest == Love.Any)
            {
                partnerImage.sprite = taylor;
                // The text is written into the first Text component under box 12, which is shown
                // at case 13.
                dialogueBoxes[12].GetComponentInChildren<Text>().text = taylorText;
            }

            // The glass stays hidden until case 11 reactivates it along with the sad sprite.
            beerGlass.SetActive(false);

        }

        public override void Progress()
        {
            switch (currentProgress)
            {
                // Cases 0 to 6 swap box n for box n+1, so box 0 must already be active when the
                // page opens.
                case 0:
                    dialogueBoxes[0].SetActive(false);
                    dialogueBoxes[1].SetActive(true);
                    break;
                case 1:
                    dialogueBoxes[1].SetActive(false);
                    dialogueBoxes[2].SetActive(true);
                    break;
                case 2:
                    dialogueBoxes[2].SetActive(false);
                    dialogueBoxes[3].SetActive(true);
                    break;
                case 3:
                    dialogueBoxes[3].SetActive(false);
                    dialogueBoxes[4].SetActive(true);
                    break;
                case 4:
                    dialogueBoxes[4].SetActive(false);
                    dialogueBoxes[5].SetActive(true);
                    break;
                case 5:
                    dialogueBoxes[5].SetActive(false);
                    dialogueBoxes[6].SetActive(true);
                    break;
                case 6:
                    dialogueBoxes[6].SetActive(false);
                    dialogueBoxes[7].SetActive(true);
                    break;
                case 7:
                    // canProgress is cleared so the dialogue waits on the buttons. currentProgress
                    // becomes 8 after this case, so the handler's own Progress call runs case 8.
                    dialogueBoxes[7].SetActive(false);
                    canProgress = false;
                    selectionObj.SetActive(true);
                    selectPasta.onClick.AddListener(SelectPasta);
                    selectSalad.onClick.AddListener(SelectSalad);
                    selectVegetable.onClick.AddListener(SelectVegetable);

                    break;
                case 8:
                    //move dish and Image
                    canProgress = false;
                    // The partner's plate fades in over 2 s before clicks return. eatingClose gets
                    // the Male or Any sprite again here, as the selection handlers already did.
                    Sequence partnerFood = DOTween.Sequence();
                    if (GameManager.instance.loveInterest == Love.Male || GameManager.instance.loveInterest == Love.Any)
                    {
                        eatingClose.sprite = taylorEat;
                    }
                    partnerFood.Append(partnersFoodImage.DOFade(1, 2f));
                    partnerFood.OnComplete(() => { canProgress = true; });
                    partnerFood.Play();
                    break;
                case 9:
                    // Box 7 was hidden in case 7, so from here until case 17 the box index trails
                    // currentProgress by one; for example, case 10 shows box 9.
                    dialogueBoxes[8].SetActive(true);
                    break;
                case 10:
                    dialogueBoxes[8].SetActive(false);
                    dialogueBoxes[9].SetActive(true);

                    // Each blur fades in over 1 s, holds 2 s and fades out over 1 s, with a 2 s
                    // gap between the two, about 10 s in all. canProgress is left as it is, so the
                    // dialogue can move on while this plays.
                    Sequence speechBlur = DOTween.Sequence();
                    speechBlur.Append(speechBlur1.DOFade(1, 1f));
                    speechBlur.AppendInterval(2f);
                    speechBlur.Append(speechBlur1.DOFade(0, 1f));
                    speechBlur.AppendInterval(2f);
                    speechBlur.Append(speechBlur2.DOFade(1, 1f));
                    speechBlur.AppendInterval(2f);
                    speechBlur.Append(speechBlur2.DOFade(0, 1f));
                    speechBlur.Play();
                    break;
                case 11:
                    // Male and Any get the taylor sad sprite; any other value gets the generic sad
                    // sprite.
                    if (GameManager.instance.loveInterest == Love.Male || GameManager.instance.loveInterest == Love.Any)
                    {
                        partnerImage.sprite = taylorSad;}
                    else{
                        partnerImage.sprite = sad;}

                    beerGlass.SetActive(true);
                    dialogueBoxes[9].SetActive(false);
                    dialogueBoxes[10].SetActive(true);
                    break;
                case 12:
                    dialogueBoxes[10].SetActive(false);
                    dialogueBoxes[11].SetActive(true);
                    // The close-up fades in here and out again at case 15. Across cases 12 to 14
                    // the chewing clips play in the order first, second, first on the shared
                    // AudioManager source.
                    eatingClose.DOFade(1, 1);
                    AudioManager.instance.source.PlayOneShot(chewingSoundClip, 1f);
                    break;
                case 13:
                    dialogueBoxes[11].SetActive(false);
                    dialogueBoxes[12].SetActive(true);
                    AudioManager.instance.source.PlayOneShot(chewingSoundClip2, 1f);
                    break;
                case 14:
                    dialogueBoxes[12].SetActive(false);
                    dialogueBoxes[13].SetActive(true);
                    AudioManager.instance.source.PlayOneShot(chewingSoundClip, 1f);
                    break;
                case 15:
                    dialogueBoxes[13].SetActive(false);
                    dialogueBoxes[14].SetActive(true);
                    eatingClose.DOFade(0, 1);
                    break;
                case 16:
                    dialogueBoxes[14].SetActive(false);
                    dialogueBoxes[15].SetActive(true);
                    break;
                case 17:
                    dialogueBoxes[15].SetActive(false);
                    dialogueBoxes[16].SetActive(true);
                    // Same split as the sad sprite: Male and Any get taylorCry, every other value
                    // gets cry.
                    if (GameManager.instance.loveInterest == Love.Male || GameManager.instance.loveInterest == Love.Any)
                    {
                        partnerImage.sprite = taylorCry;}
                    else{
                        partnerImage.sprite = cry;}

                    break;
                case 18:
                    canProgress = false;
                    // The sequence has no tweens appended. Its completion callback is the only
                    // place that sets canProgress back to true after box 16 is hidden.
                    Sequence crySequence = DOTween.Sequence();

                    dialogueBoxes[16].SetActive(false);


                    crySequence.OnComplete(() => { canProgress = true; });
                    crySequence.Play();
                    break;
                case 19:

                    // Box 16 was hidden in case 18, so from here the box index trails
                    // currentProgress by two; for example, case 22 shows box 20.
                    dialogueBoxes[17].SetActive(true);
                    break;
                case 20:
                    dialogueBoxes[17].SetActive(false);
                    dialogueBoxes[18].SetActive(true);
                    break;
                case 21:
                    dialogueBoxes[18].SetActive(false);
                    dialogueBoxes[19].SetActive(true);
                    // The partner image fades out over 1 s while box 19 is showing.
                    partnerImage.DOFade(0, 1);
                    break;

                case 22:
                    dialogueBoxes[19].SetActive(false);
                    dialogueBoxes[20].SetActive(true);
                    break;
                default:
                    // Reached from currentProgress 23 on. Every box is deactivated before the next
                    // page is requested.
                    dialogueBoxes.ForEach(x => { x.SetActive(false); });

                    canProgress = false;
                    GameManager.instance.LoadNextPage();
                    break;
            }

            currentProgress++;

        }

        /// <summary>
        /// The three selection handlers follow the same order: set the close-up sprite for Male or
        /// Any, hide the selection panel, set the plate sprite, then call Progress to run case 8.
        /// </summary>
        void SelectPasta()
        {
            if (GameManager.instance.loveInterest == Love.Male || GameManager.instance.loveInterest == Love.Any)
            {
                eatingClose.sprite = taylorEat;
            }

            selectionObj.SetActive(false);
            foodImage.sprite = pastaSprite;
            Progress();

        }
        void SelectSalad()
        {
            if (GameManager.instance.loveInterest == Love.Male || GameManager.instance.loveInterest == Love.Any)
            {
                eatingClose.sprite = taylorEat;
            }

            selectionObj.SetActive(false);
            foodImage.sprite = saladSprite;
            Progress();
        }
        void SelectVegetable()
        {
            if (GameManager.instance.loveInterest == Love.Male || GameManager.instance.loveInterest == Love.Any)
            {
                eatingClose.sprite = taylorEat;
            }

            selectionObj.SetActive(false);
            foodImage.sprite = vegetableSprite;
            Progress();
        }
    }
