/*
 * Gives every page a tap-driven step counter. Update calls the subclass's Progress on each left
 * click while canProgress is set, and each override advances currentProgress. Input starts locked
 * and opens only when the UI overlay finishes hiding.
 */
using UnityEngine;

public class PageBehaviour : MonoBehaviour
{
    public bool canProgress;
    public int currentProgress;

    /// <summary>
    /// Any value other than Male, including Any, yields the female forms.
    /// </summary>
    public string PartnerName => GameManager.instance.loveInterest == Love.Male ? "Taylor" : "Isabella";

    public string PartnerPronoun => GameManager.instance.loveInterest == Love.Male ? "him" : "her";
    public string PartnerPossessivePronoun => GameManager.instance.loveInterest == Love.Male ? "his" : "her";
    public string PartnerSubjectPronoun => GameManager.instance.loveInterest == Love.Male ? "he" : "she";

    public string PartnerPossessivePronounCaps => GameManager.instance.loveInterest == Love.Male ? "His" : "Her";
    public string PartnerSubjectPronounCaps => GameManager.instance.loveInterest == Love.Male ? "He" : "She";

    public void Start ()
    {
        currentProgress = 0;
        canProgress = false;

        UIManager.instance.OnOverlayHide += InitPage;
    }

    /// <summary>
    /// Unsubscribes itself, so it runs only once per page.
    /// </summary>
    private void InitPage ()
    {
        currentProgress = 0;
        canProgress = true;

        UIManager.instance.OnOverlayHide -= InitPage;
    }

    public void Update ()
    {
        if (canProgress && Input.GetMouseButtonDown(0))
        {
            Progress();
        }
    }

    public virtual void Progress() {}
}

public enum Love
{
    Male = 0,
    Female = 1,
    Any = 2,
}
