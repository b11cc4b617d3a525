/*
 * Shows only the child stick whose name equals the saved `LastTimeSelectedStick`. `Awake` caches
 * the direct children once, and every enable rereads the saved name and toggles each cached child.
 * Children added after `Awake` are never toggled.
 */
using System.Collections.Generic;
using UnityEngine;

public class GetPreviousDanda : MonoBehaviour
{
    private string _stickName;
    private Transform PlayerSticks;
    List<GameObject> _sticks = new List<GameObject>();

    void Awake()
    {
        PlayerSticks = this.transform;
        for (int i = 0; i < PlayerSticks.transform.childCount; i++)
        {
            _sticks.Add(PlayerSticks.transform.GetChild(i).gameObject); 
        }
    }

    void OnEnable ()
    {
        ChangeStick();
    }

    public void ChangeStick()
    {
        _stickName = GameDataManager.Instance.Gamedata.LastTimeSelectedStick;
        for (int i = 0; i < _sticks.Count; i++)
        {
            // Exact name match; if no child matches, all sticks end up hidden.
            if (_stickName == _sticks[i].name)
            {
                _sticks[i].SetActive(true);
            }
            else
            {
                _sticks[i].SetActive(false);
            }
        }
    }
}
