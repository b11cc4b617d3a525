/*
 * Drives the batter's animations and facing from game events. Start registers listeners that
 * switch Animator bools and triggers and show or hide the Danda object. A golden-gilli reward sets
 * _playDance, and the next turn start plays the dance. In Arcade and SingleWicket that dance also
 * pauses the game, and EnableInput resumes it three seconds later. Mode checks compare the stored
 * ChallengeMode string with Mode enum names, and Update turns the player toward the gilli every
 * frame outside SingleWicket.
 */
using UnityEngine;
using Events;

public class Player : BroadcasterAndReciever
{
    Animator anim;
    bool _playDance;

    Transform _gili;

    Transform _lookAt;
    float _speed;

    public GameObject Danda;

    protected override void Start()
    {
        base.Start();
        EventSys.OnGilliThrowInCircle.AddListener(() =>
        {
            anim.SetBool("idle3", false);
            anim.SetTrigger("missed");
            _playDance = false;
        });
        _gili = GameManager.Instance.gilli.transform;
        anim = GetComponent<Animator>();

        EventSys.OnChallengeCompleted.AddListener(() => { anim.SetTrigger("dance"); });

        EventSys.OnBallMissed.AddListener(() => { anim.SetBool("hitStance", false); });

        // Clears every pose bool at the start of each turn and shows the Danda again after a
        // successful hit hid it.
        EventSys.OnTurnStart.AddListener((a) => { anim.SetBool("tona", false); anim.SetBool("idle1", false); anim.SetBool("hitStance", false); anim.SetBool("idle3", false); Danda.SetActive(true); });
        
        EventSys.OnSwipe.AddListener((ax, ay, bx, by) =>
        {
            anim.SetTrigger("hit");

            anim.SetBool("tona", false);
        });

        EventSys.OnSuccessfullHit.AddListener(() =>
        {
            if (GameDataManager.Instance.GameSetting.ChallengeMode==Singleton.Mode.SingleWicket.ToString()||GameDataManager.Instance.GameSetting.ChallengeMode==Singleton.Mode.Arcade.ToString())
            {
                Danda.SetActive(false);
                anim.SetBool("idle3", true);
            }
            
        });
        EventSys.OnTap.AddListener(() =>
        {
            if (GameDataManager.Instance.GameSetting.ChallengeMode==Singleton.Mode.SingleWicket.ToString())
            {
                anim.SetBool("hitStance", true);
            }
            // In the Tutorial scene this branch runs even in SingleWicket, so there a tap sets
            // both hitStance and tona.
            if (GameDataManager.Instance.GameSetting.ChallengeMode!=Singleton.Mode.SingleWicket.ToString() || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name=="Tutorial")
            {
                anim.ResetTrigger("hit");

                anim.SetBool("tona", true);
            }

        });
        EventSys.OnTurnStart.AddListener((a) =>
        {
            // _playDance is set only by OnUpdateGoldenGillis, so the celebration waits until the
            // turn after the reward.
            if (_playDance)
            {
                GameManager.Instance.StartCoroutine(GameManager.Instance.PlaySuccessEffect());
                TempSoundManager.Instance.PlayAppricteSound();
                _playDance = false;
                anim.SetTrigger("dance");

                if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
                {
                    EventSys.OnGamePause.Invoke();
                    // Invoke calls EnableInput by name after 3 seconds, which raises OnGameResume
                    // and ends the pause raised just above.
                    Invoke("EnableInput",3);
                }

            }
            else
            {
                anim.SetTrigger("idle1");
            }

        });
        EventSys.OnGameOver.AddListener(() =>
        {
            anim.SetTrigger("missed");
        });
        EventSys.OnUpdateGoldenGillis.AddListener(() =>
        {
            _playDance = true;
        });
        EventSys.OnGameResume.AddListener(() =>
        {
            anim.ResetTrigger("missed");
            
        });
        EventSys.OnSuccessfullHit.AddListener(() =>
        {
            if (GameDataManager.Instance.GameSetting.ChallengeMode==Singleton.Mode.SingleWicket.ToString())
            {
                anim.SetBool("hitStance",false);
            }
        });

      

        _speed = 5;
        _lookAt = _gili;
    }

    void EnableInput()
    {
        EventSys.OnGameResume.Invoke();
    }

    void Update()
    {
        if (GameDataManager.Instance.GameSetting.ChallengeMode != Singleton.Mode.SingleWicket.ToString())
        {
            PlayerMovement(_lookAt, _speed);
     
        }
    }

    void PlayerMovement(Transform pos, float speed)
    {
        // Zeroing the height difference keeps the rotation about the vertical axis, so the player
        // never tilts toward a gilli in the air.
        Vector3 dir = pos.position - transform.position;
        dir.y = 0;


        Quaternion lookRot = Quaternion.LookRotation(dir);

        // Slerp covers a fraction of the remaining angle each frame: with speed 5 at 60 frames per
        // second, t is about 0.083, so roughly 8% of the gap closes per frame and the turn eases
        // in rather than snapping.
        transform.rotation = Quaternion.Slerp(transform.rotation, lookRot, Time.deltaTime * speed);

    }



}
