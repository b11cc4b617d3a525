/*
 * When the player collides with anything not tagged gilli or ground, its collider becomes a
 * trigger so later contacts pass through; each turn start restores solid collisions.
 */
using UnityEngine;
using Events;

public class PlayerDetecttion : BroadcasterAndReciever
{
    protected override void Start()
    {
        base.Start();
        EventSys.OnTurnStart.AddListener((a) => { gameObject.GetComponent<Collider>().isTrigger = false; });
    }

    private void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag!="gilli"&&col.gameObject.tag!="ground")
        gameObject.GetComponent<Collider>().isTrigger = true;
    }
}
