/*
 * Starts the background AudioSource on Awake and keeps it across scene loads.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour
{
    public AudioSource bgsound;

    void Awake()
    {
        bgsound.Play();
        DontDestroyOnLoad(bgsound);
    }

    public void DestroyBgSound()
    {
        Destroy(bgsound);
    }

}
