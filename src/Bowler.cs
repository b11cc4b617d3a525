/*
 * Each bowl runs as follows. Bowl puts the gilli in the bowler's hand and triggers the bowl
 * animation after 2 s. It raises OnTap 0.7 s later and, at 3.73 s, raises OnTonaSuccess and starts
 * Move_Routine. Move_Routine flies the gilli along an arc to _endPos, reports a miss and a ground
 * touch, then raises OnTurnStart after 2 s, and that event's listener starts Bowl again. A
 * successful hit or game over stops the coroutines and breaks the chain; a rewarded ad in
 * SingleWicket restarts it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Bowler : BroadcasterAndReciever
{
    private Animator _animator;

    public Transform Gilli;

    public GameObject BowlerHand;
    private float _trajectoryHeight;

    public Vector3 _endPos;
    public GameObject hitMeter;
    private bool _isGameover = false;

    // Start is called before the first frame update

    protected override void Start()
    {
        base.Start();
        EventSys.OnGameOver.AddListener(() =>
        {
            _isGameover = true;
            _animator.SetInteger("bhangra", 0);
        });
        _animator = GetComponent<Animator>();
        // The gilli is kept kinematic so physics does not pull it out of the hand while it is held
        // and carried by script.
        Gilli.GetComponent<Rigidbody>().isKinematic = true;
        EventSys.OnTurnStart.AddListener(a =>
        {
            // A turn start clears the game-over flag, so bowling and its events resume.
            _isGameover = false;
            Gilli.GetComponent<Rigidbody>().isKinematic = true;
            if (_isGameover == false)
            {
                StartCoroutine(Bowl());
            }
            _animator.SetInteger("bhangra", 0);
        });

        EventSys.OnSuccessfullHit.AddListener(() => { StopAllCoroutines(); });
        EventSys.OnRewardedAdSucessfull.AddListener(() =>
        {
            if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
            {
                StartCoroutine(Bowl());
            }
        });

        EventSys.OnGameOver.AddListener(() => { StopAllCoroutines(); });

        EventSys.OnGilliThrowInCircle.AddListener(() => { _animator.SetInteger("bhangra", 1); });
        EventSys.OnGiliCatch.AddListener(a => { _animator.SetInteger("bhangra", 1); });
        
        StartCoroutine(Bowl());
    }

    IEnumerator Bowl()
    {
        Gilli.parent = BowlerHand.transform;
        // This local offset seats the gilli in the bowler's hand before the throw.
        Gilli.localPosition = new Vector3(-0.0227741f, 0.1487703f, 0.1197312f);
        yield return new WaitForSeconds(2.0f);
        _animator.SetTrigger("Bowl");

        if (!_isGameover)
        {
            Invoke("InvokeTapEvent", 0.7f);
        }

        yield return new WaitForSeconds(1.73f);
        if (!_isGameover)
        {
            EventSys.OnTonaSuccess.Invoke();
            StartCoroutine(Move_Routine(transform.position, _endPos));
        }
        
    }

    private void InvokeTapEvent()
    {
        EventSys.OnTap.Invoke();
    }

    IEnumerator Move_Routine(Vector3 from, Vector3 to)
    {
        Gilli.transform.parent = null;
        Vector3 distance = transform.position - _endPos;
        // Arc height is a third of the bowler-to-end distance. For example, 30 units gives a peak
        // 10 units above the straight line at t = 0.5.
        _trajectoryHeight = distance.magnitude / 3f;

        float speed = 0.1f;
        float t = 0;
        while (t < 1)
        {
            // Each fixed step adds fixedDeltaTime * 0.1 + 0.01. With a 0.02 s step that is 0.012,
            // so the flight takes about 84 steps, roughly 1.7 s.
            t += Time.fixedDeltaTime * speed + 0.01f;
            // The flight starts from a fixed world point rather than from the hand.
            Vector3 _currentPos = Vector3.Lerp(new Vector3(-14.87f,-11.56f,99.4f), to, Mathf.Clamp01(t));
            _currentPos.y += _trajectoryHeight * Mathf.Sin(Mathf.Clamp01(t) * Mathf.PI);
            Gilli.position = _currentPos;
            yield return new WaitForFixedUpdate();
        }
        // Reaching the end counts as a miss. A hit stops this coroutine earlier through
        // OnSuccessfullHit.
        EventSys.OnBallMissed.Invoke();

        EventSys.OnGilliTouchOnGround.Invoke();
        yield return new WaitForSeconds(2.0f);
        if (!_isGameover)
        {
            EventSys.OnTurnStart.Invoke(true);
        }
    }
}
