/*
 * Reports an out when the gilli enters this trigger after a throw. OnGilliThrow sets _isGilliThrow
 * and each turn start clears it, and a qualifying entry raises OnTurnMiss with the Out message and
 * then OnGilliThrowInCircle.
 */
using UnityEngine;
using Events;

public class PlayerCircle : BroadcasterAndReciever
{
    bool _isGilliThrow;
    protected override void Start()
    {
        base.Start();
        EventSys.OnGilliThrow.AddListener(() =>
        {
            _isGilliThrow = true;
        });
        EventSys.OnTurnStart.AddListener((a) => { _isGilliThrow = false; });
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "gilli" && _isGilliThrow)
        {
            EventSys.OnTurnMiss.Invoke(Singleton.Out);
            EventSys.OnGilliThrowInCircle.Invoke();
        }
    }
}
