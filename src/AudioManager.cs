using UnityEngine;

public class AudioManager : MonoBehaviour
{
    private static AudioManager s_instance;
    public static AudioManager Instance
    {
        get
        {
            return s_instance;
        }
    }

    public GameplaySound GameplaySound = new GameplaySound();

    private void Awake()
    {
        s_instance = this;
    }

    /// <summary>
    /// Sound is on unless the player has saved it off.
    /// </summary>
    public bool CheckSoundBackgroundActive()
    {
        return PlayerPrefs.GetInt("SoundBackground", 1) != 0;
    }

    public bool CheckSoundEffectActive()
    {
        return PlayerPrefs.GetInt("SoundEffect", 1) != 0;
    }
}
