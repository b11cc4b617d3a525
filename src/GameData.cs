/*
 * Defines an editor-created asset that stores the player's game state as plain serialized fields:
 * scores, a float balance, tutorial and animation flags, the last chosen player, stick and
 * environment as strings, unlock flags per item, ad and hit bar settings, and challenge counters.
 * It holds no logic, so code that changes a field also decides when values are saved or reset.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The menu entry creates GameData assets in the editor; GameDataManager receives one through its
/// Gamedata field.
/// </summary>
[CreateAssetMenu(fileName = "GameData", menuName = "GameData/create", order = 1)]
[Serializable]
public class GameData : ScriptableObject
{
    [SerializeField]
    public int CurrentScore;
    [SerializeField]
    public int HighScores;
    [SerializeField]
    public float GolodenGillis;
    [SerializeField]
    public bool ActivateTutorial;
    [SerializeField]
    public string LastTimeSelectedPlayer;
    [SerializeField]
    public string LastTimeSelectedStick;
    [SerializeField]
    public string LastTimeSelectedEnvironment;
    [SerializeField]
    public bool ISDandaAnimPlayed;

    [SerializeField]
    public bool IsStadiumUnlocked;
    [SerializeField]
    public bool IsStreetUnlocked;

    [SerializeField]
    public bool IsDangeloUnlocked;
    [SerializeField]
    public bool IsMarialoUnlocked;
    [SerializeField]
    public bool IsVeerUnlocked;
    [SerializeField]
    public bool IsKartikUnlocked;
    [SerializeField]
    public bool IsAndyUnlocked;

    [SerializeField]
    public bool RemoveAds;
    [SerializeField]
    public bool ShowHitBar;

    [SerializeField]
    public bool IsCoolGlow;
    [SerializeField]
    public bool IsFire;
    [SerializeField]
    public bool IsFlag;
    [SerializeField]
    public bool IsSaber;
    [SerializeField]
    public bool IsMetal;
    [SerializeField]
    public bool IsModern;
    [SerializeField]
    public bool IsSpring;

    [SerializeField]
    public bool IsSimpleCulture;
    [SerializeField]
    public bool SimpleBlue;
    [SerializeField]
    public bool SimpleYellow;
    
    [SerializeField]
    public int HitChallengeCount;

    [SerializeField]
    public int PointChallengeCount;

    [SerializeField]
    public int TimeChallengeCount;
    [SerializeField]
    public bool IsTargetUnlocked;
    [SerializeField]
    public bool IsTimeUnlocked;
    [SerializeField]
    public bool IsPointUnlocked;

    [SerializeField]
    public bool IsSingleWicketUnlocked;
}
