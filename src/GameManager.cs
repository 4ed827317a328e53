using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager s_instance;
    public static GameManager Instance
    {
        get
        {
            return s_instance;
        }
    }

    public bool isPlayerDie;

    /// <summary>
    /// The gem total, saved in PlayerPrefs.
    /// </summary>
    public int CurrentGem
    {
        get
        {
            return PlayerPrefs.GetInt("CurrentGem");
        }
        set
        {
            PlayerPrefs.SetInt("CurrentGem", value);
        }
    }

    private void Awake()
    {
        s_instance = this;
    }
}
