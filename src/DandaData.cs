/*
 * Holds one stick's stats and unlock cost as an asset that can be created from the Danda/create
 * menu.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "DandaMenu", menuName = "Danda/create", order = 1)]
[System.Serializable]
public class DandaData : ScriptableObject
{
	[SerializeField]public string Name;
	[SerializeField]public float Power;
	[SerializeField]public float Accuraccy;
	[SerializeField]public bool UnlockedStatus;
	[SerializeField]public int CoinsRequiredToUnlock;
}
