/*
 * Applies the saved sound settings at Start by muting or unmuting the background source and every
 * effect source. It exposes the same four switches as public methods.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public Transform soundEffectContainer;
    public Transform soundBackgroundContainer;

    private void Start()
    {
        if (AudioManager.Instance.CheckSoundBackgroundActive())
        {
            EnableSoundBackground();
        }
        else
        {
            DisableSoundBackground();
        }

        if (AudioManager.Instance.CheckSoundEffectActive())
        {
            EnableSoundEffect();
        }
        else
        {
            DisableSoundEffect();
        }
    }

    public void DisableSoundBackground()
    {
        // The background AudioSource must sit on the container itself, not on a child.
        soundBackgroundContainer.GetComponent<AudioSource>().mute = true;
    }

    public void DisableSoundEffect()
    {
        // GetComponentsInChildren covers the container and its active children only, so inactive
        // or later-added sources keep their old mute state.
        var sources = soundEffectContainer.GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < sources.Length; i++)
        {
            sources[i].mute = true;
        }
    }

    public void EnableSoundBackground()
    {
        soundBackgroundContainer.GetComponent<AudioSource>().mute = false;
    }

    public void EnableSoundEffect()
    {
        var sources = soundEffectContainer.GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < sources.Length; i++)
        {
            sources[i].mute = false;
        }
    }
}
