/*
 * Turns a fielder's body-collider contact with an airborne gilli into a catch. It freezes the
 * gilli's physics and plays the fielder's catch animation. After 0.2 seconds it runs the fielder's
 * catch routine and broadcasts the catch event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CatchMachenics : BroadcasterAndReciever
{
    public Fielder fielder;
    /// <summary>
    /// Stops a second catch within one turn; it is cleared at turn start together with the game
    /// manager's catch flag.
    /// </summary>
    bool _isTrigger=false;
    protected override void Start()
    {
        base.Start();
        EventSys.OnTurnStart.AddListener((a) => {
            _isTrigger = false;
            GameManager.Instance.SetGilliCatched(false);
        });
    }
    private void OnTriggerEnter(Collider col)
    {
        // Only the object named bodyCollider catches, so other colliders carrying this script
        // ignore contacts.
        if (gameObject.name=="bodyCollider")
        {
            if (col.gameObject.tag == "gilli")
            {

                if (!Gilli.IsTouchGround)
                {
                    if (!_isTrigger&&!fielder.IsGilliCatched)
                    {
                        _isTrigger = true;
                        GameManager.Instance.SetGilliCatched(true);
                        fielder.isFielderCatch = true;
                        fielder.state = Fielder.State.Idle;
                        fielder.Anim.SetBool("catch", true);
                        // The trigger collider sits on a child of the gilli, so the Rigidbody
                        // comes from its parent; making it kinematic stops gravity and forces from
                        // moving it further.
                        Rigidbody rb = col.transform.parent.gameObject.GetComponent<Rigidbody>();
                        rb.isKinematic = true;
                        StartCoroutine(WaitAndCatch(col));
                      
                             
                    }
                }

            }
        }
    }
    IEnumerator WaitAndCatch(Collider col) 
    {
        // Both the catch routine and the event receive the gilli's parent object, not the child
        // collider.
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(fielder.CatchGilli(col.transform.parent.gameObject));
        EventSys.OnGiliCatch.Invoke(col.transform.parent.gameObject);
    }
}
