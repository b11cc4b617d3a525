/*
 * Lets a fielder's foot collider stop a gilli on the ground. On contact with gilliCollider, the
 * fielder stops; in Arcade or SingleWicket mode the fielder swings, the gilli's motion is zeroed
 * and the pick-up coroutine starts. IsGilliDetected clears on each turn start and is set on throw
 * or first detection.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OnGroundGilliDetection : BroadcasterAndReciever {

    public Fielder fielder;
    bool IsGilliDetected;

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        EventSys.OnTurnStart.AddListener((a) =>
        {
            IsGilliDetected = false;
        });

        EventSys.OnGilliThrow.AddListener(() => 
        {
            IsGilliDetected = true;
        });
    }

    void OnTriggerEnter(Collider col)
    {
        // Contacts after a target hit, a throw or an earlier detection this turn are ignored.
        if (gameObject.name == "footCollider" && col.gameObject.name == "gilliCollider" && !DetectTargets.isHitOnTarget && !IsGilliDetected)
        {
            fielder.Speed = 0;

            if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
            {
                IsGilliDetected = true;

                fielder.state = Fielder.State.Idle;

                fielder.Anim.SetTrigger("swing");

                var rig = col.transform.parent.gameObject.GetComponent<Rigidbody>();

                rig.velocity = Vector3.zero;

                rig.angularVelocity = Vector3.zero;

                StartCoroutine(fielder.PickGilli(col.transform.parent.gameObject));
            }

           

        }
    }
}
