using UnityEngine;

/// <summary>
/// Holds the selected character, whose config names it.
/// </summary>
public class CharacterManagers : MonoBehaviour
{
    public struct Character
    {
        public CharacterConfig config;
    }

    public struct CharacterConfig
    {
        public string nameCharacter;
    }

    private static CharacterManagers s_instance;
    public static CharacterManagers Instance
    {
        get
        {
            return s_instance;
        }
    }

    public Character CharacterSelected;

    private void Awake()
    {
        s_instance = this;
    }
}
