/*
 * Runs the power meter for a swing. A tap shows the meter and starts `SlidePower`, which after 1.7
 * s raises the slider by 2 per physics step. A swipe stops the filling, and if the value sits
 * inside the hit window it schedules `Hit`. `Hit` moves the camera, turns on slow motion and
 * raises `OnSuccessfullHit` unless the gilli is already grounded. Successful hits count toward the
 * bonus round. `OnTurnStart` resets the window and the handle and hides the meter.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HitMeter : BroadcasterAndReciever {

    [Header("Gilli Gameobject")]
    public Transform GilliTransform;

    [Header("Main Camera")]
    public GameObject MainCamera;

    private Slider _slider;
    public RectTransform HitArea;


    private float _minvalue;
    private float _maxvalue;

    private float _currentHitPos;
    public RectTransform Handle;

    public Image PowerBar;
    

	/// <summary>
	/// `Awake` must already have cached `_slider`, because it is used here.
	/// </summary>
	protected override void Start ()
    {
        base.Start();
        _slider.value = 0;
        SetHitMeter();

        EventSys.OnTap.AddListener(()=>
        {
            gameObject.SetActive(true);
            StartCoroutine(SlidePower());
        });
        EventSys.OnTurnStart.AddListener((e)=>
        {
            
            // A bonus flag set by an earlier hit turns into `OnBonusRoundStart` at the next turn
            // start.
            if (GameManager.Instance.IsBonusActivate)
            {
                EventSys.OnBonusRoundStart.Invoke();
            }

            SetHitMeter();
            gameObject.SetActive(false);
            HitArea.localPosition = new Vector2(HitArea.localPosition.x, _currentHitPos);
            Handle.localScale =  new Vector3(1,1,1);
        });

        EventSys.OnSwipe.AddListener((a,b,c,d)=>
        {
            // The window excludes the minimum and includes the maximum. With 25 to 71 and steps of
            // 2 from 0, the values that can hit are 26 to 70. The coroutine stops either way,
            // freezing the slider.
            if (_slider.value > _minvalue && _slider.value <= _maxvalue)
            {
                Invoke("Hit", 0.1f);
            }
            StopAllCoroutines();
        });

        EventSys.OnSuccessfullHit.AddListener(()=>
        {
            StopAllCoroutines();
            gameObject.SetActive(false);
            // Hits count only in Arcade and SingleWicket, outside Tutorial and with the tutorial
            // flag off. For example, with `BonusRoundTries` set to 3, the third hit turns the
            // bonus on and restarts the count.
            if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
            {
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Tutorial" && !GameDataManager.Instance.Gamedata.ActivateTutorial)
                {
                    GameManager.Instance.HitNumber++;
                    if (GameManager.Instance.HitNumber >= GameManager.Instance.BonusRoundTries)
                    {
                        GameManager.Instance.IsBonusActivate = true;
                        GameManager.Instance.HitNumber = 0;
                    }
                    else
                    {
                        GameManager.Instance.IsBonusActivate = false;
                    }
                }
            }
        });
        // Hidden until a tap; the `EventSys` listeners keep working while the object is inactive.
        gameObject.SetActive(false);
    }

    private void SetHitMeter()
    {
        // Every listed character gets the same window; any other character keeps the current
        // values, which start at 0 and 0, so no value can hit.
        if (Singleton.Instance.SelectedCharacter == Singleton.Characters.Iqbal.ToString()|| Singleton.Instance.SelectedCharacter == "D`angelo"||Singleton.Instance.SelectedCharacter == Singleton.Characters.Kartik.ToString()||Singleton.Instance.SelectedCharacter == Singleton.Characters.Andy.ToString() ||Singleton.Instance.SelectedCharacter == Singleton.Characters.Maria.ToString()||Singleton.Instance.SelectedCharacter == Singleton.Characters.Veer.ToString())
        {
            HitArea.localPosition = new Vector2(HitArea.localPosition.x, 3.2f);
            _minvalue = 25;
            _maxvalue = 71;
            _currentHitPos = 3.2f;
        }
    }

    /// <summary>
    /// Called by name through `Invoke` 0.1 s after a swipe inside the window; `OnDisable` cancels
    /// it if the meter is hidden first.
    /// </summary>
    void Hit()
    {
        // When the camera move ends: slow motion, then the ground check and hit event.
        MainCamera.transform.DOMove(new Vector3(-28.06206f, 24.3f, 111.1f), 0.2f).OnComplete(() =>{
            UnitySingleton<TempSoundManager>.Instance.PlaySlowMotionSound();
            GilliTransform.transform.DORotate(Vector3.forward*-30,0.1f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);
            DOTween.timeScale = 1;
            // Game time runs at 30% from here on, which slows physics and scaled waits; this
            // method does not restore it.
            Time.timeScale = 0.3f;

            // If the gilli has already landed, the camera move and slow motion still happen but no
            // hit is raised.
            if (!Gilli.IsTouchGround)
            {
                GilliTransform.GetComponent<Rigidbody>().isKinematic = false;
                EventSys.OnSuccessfullHit.Invoke();
            }
        });
    }

    IEnumerator SlidePower()
    {
        _slider.value = 0;
        yield return new WaitForSeconds(1.7f);

        // Grows by 2 each physics step, so it goes from 0 to 100 in 50 steps, about 1 s at a 0.02
        // s step.
        while (_slider.value <= 100)
        {
            if(_slider.value > _minvalue && _slider.value <= _maxvalue)
            {
                // The handle grows as a cue while the value is in the window and returns to normal
                // size only after the loop ends.
                Handle.localScale = new Vector3(1.2f, 1.2f, 1f);
            }
            _slider.value += 2f;
            yield return new WaitForFixedUpdate();
        }
        Handle.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Hiding the meter, as the turn-start and hit listeners do, also cancels a pending `Hit`,
    /// stops the filling and zeroes the slider.
    /// </summary>
    private void OnDisable()
    {
        CancelInvoke();
        StopAllCoroutines();
        _slider.value = 0;
    }

    private void Awake()
    {
        _slider = GetComponent<Slider>();
        _slider.value = 0;
    }

    private void Update()
    {
        if(PowerBar != null)
        {
            // The alpha goes 0 to 1 and back to 0 every 2/3 of a second, because the time is
            // multiplied by 3 with a length of 1.
            PowerBar.color = new Color(1f,1f,1f, Mathf.PingPong(Time.time * 3f,1f));
        }
    }
}
