/*
 * Keeps one shared AudioManager in a static instance and destroys any later duplicate's object; on
 * wake it fades the attached AudioSource's volume to 0.3 over 2.5 seconds with DOTween.
 */
using DG.Tweening;
using UnityEngine;

public class AudioManager : MonoBehaviour
{

    public static AudioManager instance;

    public AudioClip menuIntro, menuLoop, gameLoop;
    public AudioSource source;
    public AudioSource freakoutSource;

    public AudioClip freakoutClip;
    public AudioClip messageTone;

    
    public void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

        source = GetComponent<AudioSource>();
        source.DOFade(0.3f, 2.5f);

    }
}
