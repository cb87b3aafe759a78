/*
 * Base page that shows or hides its first child object; loading a page also asks UIManager to hide
 * the overlay.
 */
using UnityEngine;

public class Page : MonoBehaviour
{
    public GameObject pageObj;

    public void Start()
    {
        pageObj = transform.GetChild(0).gameObject;
    }

    public virtual void Load()
    {
        pageObj.SetActive(true);
        UIManager.instance.HideOverlay();
        
    }

    public virtual void Unload()
    {
        pageObj.SetActive(false);
    }
}
