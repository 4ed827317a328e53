using System;
using UnityEngine;

/// <summary>
/// The gameplay sound effects, each played by an AudioSource of its own.
/// </summary>
[Serializable]
public class GameplaySound
{
    public AudioSource soundCoinHitUI;
    public AudioSource soundItemHitUI;
    public AudioSource soundClickItem;

    public void PlaySoundCoinHitUI()
    {
        soundCoinHitUI.Play();
    }

    public void PlaySoundItemHitUI()
    {
        soundItemHitUI.Play();
    }

    public void PlaySoundClickItem()
    {
        soundClickItem.Play();
    }
}
