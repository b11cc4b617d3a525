/*
 * Turns one-finger touches into two gesture events for a turn: a downward swipe raises OnTap, and
 * an upward swipe, allowed only after OnTonaSuccess, raises OnSwipe with an angle, a snapped
 * length and a power percentage shown on screen. Start subscribes to game events that set the
 * shared flags _isDisableInput, IsSwipeDown and IsSwipeUp, and EnableInput re-arms the down swipe
 * one second after a turn starts. Update runs Swipe only while input is enabled, the player has
 * tries left and the hit-info panel is hidden. Each accepted gesture disables input again until
 * another event turns it back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InputController : BroadcasterAndReciever {

    /// <summary>
    /// Passed unchanged as the third argument of OnSwipe.
    /// </summary>
    public float ConstFornce;

    /// <summary>
    /// While true, Update skips Swipe entirely, so no gesture is read.
    /// </summary>
    [SerializeField]
    private bool _isDisableInput;

    /// <summary>
    /// Passed to OnSwipe; reset to zero at turn start and after each up swipe.
    /// </summary>
    float _holdTime = 0.0f;

    /// <summary>
    /// True only when the current touch began below the top 12% of the screen; both gestures need
    /// it at release.
    /// </summary>
    bool _isBegan;

    [SerializeField]
    bool IsSwipeDown;

    [SerializeField]
    bool IsSwipeUp;

    Vector3 _startPosition;

    Vector3 _endPosition;

    public Text txt_power;

    public GameObject powerTextParent;
    /// <summary>
    /// Static, so other classes can read the last power level: 25, 50, 75 or 100.
    /// </summary>
    public static float power;

    float _distancePersent;

    float dist;

    float counter;

	protected override void Start () 
	{
		base.Start ();

        // if it's not single wicket
        if (GameDataManager.Instance.GameSetting.ChallengeMode != Singleton.Mode.SingleWicket.ToString())
        {
            StartCoroutine(EnableInput());
        }
        

        if (SceneManager.GetActiveScene().name == "Tutorial")
        {
            IsSwipeDown = true;
        }


        // Either value of isDelay takes the same path: input is re-enabled and the down swipe
        // re-armed after one second, while the up swipe is disarmed at once.
        EventSys.OnTurnStart.AddListener((isDelay) =>
         {
             _holdTime = 0.0f;

             IsSwipeUp = false;

             if (isDelay)
             {
                 StartCoroutine(EnableInput());
             }
             else
             {
                 StartCoroutine(EnableInput());
             }

             powerTextParent.SetActive(false);

         });

        // Moves from the down-swipe phase to the up-swipe phase and enables input immediately,
        // without the one-second wait.
        EventSys.OnTonaSuccess.AddListener(() =>
         {
             IsSwipeDown = false;

             IsSwipeUp = true;

             _isDisableInput = false;

            powerTextParent.SetActive(false);
         });

         // A successful hit ends gesture handling for the turn; the power label stays visible for
         // 1.55 s before HideTrail hides it.
         EventSys.OnSuccessfullHit.AddListener(() =>
         {
             IsSwipeDown = false;

             IsSwipeUp = false;

             _isDisableInput = true;

             StartCoroutine(HideTrail());

         });

        // Pause and the listeners below only disable input; it comes back through OnGameResume,
        // OnTonaSuccess or EnableInput.
        EventSys.OnGamePause.AddListener(()=>
        {
            _isDisableInput = true;
        }); 

        EventSys.OnGameOver.AddListener(()=>
        {
            _isDisableInput = true;
        });

        EventSys.OnGameResume.AddListener(()=>
        {
            _isDisableInput = false;
        });


        EventSys.OnTutorialCompleted.AddListener(()=>
        {
            _isDisableInput = true;
        });

        EventSys.OnChallengeCompleted.AddListener(()=> 
        {
            _isDisableInput = true;
        });

        EventSys.OnGilliThrow.AddListener(()=> 
        {
            _isDisableInput = true;
        });

        EventSys.OnBallMissed.AddListener(()=>
        {
            _isDisableInput = true;
        });

    }

	/// <summary>
	/// WaitForSeconds uses scaled time, so the one-second delay stretches while Time.timeScale is
	/// below 1.
	/// </summary>
	IEnumerator EnableInput()
	{
		yield return new WaitForSeconds (1.0f);
		_isDisableInput = false;
        IsSwipeDown = true;
    }


    IEnumerator HideTrail()
    {
        yield return new WaitForSeconds(1.55f);
        powerTextParent.SetActive(false);

    }

	void Update () 
	{
		if(!_isDisableInput && GameManager.Instance.Playertries > 0 && !GameManager.Instance.PanelHitInfoRange.IsActive())
		{
			Swipe ();
		}
	}


	void Swipe()
	{

		// Frames with zero or several touches are skipped, so a release that happens while a
		// second finger is down is never processed.
		if (Input.touchCount != 1) {

			return;
		}
		if(Input.GetTouch(0).phase == TouchPhase.Began)
		{
            _isBegan = false;
            // Screen.height / 100 is integer division: at height 1920 it gives 19 * 12 = 228, so a
            // touch must start below y = 1692 (touch y grows upward).
            if (Input.GetTouch(0).position.y < Screen.height - (Screen.height / 100) * 12)
            {
                _isBegan = true;
                _startPosition = Input.GetTouch(0).position;
            }
           


		}
			
		if(Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			_endPosition = Input.GetTouch(0).position;


			float angle = GetAngle ();

			float length = GetLength ();
           
            // GetLength returns -1 without an active main camera, which fails this check, so no
            // gesture fires; 2 equals a viewport distance of 0.04.
            if (length >= 2)
         {
              
                    // A lower end y than start y means the finger moved down the screen.
                    if (_endPosition.y < _startPosition.y && IsSwipeDown && _isBegan)
                    {


                        EventSys.OnTap.Invoke();

                        IsSwipeDown = false;

                        _isDisableInput = true;

                        _isBegan = false;

                    }
                    else if (_endPosition.y > _startPosition.y && IsSwipeUp && _isBegan)
                    {
                        //lenght couldn't exceed 50 in game but to process in players energy. 

                        if (length > 0 && length <= 20)
                        {
                            // Raw lengths are snapped to buckets: 27 becomes 30 with power 50, and
                            // 55 becomes 48 with power 100.
                            length = 20;
                            power = 25;

                        }
                        else if (length > 20 && length <= 30)
                        {
                            length = 30;
                            power = 50;

                        }
                        else if (length > 30 && length <= 40)
                        {
                            length = 40;
                            power = 75;

                        }
                        else if (length > 40)
                        {
                            length = 48;
                            power = 100;
                        }

                        txt_power.text = power + "%";

                        // With a height of 1920 the threshold is 19 * 30 = 570, so the label
                        // follows the finger only when release is below y = 1350; otherwise it
                        // keeps its last position.
                        if(Input.mousePosition.y < Screen.height - (Screen.height / 100) * 30)
                        {
                            powerTextParent.transform.position = Input.mousePosition;
                        }

                        powerTextParent.SetActive(true);

                        // Arguments are angle in degrees, snapped length, ConstFornce and
                        // _holdTime.
                        EventSys.OnSwipe.Invoke(angle, length, ConstFornce, _holdTime);

                        

                        IsSwipeUp = false;

                        _isDisableInput = true;

                        _isBegan = false;

                        _holdTime = 0.0f;

                    }
               
              
            }

        }
	}

	/// <summary>
	/// Mouse counterpart of Swipe with the same phase flags and buckets, except that the top bucket
	/// snaps to 49.
	/// </summary>
	void SwipeEditor()
	{

		
		if(Input.GetMouseButtonDown(0))
        {
            _isBegan = false;
            if (Input.mousePosition.y < Screen.height - (Screen.height / 100) * 12)
            {
                _isBegan = true;
                _startPosition = Input.mousePosition;
            }


		}

		if(Input.GetMouseButtonUp(0) && _isBegan)
		{
			_endPosition = Input.mousePosition;

			float angle = GetAngle ();

			float length = GetLength ();

            if (length >= 2)
            {

                if (_endPosition.y < _startPosition.y && IsSwipeDown && _isBegan)
                {


                    EventSys.OnTap.Invoke();

                    IsSwipeDown = false;

                    _isDisableInput = true;

                    _isBegan = false;

                }
                else if (_endPosition.y > _startPosition.y && IsSwipeUp && _isBegan)
                {
                    //lenght couldn't exceed 50 in game but to process in players energy. 

                    if (length > 0 && length <= 20)
                    {
                        length = 20;
                        power = 25;

                    }
                    else if (length > 20 && length <= 30)
                    {
                        length = 30;
                        power = 50;

                    }
                    else if (length > 30 && length <= 40)
                    {
                        length = 40;
                        power = 75;

                    }
                    else if (length > 40)
                    {
                        length = 49;
                        power = 100;
                    }

                    txt_power.text = power + "%";

                    if (Input.mousePosition.y < Screen.height - (Screen.height / 100) * 30)
                    {
                        powerTextParent.transform.position = Input.mousePosition;
                    }

                    powerTextParent.SetActive(true);

                    EventSys.OnSwipe.Invoke(angle, length, ConstFornce, _holdTime);
                    IsSwipeUp = false;

                    _isDisableInput = true;

                    _isBegan = false;

                    _holdTime = 0.0f;

                }

            }

        }
	}

	/// <summary>
	/// Direction runs from end to start: start (100,100) and end (100,300) give (0,-200), so a
	/// straight upward swipe yields -90 degrees.
	/// </summary>
	public float GetAngle()
	{

		
		Vector3 direction = _startPosition - _endPosition;

		return Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
	}
	/// <summary>
	/// Viewport coordinates divide by screen size, so the length does not depend on resolution: a
	/// swipe from viewport y 0.2 to 0.6 gives 0.4 * 50 = 20, the 25% power bucket.
	/// </summary>
	public float GetLength()
	{
		if (Camera.main != null && Camera.main.gameObject.activeInHierarchy) 
		{
			Vector3 _start = Camera.main.ScreenToViewportPoint (_startPosition);

			Vector3 _end = Camera.main.ScreenToViewportPoint (_endPosition);

			// to get the length between points
			float length = (_start - _end).magnitude;

			// multiplied by a large scalar makes distances between camera and point much larger. its a trick to give the ball a good reach when thrown.
			length *= 50f;

			return length;
		}
		return -1f;
	}
	

}
