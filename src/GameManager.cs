/*
 * Shared singleton that holds the chosen love interest and the current page index. LoadNextPage
 * waits for UIManager's overlay to show, then LoadNext swaps the current page for the next one.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public Love loveInterest;
    public Page[] pagesVivienne;
    public Page[] pagesHunter;
    public int currentPage;

    public bool reachedOut;

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public Page[] pages
    {
        get
        {
            // Only Love.Male selects pagesHunter; Female and Any both get pagesVivienne.
            return loveInterest == Love.Male ? pagesHunter : pagesVivienne;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            LoadNextPage();
        }
    }

    public void LoadNextPage()
    {
        UIManager.instance.OnOverlayShow += LoadNext;
        UIManager.instance.ShowOverlay();
    }

    void LoadNext()
    {
        // Unsubscribing first stops later overlay shows from advancing again; pages must have an
        // entry at currentPage + 1.
        UIManager.instance.OnOverlayShow -= LoadNext;
        pages[currentPage].Unload();
        pages[currentPage + 1].Load();
        currentPage++;

        
    }
}
