/*
 * Runs the main menu canvas. It wires the play, quit and credits buttons, starts the menu intro
 * clip, and routes screen changes through UIManager's overlay: fade it in, switch what is shown,
 * fade it out. Play leads to the love-choice canvas. LoadGame, called from there, waits for
 * OnOverlayShow, then loads the first page and hides the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

public class Menu : MonoBehaviour
{
    public Canvas canvas;
    public Button playButton, quitButton, creditsButton;
    public Image creditsImage;
    private bool creditsOpen;
    public void Start()
    {
        canvas = GetComponent<Canvas>();
        creditsButton.onClick.AddListener(Credits);
        playButton.onClick.AddListener(LoadLoveScreen);
        quitButton.onClick.AddListener(QuitGame);

        // Relies on AudioManager.instance and its source being set before this Start runs.
        AudioManager.instance.source.clip = AudioManager.instance.menuIntro;
        AudioManager.instance.source.Play();


    }



    public void LoadGame()
    {
        UIManager.instance.OnOverlayShow += LoadFirstPage;
        UIManager.instance.ShowOverlay();
    }

    public void LoadLoveScreen()
    {
        UIManager.instance.overlay.DOFade(1, 1f).OnComplete(delegate
        {
            FindObjectOfType<LoveChooser>().GetComponent<Canvas>().enabled = true;
            UIManager.instance.overlay.DOFade(0, 1f);
        });
    }

    private void Update()
    {
        // Any key pressed while the credits are shown calls Credits again, which takes the closing
        // branch.
        if(creditsOpen && Input.anyKeyDown)
        {
            Credits();
        }
    }

    void LoadFirstPage()
    {
        // Removing the handler keeps later overlay shows, such as GameManager's page changes, from
        // loading page 0 again.
        UIManager.instance.OnOverlayShow -= LoadFirstPage;
        GameManager.instance.pages[0].Load();
        FindObjectOfType<LoveChooser>().GetComponent<Canvas>().enabled = false;
        GameManager.instance.currentPage = 0;
        HideMenu();
    }

    public void HideMenu()
    {
        canvas.enabled = false;
    }

    public void ShowMenu()
    {
        canvas.enabled = true;
    }
    public void QuitGame()
    {
        Application.Quit();
    }

    public void Credits()
    {
        if(!creditsOpen)
        {
            // The credits image is toggled only once the overlay has reached full alpha, which
            // hides the switch.
            UIManager.instance.overlay.DOFade(1, 1f).OnComplete(delegate
            {
                creditsImage.enabled = true;
                creditsOpen = true;
                UIManager.instance.overlay.DOFade(0, 1f);

            });
            
        }
        else
        {
            UIManager.instance.overlay.DOFade(1, 1f).OnComplete(delegate
            {
                creditsImage.enabled = false;
                creditsOpen = false;
                UIManager.instance.overlay.DOFade(0, 1f);

            });
            
        }
        
    }
}
