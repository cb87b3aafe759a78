using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    public event Action OnOverlayShow;
    public event Action OnOverlayHide;

    public Image overlay;

    /// <summary>
    /// Keeps one instance: when the slot is already filled, this copy destroys its own GameObject.
    /// </summary>
    public void Awake ()
    {
        if (instance == null)
            instance = this;
        else
            Destroy(gameObject);
    }

    public void ShowOverlay()
    {
        // The events fire only after the 1-second fade ends, so listeners run on a fully shown or
        // fully hidden overlay.
        overlay.DOFade(1, 1).OnComplete(() => {
            OnOverlayShow?.Invoke();
        });
    }

    public void HideOverlay()
    {
        overlay.DOFade(0, 1).OnComplete(() => {
            OnOverlayHide?.Invoke();
        });
    }
}
