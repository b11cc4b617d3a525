/*
 * Runs one play session of the gilli scene. It counts the player's tries, turns hit distance into
 * score and golden gilli rewards, guides the three tutorial swipes, and at game over saves
 * progress, may show an interstitial ad and loads the GameOver scene. Nearly all logic lives in
 * listeners that Start registers on EventSys. The listeners share the flags _isTap,
 * _isSuccessFullHit and _isSwipe, and these carry a turn through OnTurnStart, OnTap,
 * OnSuccessfullHit and finally OnGilliTouchOnGround. That last listener decides hit or miss, and
 * each miss charges a try through UpdateTries until zero tries raises OnGameOver.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : BroadcasterAndReciever
{
    private AudioSource _audioSource;
    /// <summary>
    /// Sum of points from golden gilli hits in this scene; the saved total in Gamedata is raised
    /// alongside it.
    /// </summary>
    private int _goldenGilis;
    /// <summary>
    /// Tutorial progress flags, set strictly in order (first, second, third), one per successful
    /// hit while tutorial mode is on.
    /// </summary>
    private bool _isFirstSwipeSuccessful;
    private bool _isSecondSwipeSuccessful;
    /// <summary>
    /// True between OnSuccessfullHit and the next landing. It is cleared on tap, on landing and on
    /// game over, so each landing judges only the current swipe.
    /// </summary>
    private bool _isSuccessFullHit;
    /// <summary>
    /// While true, Update rewrites DistanceText every frame. OnSuccessfullHit sets it and
    /// OnGilliThrow clears it.
    /// </summary>
    private bool _isSwipe;
    /// <summary>
    /// Set by OnTap and cleared at turn start. A landing counts as a miss only when this is true,
    /// so a landing with no tap costs nothing.
    /// </summary>
    private bool _isTap;
    private bool _isThirdSwipeSuccessful;
    private int _sucessHitCount;
    public AudioClip BlinkSound;

    [Header("Characters")]
    public List<GameObject> Characters;//List of Characters

    [Header("Danda in Circle")]
    public GameObject Danda;//Danda in Wicket
    public GameObject DandaContainer;

    public ParticleSystem Circle;//Particle System Circle
    public Text CommentText;//Comment Text on Screen
    public GameObject DistanceGameObject;//For Tutorial not to show distance text
    public Text DistanceText;//Distance After Successfull hit between Gilli and hit Position
    public List<GameObject> EnvironmentsList;//List of Environments
    [HideInInspector]
    public int Score=0;// score while playing
    public Text ScoreText;//Score text
    public Text GolodenGilliText;//Golden Gill text
    public Text GoldenGilisText;
    public Image ScoreUp;//Distance Image

    [Header("Gili Initial Pos")]
    public Vector3 FixedPos;//Gilli Initial Position
    public GameObject gilli;
    public Image Gilli_Image;

    public Image GoldenGilli;
    public GameObject hand;//Hand In master scene
    public GameObject Hud;//Swipe Info text Panel
    public bool IsTutoritalCompleted;//if completed in tutorial
    public Text LateOrEarlyInfo;//Commentary on late or early hit
    public GameObject MainCam;//Camera used in different places

    /// <summary>
    /// Every time Score becomes a multiple of this value, RewardGillis golden gillis are granted
    /// and the Century banner plays.
    /// </summary>
    public int ScoretoCheck;
    public int RewardGillis;
    public GameObject SecondryCam;//Secondry Camera Used other than camera
    public GameObject Tires1, Tires2, Tires3;
    public GameObject TutorialCompletedPanel; //Panel after tutorial is completed

    public AudioClip ScoreUpSound;
    public GameObject SwipeInfo;
    public GameObject btnSkip;//skip button
    [Header("Set Max Tries for BonusRound")]
    public int BonusRoundTries = 1;//track number of successfull hits

    public int HitNumber = 0; //track number of successfull outs
    public bool IsBonusActivate = false;//check if he has won the bonus round
    private bool isUserTouchOnScreen = false;//check if user touch on touch pannel

    [Header("Set Max Tries of Player")]
    public int Playertries = 3;
    public GameObject PanelHitInfoRange;
    public Text HitRangeText;
    public Button HitRangebutton;

    public List<GameObject> Fielders = new List<GameObject>();//Fileders In game for animation when miss
    public GameObject Out;//For Showing Out 

    public GameObject BonusRound;//For Showing BonusRound

    public GameObject Hurray;//For Showing Hurray in case of 100 distance
    public GameObject Great;//For Showing Great for each distance

    public GameObject Missed;//For Showing Out 

    public GameObject Century;
    public Text CoinsTextChallengeCompleted;


     /// <summary>
     /// Set by FindNearestFielder to the fielder closest to the gilli.
     /// </summary>
     public Fielder _runningFielder;


    public GameObject CircleDanda;

    public ParticleSystem SuccessParticle;
    public GameObject ShowAdPanel;

    /// <summary>
    /// Assigned in Awake, so the most recently awakened GameManager is the one other code reaches.
    /// </summary>
    public static GameManager Instance;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Only Arcade and SingleWicket modes spend tries; other modes and the tutorial leave the count
    /// alone. Example: with 3 tries, the first miss gives 2 and hides Tires2, the second gives 1
    /// and also hides Tires3, and the third gives 0, hides all markers and raises OnGameOver.
    /// </summary>
    public void UpdateTries()//Update tries in Challenge mode  in tutorial no update is maden
    {
        if(GameDataManager.Instance.GameSetting.ChallengeMode==Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString()) 
        {
            Playertries--;
            // Reached only when the count was 4 before the decrement, which happens after a
            // rewarded ad. The first miss after the ad then shows all three markers.
            if (Playertries == 3)
            {
                Tires1.SetActive(true); Tires3.SetActive(true); Tires2.SetActive(true);
            }
            if (Playertries == 2)
            {
                Tires1.SetActive(true);
                Tires3.SetActive(true);
                Tires2.SetActive(false);
                BlinkGilli();
            }
            if (Playertries == 1)
            {
                Tires1.SetActive(true);
                Tires3.SetActive(false);
                Tires2.SetActive(false);
                BlinkGilli();
            }
            if (Playertries == 0)
            {
                Tires1.SetActive(false);
                Tires3.SetActive(false);
                Tires2.SetActive(false);
                CommentText.gameObject.SetActive(false);
                LateOrEarlyInfo.gameObject.SetActive(false);//game Over
                EventSys.OnGameOver.Invoke();
                BlinkGilli();
            }
        }
    }

    public void ResetGilliAndStartTurn()
    {
        StartCoroutine(ResetGilli());
    }
    /// <summary>
    /// Waits 3 seconds in Arcade and SingleWicket and 0.2 seconds otherwise, then raises
    /// OnTurnStart(false) to begin the next turn.
    /// </summary>
    IEnumerator ResetGilli()
    {
        if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
        {
            yield return new WaitForSeconds(3);
            EventSys.OnTurnStart.Invoke(false);             
        }              
        else
        {           
            yield return new WaitForSeconds(0.2f);
            EventSys.OnTurnStart.Invoke(false); 
        }
    }
    protected override void Start()
    {
        base.Start();
        EventSys.OnRewardedAdSucessfull.AddListener(() =>
        {
           
        });
        // The hit-range info panel shows until the player confirms it once; Btn_ClickOk sets
        // ShowHitBar so it stays hidden after that.
        if (!GameDataManager.Instance.Gamedata.ShowHitBar)
        {
            PanelHitInfoRange.SetActive(true);
        }
        else {
          PanelHitInfoRange.SetActive(false); 
        }
        _audioSource = GetComponent<AudioSource>();//get audio source component
        // Returning after a game over restores the saved CurrentScore instead of starting from
        // zero. The flag is cleared so the next load starts fresh.
        if (Singleton.Instance.isGameOver)//if game Over load saved data
        {
            Singleton.Instance.isGameOver = false;//Reset game Over Condition
            Score = GameDataManager.Instance.Gamedata.CurrentScore;
            ScoreText.text = Score.ToString();
        }
        else {
            ScoreText.text = "0";
        }
        DistanceText.text = string.Empty;
        LateOrEarlyInfo.text = string.Empty;
        GolodenGilliText.text = GameDataManager.Instance.Gamedata.GolodenGillis.ToString();
        // Tutorial mode is active either in the scene named Tutorial or when the ActivateTutorial
        // save flag is set. The same test recurs throughout the listeners.
        if (SceneManager.GetActiveScene().name == "Tutorial" || GameDataManager.Instance.Gamedata.ActivateTutorial)
        {
            PanelHitInfoRange.SetActive(true);
            SetGameForTutorial();
        }
        else
        {
            SwipeInfo.SetActive(false);
            btnSkip.SetActive(false);
            DistanceGameObject.SetActive(true);//In Game You can see distance
            hand.SetActive(false);//hand not show
            TutorialCompletedPanel.SetActive(false);//Tutorial completed panel not shown
        }
        SetSelectedCharacter();//Setup selected character in game
        // The gilli's starting position is the reference point Update measures distance from.
        FixedPos = gilli.transform.position;//Initial position of gilli  
        DistanceText.text = "0.00";
        EventSys.OnChallengeCompleted.AddListener(()=>
        {
            // When CheckCoinsStatus(100) is true, the coin tween waits 4 seconds and then loops
            // 100 times. Each step adds one golden gilli and resets the scale, so 100 are added
            // one by one before the data is sent once at the end.
            if (Singleton.Instance.CheckCoinsStatus(100)) {
                CoinsTextChallengeCompleted.transform.parent.DOScale(0.9f, 0.05f).SetDelay(4).SetLoops(100).OnStepComplete(()=> { 
                    _audioSource.PlayOneShot(ScoreUpSound);
                    GameDataManager.Instance.Gamedata.GolodenGillis++;
                    CoinsTextChallengeCompleted.text = GameDataManager.Instance.Gamedata.GolodenGillis.ToString();
                    CoinsTextChallengeCompleted.transform.parent.localScale = new Vector3(1, 1, 1);
                    }).OnComplete(PlayFabManager.SendGameData);              
            }
        });
        EventSys.OnUpdateGoldenGillis.AddListener(() =>
        {
            GolodenGilliText.text=GameDataManager.Instance.Gamedata.GolodenGillis.ToString();
            BlinkGoldenGilli();
        });
        // Outside SingleWicket, the gilli's height at swipe time picks the feedback: above -11 it
        // says Too Fast, otherwise Too Slow. The text stays hidden until OnTurnMiss shows it and
        // is cleared on a successful hit.
        EventSys.OnSwipe.AddListener((angle, lenght, force, holdTime) =>
        {
            if (GameDataManager.Instance.GameSetting.ChallengeMode!=Singleton.Mode.SingleWicket.ToString()) {                
                if (gilli.transform.position.y > -11)
                {
                    LateOrEarlyInfo.text = "Too Fast";
                }
                else
                {
                    LateOrEarlyInfo.text = "Too Slow";
                }                
            }
        });
        EventSys.OnGoldenGilliHit.AddListener((points) =>
        {
            //Gold points
            _goldenGilis += points;
            // Points go into the saved total, and OnUpdateGoldenGillis then refreshes the counter
            // and blinks the icon.
            GameDataManager.Instance.Gamedata.GolodenGillis += points;
            EventSys.OnUpdateGoldenGillis.Invoke();
        });

      // When the missed
        EventSys.OnTurnMiss.AddListener((a) =>
        {
            Handheld.Vibrate();
            // A miss ends any bonus streak by resetting HitNumber and IsBonusActivate.
            HitNumber = 0;
            IsBonusActivate = false;
            if (LateOrEarlyInfo!=null)
            LateOrEarlyInfo.gameObject.SetActive(true);
            // Both tweens scale to 1, so they act only as timers: the info shows for about 1.2
            // seconds and is then hidden.
            LateOrEarlyInfo.gameObject.transform.DOScale(1, 0.2f).OnComplete(() => {
            LateOrEarlyInfo.gameObject.transform.DOScale(1,1).OnComplete(()=>{              
                    LateOrEarlyInfo.gameObject.SetActive(false);                
            });
            });
            if (SceneManager.GetActiveScene().name == "Tutorial" || GameDataManager.Instance.Gamedata.ActivateTutorial)
            {
            }
            else
            {
                // Only misses outside tutorial mode hide the hand and cost a try.
                hand.SetActive(false);
                UpdateTries();
            }
        });
        EventSys.OnGilliThrowInCircle.AddListener(() =>
        {
            LateOrEarlyInfo.text = string.Empty;
            Missed.transform.DOScale(1, 0.4f).SetEase(Ease.OutElastic).OnComplete(() => {
                UnitySingleton<TempSoundManager>.Instance.PlayFiteMon();
                Missed.transform.DOScale(0, 0.2f).SetDelay(1);
            });
        });
        EventSys.OnGiliCatch.AddListener((a)=>
        {
            // The catch shakes the secondary camera for 3 seconds. The Out banner pops in after
            // 0.5 seconds and shrinks back after another 3.
            SecondryCam.transform.DOShakeRotation(3,1,10,90);
            LateOrEarlyInfo.gameObject.SetActive(false);
                Out.transform.DOScale(1, 0.4f).SetEase(Ease.OutElastic).SetDelay(0.5f).OnComplete(() =>
                {
                    UnitySingleton<TempSoundManager>.Instance.PlayFiteMon();
                    Out.transform.DOScale(0,0.2f).SetDelay(3);
                });         
        });

        EventSys.OnGilliHitTarget.AddListener(() => {
            // Ten loop steps add one golden gilli each, so a target hit is worth 10, saved once
            // when the loops finish.
            GoldenGilisText.gameObject.transform.DOScale(1, 0.1f).SetLoops(10).OnStepComplete(() =>
            {
                GameDataManager.Instance.Gamedata.GolodenGillis += 1;
                GolodenGilliText.text = GameDataManager.Instance.Gamedata.GolodenGillis.ToString();
            }).OnComplete(() =>
            {
                PlayFabManager.SendGameData();
            });

            // The Hurray banner slides to x 323, pulses through ten yoyo loops and slides to x
            // -953. It is then placed at x 948 with scale 0.8, ready for the next slide-in.
            Hurray.transform.DOLocalMoveX(323, 0.3f).OnComplete(() =>
            {
                Hurray.transform.DOScale(1, 0.3f).SetLoops(10, LoopType.Yoyo).OnComplete(() =>
                {
                    Hurray.transform.DOLocalMoveX(-953, 0.3f).OnComplete(() =>
                    {
                        Hurray.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                        Hurray.transform.localPosition = new Vector3(948, Hurray.transform.localPosition.y, Hurray.transform.localPosition.z);
                    });
                });
            });


        });
        // This listener and the later OnGameOver listener both run. This one clears the hit flag
        // so a pending landing is not scored.
        EventSys.OnGameOver.AddListener(() => {
            _isSuccessFullHit = false;
        });
        EventSys.OnBonusRoundStart.AddListener(() => {            

            BonusRound.transform.DOScale(1, 0.4f).SetEase(Ease.OutElastic).OnComplete(() =>
            {                        
                BonusRound.transform.DOScale(0,0.2f).SetDelay(3);
            });
        });

        EventSys.OnGilliThrow.AddListener(() => {
            // Stops Update from changing the distance text once the gilli is thrown.
            _isSwipe = false;
        });

        // Decides the turn's outcome when the gilli lands, using _isSuccessFullHit from
        // OnSuccessfullHit and _isTap from OnTap.
        EventSys.OnGilliTouchOnGround.AddListener(() => {
            if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
            {
                if (_isSuccessFullHit == true)
                {
                    CircleDanda.SetActive(true);
                }
            }

            // Restores normal game speed whenever the gilli lands.
            Time.timeScale = 1;
            
            if (LateOrEarlyInfo != null) {
                LateOrEarlyInfo.gameObject.SetActive(false);
            }
          
        if(GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() 
            || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString()
            || SceneManager.GetActiveScene().name=="Tutorial")
        {
                // In these modes a hit is scored only once ISDandaAnimPlayed is set or in tutorial
                // mode. Outside the tutorial, the first successful hit while the flag is unset
                // plays the danda sequence below instead of counting score.
                if (_isSuccessFullHit) {
                    if (GameDataManager.Instance.Gamedata.ISDandaAnimPlayed || SceneManager.GetActiveScene().name == "Tutorial" || GameDataManager.Instance.Gamedata.ActivateTutorial)
                        {
                            BlinkScore();
                            if (!DetectTargets.isHitOnTarget)
                            {
                                // In the Tutorial scene, a hit that missed every target starts the
                                // next turn here; other modes reach ResetGilli elsewhere.
                                if (SceneManager.GetActiveScene().name == "Tutorial")
                                {
                                    StartCoroutine(ResetGilli());
                                }
                            }
                            if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
                            {

                            if (ScoreUp.transform != null)
                            {
                                // The loop count is the landing distance cut to whole units, then
                                // integer-divided by 4, and each step adds one point. Example:
                                // DistanceText "37.50" parses to 37.5, the cast gives 37, and 37 /
                                // 4 gives 9 steps, so 9 points.
                                ScoreUp.transform.DOScale(1.1f, 0.1f).SetLoops((int)float.Parse(DistanceText.text)/4, LoopType.Restart)
                                .OnStepComplete(() => { Score += 1;
                                ScoreText.text = Score.ToString();
                                    // Example: with ScoretoCheck 100, the step that brings Score
                                    // to 100 grants RewardGillis and runs the Century banner. The
                                    // banner slides in to x -361, pulses, slides to x 881 and is
                                    // reset to x -867.
                                    if ((Score % ScoretoCheck) == 0)
                                    {

                                        GameDataManager.Instance.Gamedata.GolodenGillis += RewardGillis;
                                        EventSys.OnUpdateGoldenGillis.Invoke();
                                        Century.transform.DOLocalMoveX(-361f, 0.3f).OnComplete(() =>
                                        {
                                            Century.transform.DOScale(1, 0.3f).SetLoops(10, LoopType.Yoyo).OnComplete(() =>
                                            {
                                                Century.transform.DOLocalMoveX(881f, 0.3f).OnComplete(() =>
                                                {
                                                    Century.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                                                    Century.transform.localPosition = new Vector3(-867, Century.transform.localPosition.y, Century.transform.localPosition.z);
                                                });
                                            });
                                        });
                                    }
                                    _audioSource.PlayOneShot(ScoreUpSound);
                                    }).OnComplete(()=> { ScoreUp.transform.DOScale(1, 0.1f); });
                            }
                            }
                        }
                        // This runs at most once per save. It sets the flag, activates
                        // DandaContainer, switches to the main camera and saves, so later hits are
                        // scored normally.
                        if (!GameDataManager.Instance.Gamedata.ISDandaAnimPlayed)
                        {
                            if (SceneManager.GetActiveScene().name != "Tutorial" && !GameDataManager.Instance.Gamedata.ActivateTutorial)
                            {
                                GameDataManager.Instance.Gamedata.ISDandaAnimPlayed = true;
                                DandaContainer.SetActive(true);
                                MainCam.SetActive(true);
                                SecondryCam.SetActive(false);
                                PlayFabManager.SendGameData();
                            }                        
                        }
                }
        }
        else
        {
            // In other modes a successful hit just starts the next turn after the 0.2 second wait.
            if (_isSuccessFullHit==true) {
                StartCoroutine(ResetGilli());
            }          
        }
        

        // A tapped swipe that produced no successful hit is a miss: the Missed banner plays and
        // OnTurnMiss is raised, which may cost a try.
        if (!_isSuccessFullHit && _isTap==true)
        {
            if (CommentText != null) {
                CommentText.gameObject.SetActive(true);
                if (SceneManager.GetActiveScene().name == "Tutorial" || GameDataManager.Instance.Gamedata.ActivateTutorial)
                {
                    CommentText.gameObject.SetActive(false);
                }
                Missed.transform.DOScale(1, 0.4f).SetEase(Ease.OutElastic).OnComplete(() => {
                    UnitySingleton<TempSoundManager>.Instance.PlayFiteMon();
                    Missed.transform.DOScale(0, 0.2f).SetDelay(1);
                });
            }

            EventSys.OnTurnMiss.Invoke("You Missed!");
        }
        // Cleared so the next landing is judged only on the next swipe.
        _isSuccessFullHit = false;              
        });

        EventSys.OnTurnStart.AddListener((a) =>
        {
            CircleDanda.SetActive(false);
            // The hint hand appears if the player has not tapped within 10 seconds; OnTap cancels
            // this.
            Invoke("ShowHand", 10);
            if (SceneManager.GetActiveScene().name == "Tutorial" || GameDataManager.Instance.Gamedata.ActivateTutorial)
            {
                // Re-runs the tutorial setup each turn, which either shows the next prompt or
                // completes the tutorial once all three swipes are done.
                SetGameForTutorial();
            }
            UnitySingleton<UIManager>.Instance.Img_Distance.SetActive(false);
            _isTap = false;
            if (DistanceText != null)
            {
                DistanceText.text = "0.00";
            }
            if (Circle != null)
            {
                Circle.Stop();
            }
        });

        EventSys.OnTap.AddListener(() => {
            isUserTouchOnScreen = true;
            // Cancels the pending ShowHand from OnTurnStart, since the player is active.
            CancelInvoke("ShowHand");
            if (CommentText != null) {
                CommentText.gameObject.SetActive(false);
            }
            
            _isSuccessFullHit = false;
            _isTap = true;
        });

        // Hand animation Controller
        UnitySingletonPersistent<EventManager>.Instance.OnTonaSuccess.AddListener(() => {
            if (hand != null)
            {
                // Killing the hand's tweens first keeps infinite loops from stacking when a new
                // hint animation starts.
                DOTween.Kill(hand.transform);
                // Picks the next hint from the first tutorial swipe not yet done: straight, then
                // right, then left.
                if (_isFirstSwipeSuccessful == false)
                {
                    SwipeInfo.transform.Find("Text").gameObject.GetComponent<Text>().text = "Now Swipe Stright To Hit Gilli Away";
                    hand.gameObject.transform.localEulerAngles = new Vector3(0, 0, 50);
                    hand.gameObject.transform.localPosition = new Vector3(176, -212, 0);
                    hand.gameObject.transform.DOLocalMove(new Vector3(176, 89, 0), 1).SetLoops(-1, LoopType.Restart);
                }
                else if (_isSecondSwipeSuccessful == false)
                {
                    SwipeInfo.transform.Find("Text").gameObject.GetComponent<Text>().text = "Now Swipe Right To Hit Gilli Away";
                    hand.gameObject.transform.localEulerAngles = new Vector3(0, 0, 50);
                    hand.gameObject.transform.localPosition = new Vector3(160, -247, 0);
                    hand.gameObject.transform.DORotate(new Vector3(0, 0, 21), 2).SetLoops(-1, LoopType.Restart);
                    hand.gameObject.transform.DOLocalMove(new Vector3(424, -82, 0), 2).SetLoops(-1, LoopType.Restart);
                }
                else if (_isThirdSwipeSuccessful == false)
                {
                    SwipeInfo.transform.Find("Text").gameObject.GetComponent<Text>().text = "Now Swipe Left To Hit Gilli Away";
                    hand.gameObject.transform.localEulerAngles = new Vector3(0, 0, -45);
                    hand.gameObject.transform.localPosition = new Vector3(386, -247, 0);
                    hand.gameObject.transform.DORotate(new Vector3(0, 0, 21), 2).SetLoops(-1, LoopType.Restart);
                    hand.gameObject.transform.DOLocalMove(new Vector3(82, -82, 0), 2).SetLoops(-1, LoopType.Restart);
                }
            }
        });

        EventSys.OnSuccessfullHit.AddListener(() => {
            LateOrEarlyInfo.text = string.Empty;
            CommentText.gameObject.SetActive(true);
            if (SceneManager.GetActiveScene().name == "Tutorial" || GameDataManager.Instance.Gamedata.ActivateTutorial)
            {
                CommentText.gameObject.SetActive(false);
                SwipeInfo.SetActive(false);
            }
            
            // Collapses the comment text's width to zero so it starts hidden.
            CommentText.gameObject.transform.localScale = new Vector3(0, 1, 1);
            // A swipe power of 76 or more plays the Great banner; below that the comment text is
            // cleared.
            if (InputController.power >= 76)
            {
                Great.transform.DOScale(1, 0.4f).SetDelay(0.4f).SetEase(Ease.OutElastic).OnComplete(() => {
                    Great.transform.DOScale(0, 0.2f).SetDelay(1);
                });
            }
            else
            {
                CommentText.text = string.Empty;
            }
            //Tutorial
            if (SceneManager.GetActiveScene().name == "Tutorial" || GameDataManager.Instance.Gamedata.ActivateTutorial)
            {
                //After completion of the Three successfull swipes show panel for tutorial
                if (_isFirstSwipeSuccessful == false)
                {
                    _isFirstSwipeSuccessful = true;
                }
                else if (_isSecondSwipeSuccessful == false)
                {
                    _isSecondSwipeSuccessful = true;
                }
                else if (_isThirdSwipeSuccessful == false)
                {
                    _isThirdSwipeSuccessful = true;
                }
            }
            //Tutorial End
            hand.gameObject.SetActive(false);
            if (SceneManager.GetActiveScene().name != "Tutorial" && !GameDataManager.Instance.Gamedata.ActivateTutorial)
            {
                // The distance image is shown only outside tutorial mode.
                UnitySingleton<UIManager>.Instance.Img_Distance.SetActive(true);
            }
            // These flags let the landing handler score the hit and let Update track the flight
            // distance.
            _isSuccessFullHit = true;
            _isSwipe = true;
            
            Circle.Play();
        });
        EventSys.OnGameOver.AddListener(() =>
        {
            // The ShowAd counter cycles: from 0 it becomes 1, and from 1 it resets to 0. The ad
            // coroutine runs after every game over either way.
            if (GameDataManager.Instance.ShowAd < 1)
            {
                GameDataManager.Instance.ShowAd += 1;
            }
            else
            {
                GameDataManager.Instance.ShowAd = 0;
            }
            StartCoroutine(ShowAd());
            if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
            {
                // Scoring modes save the final score and, if it beats the stored high score,
                // update both the saved value and the HighScore player stat.
                GameDataManager.Instance.Gamedata.CurrentScore = Score;
                if (Score > GameDataManager.Instance.Gamedata.HighScores) {
                    GameDataManager.Instance.Gamedata.HighScores = Score;
                    OnlineServices.UpdatePlayerStat(PlayFabManager.PlayFabStats.HighScore.ToString(), GameDataManager.Instance.Gamedata.HighScores);
                }
            }
                PlayFabManager.SendGameData();
        });


        EventSys.OnRewardedAdSucessfull.AddListener(() =>
        {
            // A rewarded ad grants a fresh set of tries. The value 4 lets UpdateTries' branch for
            // 3 restore all markers on the next miss, and the game resumes with a new turn.
            Playertries = 4;
            Tires1.SetActive(true); Tires3.SetActive(true); Tires2.SetActive(true);
            EventSys.OnGameResume.Invoke();
            EventSys.OnTurnStart.Invoke(false);
        });
    }

    /// <summary>
    /// While any tutorial swipe is unfinished, this shows the swipe-down prompt and the looping
    /// hand. The first call after all three are done completes the tutorial once: it sets tries to
    /// 0, clears ActivateTutorial, saves and raises OnTutorialCompleted. IsTutoritalCompleted stops
    /// this from repeating.
    /// </summary>
    private void SetGameForTutorial()
    {
        if (_isFirstSwipeSuccessful == false || _isSecondSwipeSuccessful == false || _isThirdSwipeSuccessful == false)
        {
            hand.gameObject.SetActive(true);
            SwipeInfo.SetActive(true);
            SwipeInfo.transform.Find("Text").gameObject.GetComponent<Text>().text = "Swipe Down To Bounce Gilli Off The Ground";
            DOTween.Kill(hand.transform);
            hand.gameObject.transform.localEulerAngles = new Vector3(0, 0, 36.148f);
            hand.gameObject.transform.localPosition = new Vector3(176, 25, 0);
            hand.transform.DOLocalMoveY(-251, 2).SetLoops(-1, LoopType.Restart);
            Hud.SetActive(false);
        }
        else if (_isFirstSwipeSuccessful == true && _isSecondSwipeSuccessful == true && _isThirdSwipeSuccessful == true && IsTutoritalCompleted == false)
        {
            IsTutoritalCompleted = true;
            DOTween.Kill(hand.transform);
            TutorialCompletedPanel.SetActive(true);
            CommentText.gameObject.SetActive(false);
            Playertries = 0;
            GameDataManager.Instance.Gamedata.ActivateTutorial = false;
            PlayFabManager.SendGameData();
            EventSys.OnTutorialCompleted.Invoke();
        }
    }

    /// <summary>
    /// Leaves tutorial mode and loads the selected environment directly.
    /// </summary>
    public void StartGame()
    {
         DistanceGameObject.SetActive(true);
         hand.SetActive(false);
         TutorialCompletedPanel.SetActive(false);
         GameDataManager.Instance.Gamedata.ActivateTutorial = false;
         Singleton.Instance.LoadLevel(Singleton.Instance.SelectedEnvironment);
    }

    /// <summary>
    /// Retry reloads the Tutorial scene. Skip and Exit both leave through LoadLevelAfterTutorial;
    /// other strings do nothing.
    /// </summary>
    public void Tutroial_BtnClick(string btn)
    {
        switch (btn)
        {
            case "Retry":
                Singleton.Instance.LoadLevel("Tutorial");
                break;
            case "Skip":
                LoadLevelAfterTutorial();
                break;
            case "Exit":
                LoadLevelAfterTutorial();
                break;
        }
    }
    private void LoadLevelAfterTutorial()
    {
        // Leaving the tutorial turns tutorial mode off, as StartGame does.
        GameDataManager.Instance.Gamedata.ActivateTutorial = false;
        // LevelLoaded picks the destination: 0 is MainMenu, 1 is village, 2 is Stadium. Any other
        // value loads no scene.
        if (Singleton.Instance.LevelLoaded==0)
        {
            Singleton.Instance.LoadLevel("MainMenu");
        }
        if (Singleton.Instance.LevelLoaded == 1)
        {
            Singleton.Instance.LoadLevel("village");
        }
        if (Singleton.Instance.LevelLoaded == 2)
        {
            Singleton.Instance.LoadLevel("Stadium");
        }        
    }

    void Update()
    {
        // Example: a gilli 12.3456 units from FixedPos shows "12.35". The last value written
        // becomes the landing distance used for scoring.
        if(_isSwipe==true)        
            DistanceText.text = string.Format("{0:0.00}", Vector3.Distance(gilli.transform.position, FixedPos));        
    }

    /// <summary>
    /// Spawns a copy of the first character whose name matches SelectedCharacter. Instantiate
    /// appends "(Clone)" to names, so the original name is copied back. With no match, nothing is
    /// spawned.
    /// </summary>
    private void SetSelectedCharacter()
    {
        foreach (GameObject character in Characters)
        {
            if (character.name == Singleton.Instance.SelectedCharacter)
            {
                GameObject _character = Instantiate(character, character.transform.position, character.transform.rotation);
                _character.name = character.name;                
                break;
            }
        }
    }
    /// <summary>
    /// Each check is independent, so an unrecognised string does nothing. Skip also clears tutorial
    /// mode before loading the environment.
    /// </summary>
    public void Btn_click(string btn)
    {
        if (btn.Equals("btnPlay"))
        {
            Singleton.Instance.LoadLevel(Singleton.Instance.SelectedEnvironment);
        }
        if (btn.Equals("btnHome"))
        {
            Singleton.Instance.LoadLevel(Singleton.Scenes.MainMenu.ToString());
        }
        if (btn.Equals("Skip"))
        {
            GameDataManager.Instance.Gamedata.ActivateTutorial = false;
            Singleton.Instance.LoadLevel(Singleton.Instance.SelectedEnvironment);
        }

    }
    /// <summary>
    /// Gives the animator the controller of a randomly chosen fielder; Random.Range with ints
    /// excludes the upper bound. Fielders must not be empty.
    /// </summary>
    public void SetAnimatorForFielder(Animator fielder)
    {
        int randFielder = UnityEngine.Random.Range(0, Fielders.Count);
       fielder.runtimeAnimatorController=Fielders[randFielder].GetComponent<Animator>().runtimeAnimatorController;
    }
    public void BlinkGilli()
    {
        _audioSource.PlayOneShot(BlinkSound);
        // With five yoyo loops the colour tween ends on red, so the completion tween fades it back
        // to white. The scale pulse is finished the same way.
        Gilli_Image.DOColor(Color.red, 0.2f).SetLoops(5, LoopType.Yoyo).OnComplete(()=> {
            Gilli_Image.DOColor(Color.white, 0.2f);
        });
        Gilli_Image.gameObject.transform.DOScale(1.1f, 0.2f).SetLoops(5, LoopType.Yoyo).OnComplete(() =>
        {
            Gilli_Image.gameObject.transform.DOScale(1.0f, 0.2f);
        });
    }
    public void BlinkScore()
    {
        // Ten yoyo loops end on the starting colour, and the completion tween then sets it to
        // white.
        ScoreUp.DOColor(Color.red, 0.2f).SetLoops(10, LoopType.Yoyo).OnComplete(()=> { ScoreUp.DOColor(Color.white, 0.2f); });      
    }
    public void BlinkGoldenGilli()
    {
        _audioSource.PlayOneShot(BlinkSound);
        GoldenGilli.DOColor(Color.red, 0.2f).SetLoops(5, LoopType.Yoyo).OnComplete(()=> {
            GoldenGilli.DOColor(Color.white, 0.2f);
        });                
    }
    public void Btn_ClickOk()
    {
        GameDataManager.Instance.Gamedata.ShowHitBar = true;
        PanelHitInfoRange.SetActive(false);
        PlayFabManager.SendGameData();
    }
    public void ShowHand()
    {
        // The hint hand appears only while tries remain and DandaContainer reports not active,
        // replaying the swipe-down animation from a fixed start pose.
        if (Playertries > 0 && !DandaContainer.IsActive())
        {
            hand.SetActive(true);
            DOTween.Kill(hand.transform);
            hand.gameObject.transform.localEulerAngles = new Vector3(0, 0, 36.148f);
            hand.gameObject.transform.localPosition = new Vector3(176, 25, 0);
            hand.transform.DOLocalMoveY(-251, 2).SetLoops(-1, LoopType.Restart);
        }
    }
    /// <summary>
    /// Starts from the first fielder, clears isNearest on every fielder, keeps whichever is
    /// strictly closer to the gilli and marks only the winner. On a tie the earlier fielder wins.
    /// Fielders must not be empty.
    /// </summary>
    public void FindNearestFielder()
    {
        _runningFielder = Fielders[0].gameObject.GetComponent<Fielder>();
        for (int i = 0; i < Fielders.Count; i++)
        {
            var fielder = Fielders[i].gameObject.GetComponent<Fielder>();
            fielder.isNearest = false;
            float distance1 = (fielder.transform.position - gilli.transform.position).magnitude;
            float distance2 = (_runningFielder.transform.position - gilli.transform.position).magnitude;
            if (distance1 < distance2)
            {
                _runningFielder = fielder;
            }
        }
        _runningFielder.isNearest = true;
    }
    public void SetGilliCatched(bool toggle)
    {
        // Sets the same caught flag on every fielder of the active instance.
        foreach (var item in Instance.Fielders)
        {
            item.GetComponent<Fielder>().IsGilliCatched = toggle;
        }
    }
    /// <summary>
    /// Plays the success particles for 3 scaled seconds; callers must start it with StartCoroutine.
    /// </summary>
    public IEnumerator PlaySuccessEffect()
    {
        SuccessParticle.Play();
        yield return new WaitForSeconds(3);
        SuccessParticle.Stop();
    }
    IEnumerator ShowAd()
    {
        // Gives game over effects 2 scaled seconds before the ad step begins.
        yield return new WaitForSeconds(2);
        StartCoroutine(WaitShowAd());
    }
    IEnumerator WaitShowAd()
    {
        // The panel only appears when an interstitial is loaded. ShowInterstitial is still called
        // after 3 seconds either way, then the GameOver scene is loaded.
        if (UnitySingletonPersistent<TalvaZaMonetization>.Instance._interstitial.IsLoaded())
        {
            ShowAdPanel.SetActive(true);
        }
        // Real-time waiting, so this pause is not affected by Time.timeScale.
        yield return new WaitForSecondsRealtime(3);
        ShowAdPanel.SetActive(false);
        UnitySingletonPersistent<TalvaZaMonetization>.Instance.ShowInterstitial();
        Singleton.Instance.LoadLevel(Singleton.Scenes.GameOver.ToString());
    }
}
