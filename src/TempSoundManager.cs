/*
 * Plays one-shot sound effects through a single AudioSource, both in response to game events and
 * from public methods such as PlayAppricteSound. PlayOneShot lets several clips overlap on that
 * one source. Cheer clips depend on Singleton's selected environment. _isMissed links a swipe to a
 * later ground touch, so a swing that misses is cheered as a miss.
 */
using UnityEngine;
using Events;

public class TempSoundManager : BroadcasterAndRecieverSingleton<TempSoundManager>
{
    public AudioClip Brrr;
    public AudioClip HitSound;
    public AudioClip KidsCheeringSuccess;
    public AudioClip AudienceCheeringSuccess;
    public AudioClip KidsCheeringMiss;
    public AudioClip AudienceCheeringMiss;
    public AudioClip RunFoot;
    public AudioClip DandaHitMotion;
    public AudioClip BtnClickSound;
    public AudioClip GilliOnGroundSound;
    public AudioClip StadiumClapSound;

    AudioSource source;
    bool _isMissed = false;
    public AudioClip AppcirateSound;
    public AudioClip SlowMotionSound;
    public AudioClip FittyMun;
    public AudioClip OhhSound;
    public AudioClip PaiRehGaya;
    public AudioClip OnGilliHitTargetSound;

    public AudioClip OnBonusStart;
    static UnityEngine.Events.UnityAction aca;
    private void Start()
    {
        source = gameObject.GetComponent<AudioSource>();

        EventManager.Instance.OnGilliTouchOnGround.AddListener(() =>
        {
        });
        EventManager.Instance.OnSuccessfullHit.AddListener(() =>
        {
            _isMissed = false;
            source.PlayOneShot(HitSound);
            // Success cheers use the kids clip in Village or Street and the audience clip
            // elsewhere, whereas the miss cheers below use kids only in Village.
            if(Singleton.Instance.SelectedEnvironment == "Village" || Singleton.Instance.SelectedEnvironment == "Street")
                source.PlayOneShot(KidsCheeringSuccess);
            else
                source.PlayOneShot(AudienceCheeringSuccess);

        });
        EventSys.OnTurnMiss.AddListener((a) =>
        {
            if(Singleton.Instance.SelectedEnvironment == "Village")
                source.PlayOneShot(KidsCheeringMiss);
            else
                source.PlayOneShot(AudienceCheeringMiss);

        });

        EventSys.OnBonusRoundStart.AddListener(() => { source.PlayOneShot(OnBonusStart); });
        
        EventSys.OnAudianceTriggerEvent.AddListener(()=>{source.PlayOneShot(StadiumClapSound);});
        EventSys.OnGilliHitTarget.AddListener(()=>{source.PlayOneShot(OnGilliHitTargetSound);});
        EventManager.Instance.OnSwipe.AddListener((arg0, arg1, arg2, arg3) =>
        {
            source.PlayOneShot(DandaHitMotion);
            // Every swipe sets _isMissed and only a successful hit clears it, so if the gilli
            // lands after a swipe with no hit, the miss cheer plays.
            _isMissed = true;
        });
        EventManager.Instance.OnGilliTouchOnGround.AddListener(() =>
        {
            if(_isMissed)
            {
                if(Singleton.Instance.SelectedEnvironment == "Village")
                    source.PlayOneShot(KidsCheeringMiss);
                else
                    source.PlayOneShot(AudienceCheeringMiss);
            }

           
        });
        EventManager.Instance.OnGiliCatch.AddListener((arg0) => { source.PlayOneShot(Brrr); });
        EventManager.Instance.OnTonaSuccess.AddListener(() => { source.PlayOneShot(HitSound); });

    }

    public void PlayBtnClickSound()
    {
        source.PlayOneShot(BtnClickSound);
    }
    public void PlayAppricteSound()
    {
        source.PlayOneShot(AppcirateSound);
    }

    public void PlaySlowMotionSound()
    {
        source.PlayOneShot(SlowMotionSound);
    }

    /// <summary>
    /// Uses the kids miss clip whatever environment is selected.
    /// </summary>
    public void PlayMissedSound()
    {
        source.PlayOneShot(KidsCheeringMiss);
    }
    
    public void PlayBrrrSound()
    {
        source.PlayOneShot(Brrr);
    }

    public void PlayFiteMon()
    {
        source.PlayOneShot(OhhSound);
    }
}
