/*
 * Asset holding one character's display name, power and skill values, country, whether it is
 * unlocked, and the coin price to unlock it.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "Characters", menuName = "Characters/create", order = 1)]
public class CharacterData : ScriptableObject
{
    [SerializeField] public string Name;
    [SerializeField] public float Power;
    [SerializeField] public float Skills;
    [SerializeField] public string Country;
    [SerializeField] public bool UnlockedStatus;
    [SerializeField] public int CoinsRequiredToUnlock;



}
