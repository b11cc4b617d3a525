/*
 * Keeps one manager alive across scene loads and, on its first Awake, turns the inspector-assigned
 * character, environment and stick arrays into static name-keyed dictionaries. Other code can then
 * read these dictionaries without a reference to the instance, alongside the GameData asset,
 * settings and static slots for the active selections.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine;

public class GameDataManager : MonoBehaviour
{
    public static GameDataManager Instance;
    [Header("Drag Characters Scriptable Objects from Resource Folder")]
    public CharacterData[] Characters;
    public GameEnvironment[] Environments;
    public DandaData[] Sticks;
    /// <summary>
    /// Environments and sticks are keyed by the asset's object name, so an environment is found by
    /// its asset name rather than its EnvName field.
    /// </summary>
    public static Dictionary<string, GameEnvironment> EnvironmentsData;
    public static Dictionary<string, CharacterData> CharactersData;
    public static Dictionary<string, DandaData> SticksData;

    public static CharacterData ActiveCharacterData;
    public static GameEnvironment ActiveEnvironment;
    public static DandaData ActiveStickData;

    [Header("Drag Here GameData Scriptable Object From Resource Folder")]
    public GameData Gamedata;
    [Header("Game Setting")]
    public GameSetting GameSetting;

    [HideInInspector]
    public int ShowAd = 0;

    /// <summary>
    /// Only the first instance survives scene loads. A duplicate is destroyed at frame end and
    /// leaves the shared static lookups to the first.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyObject(gameObject);
            return;
        }

        // If one of these calls throws, the dictionaries after it are never built and stay
        // unassigned.
        PopulateCharacters();
        PopulateEnvironment();
        PopulateSticks();
    }

    private void PopulateCharacters()
    {
        CharactersData = new Dictionary<string, CharacterData>();

        // Keys come from CharacterData.Name; Add throws on a repeated name, and a null array or
        // element also throws.
        foreach (CharacterData stats in Characters)
            CharactersData.Add(stats.Name, stats);
    }

    private void PopulateEnvironment()
    {
        EnvironmentsData = new Dictionary<string, GameEnvironment>();
        foreach (GameEnvironment gameenv in Environments)
            EnvironmentsData.Add(gameenv.name, gameenv);
    }
    private void PopulateSticks()
    {
        SticksData = new Dictionary<string, DandaData>();
        foreach (DandaData dandaData in Sticks)
            SticksData.Add(dandaData.name, dandaData);
        
    }
}
