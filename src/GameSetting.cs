/*
 * Asset holding the challenge mode name, which scripts compare against `Singleton.Mode` names.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GameSettings", menuName = "gamesetting/create", order = 1)]
[System.Serializable]
public class GameSetting : ScriptableObject
{
    [SerializeField]
    public string ChallengeMode;
}
