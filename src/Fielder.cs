/*
 * Drives one fielder: it turns toward the stick, runs at it, catches it or picks it up, and throws
 * it back along an arc. The listeners registered in Start are the main control path. A successful
 * hit sets _isHit and clears _isReset, which lets FixedUpdate start a run according to power and
 * FielderTeir; a ground touch keeps only the nearest fielder running; tap and turn start reset
 * everything. FixedUpdate moves the body forward while LateUpdate turns it toward _lookAt, so
 * together they steer the run. PickGilli leads to a thrown arc in Arcade and SingleWicket modes,
 * and CatchGilli ends the round or starts the next turn.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Fielder : BroadcasterAndReciever, IFielder
{

    [HideInInspector] public bool IsGilliCatched;

    public bool IsExtraFielder;

    /// <summary>
    /// Where the stick last landed during a hit turn; it starts at the fielder's own spot, and
    /// ResetAll uses it to place an extra fielder.
    /// </summary>
    Vector3 _gillLastPos;

    private Rigidbody _rigidBody;

    [Header("Default Player Pos")]
    public Vector3 PlayerPos;

    /// <summary>
    /// Forward run speed in units per second: ResetAll sets 17 and a ground touch drops it to 10,
    /// so at a 0.02 s physics step 17 moves 0.34 units per step.
    /// </summary>
    public float Speed;

    [HideInInspector] public OnGroundGilliDetection GroundDetection;

    public enum State
    {
        Idle, Run, Walk
    };

    [Header("Fielder Sate")]
    public State state; // state for current animation

    public Transform _gili; // game object handler variable

    [HideInInspector] public Animator Anim; // animator variable

    public GameObject FielderGilli; // object on player hand

    private bool _isGilliThrow;//if thrown its value will be true

    /// <summary>
    /// Spawn distance to the stick, captured once; tiers 2 to 4 only start running once they are
    /// within a third of it.
    /// </summary>
    private float _distance;

    public float _forceAppliedOnGilli;


    /// <summary>
    /// While true, FixedUpdate skips the run-start checks; it is set on catch, tap, reset and stop,
    /// and cleared by a successful hit or by the nearest fielder's ground-touch run.
    /// </summary>
    [HideInInspector] 
    public bool _isReset;

    /// <summary>
    /// Power band this fielder reacts to: 1 to low power, 2 to power over 25 up to 75, and 3 and 4
    /// to power above 75.
    /// </summary>
    [Header("Set Fielder Range")]
    [Range(1, 4)]
    public int FielderTeir;
    private bool _isSwipe; 

    public bool isNearest, isFielderCatch;

    private bool _isGilliHitCircle;

    /// <summary>
    /// _startPos is the HomePoint transform faced while carrying the stick back; _lookAt is
    /// whatever LateUpdate currently turns toward.
    /// </summary>
    private Transform _startPos, _lookAt;

    private float _speed;

    public GameObject[] GilliArray;

    private bool _isRun;
    

    public float CurentDistance;

    [Header("Fielder Direction")]
    public Directions Direction; 
    public enum Directions
    {
        Straight, Midoff, Midon, Leg, Off, Extra
    }
    GameObject GilliThrow;

    Vector3 _endPos;

    // Where the stick starts each turn; every throw's end point is taken from here.
    Vector3 _gilliStartPos;

    float _trajectoryHeight;

    private void Awake()
    {
       _gillLastPos = this.transform.position;
    }


    // coroutine function for fixed speed for gilli

    IEnumerator PlayAnimator(float delay)
    {
        yield return new WaitForSeconds(delay); // time taken before start animation

        Anim.speed = 0; // speed to 0 so fixed animation position observed

        // Random.Range with ints excludes the upper bound, so the pose holds for 0, 1, 2 or 3
        // whole seconds and the fielders fall out of step with each other.
        yield return new WaitForSeconds(Random.Range(0, 4)); // time when pause animation cut

        Anim.speed = 1;// play animation again

    }

    protected override void Start()
    {
        // Taken before anything moves, so it is the spawn distance that FixedUpdate divides by
        // three.
        _distance = (transform.position - _gili.position).magnitude;

        base.Start();

        _rigidBody = GetComponent<Rigidbody>();

        GroundDetection = transform.Find("footCollider").gameObject.GetComponent<OnGroundGilliDetection>();

        _startPos = GameObject.Find("HomePoint").transform;

        _lookAt = _gili;

        _endPos = _gili.transform.position;

        _gilliStartPos = _endPos;

        FielderGilli.SetActive(false);

        PlayerPos = transform.position;

        Anim = gameObject.GetComponent<Animator>();

        StartCoroutine(PlayAnimator(0.0f)); // start coroutine

        Idle();


        EventSys.OnGilliThrowInCircle.AddListener(() => { _isGilliHitCircle = true; //if gilli hitting circle then its value will be true 
             Anim.SetInteger("bhangra", 1); });


        _isHit = false;

        // Runs now and again on every turn start, so the fielder begins each turn at its post with
        // its animator state rebuilt.
        ResetAll();

        EventSys.OnTurnStart.AddListener((a) =>
        {
            ResetAll();
        });

        EventSys.OnGilliThrow.AddListener(() => { _isGilliThrow = true; });
        EventSys.OnGilliHitTarget.AddListener(StopFielder);

        EventSys.OnGilliTouchOnGround.AddListener(() =>
        {

            // Only fielders that saw a successful hit this turn react; a tap or a reset clears
            // _isHit first.
            if (_isHit == false) return;
            Speed = 10f;
            GameManager.Instance.FindNearestFielder();

            // Unless the tutorial is active, no fielder chases a landed stick until
            // ISDandaAnimPlayed is set.
            if (!GameDataManager.Instance.Gamedata.ISDandaAnimPlayed && !GameDataManager.Instance.Gamedata.ActivateTutorial)
            {
                StopFielder();
                return;
            }
            else if (!isNearest)
            {
                StopFielder();

            }
            else
            {


                _isReset = false;
                Anim.SetBool("run", true);   // play animation
                state = State.Run;// set animation state to run
                Anim.SetBool("chokus", false);  // stop animation   

            }


            _gillLastPos = _gili.position;

        });
        EventSys.OnSuccessfullHit.AddListener(() =>


        {
            // Cancels the PlayAnimator pause, and speed is forced back to 1 in case the animator
            // was frozen mid-pause.
            StopAllCoroutines();
            Anim.speed = 1;
    

            _isHit = true;

            // Power bands decide who reacts: at power 60 only a tier 2 fielder gets chokus set, at
            // 90 tiers 3 and 4 do, and at 20 a tier 1 fielder starts running at once.
            if (InputController.power > 25 && InputController.power <= 75 && FielderTeir == 2)
            {
                Anim.SetBool("chokus", true);
            }
            else if (InputController.power > 75)
            {
                
                if (FielderTeir == 3 || FielderTeir == 4 )
                    Anim.SetBool("chokus", true);


            }
            else if (InputController.power <= 25 && FielderTeir == 1)
            {
                Anim.ResetTrigger("idle");
                Anim.SetBool("run", true);         // show animation          
            }
           
            _isReset = false;
        });

        EventSys.OnSwipe.AddListener((float angle, float length, float force, float time) => { _isSwipe = true; _forceAppliedOnGilli = length; });

        EventSys.OnGiliCatch.AddListener((GameObject a) =>
        {
            _isReset = true;
            _isSwipe = false;
            state = State.Idle;
            GameManager.Instance.IsBonusActivate = false;
            GameManager.Instance.HitNumber = 0;
            if (!isFielderCatch)
            {
                state = State.Idle;
                Anim.SetBool("chokus", false);
                Anim.SetBool("run", false);

                Anim.SetTrigger("idle");

            }
            Anim.SetInteger("bhangra", 1);


        });
        EventSys.OnTap.AddListener(() =>
        {



            _isHit = false;

            _isReset = true;
            Anim.SetInteger("bhangra", 0);

            _isGilliHitCircle = false;
        });

        // Registered alongside StopFielder above, so on a target hit both run in registration
        // order, and the nearest fielder also plays miss.
        EventSys.OnGilliHitTarget.AddListener(() =>
        {

            _isReset = true;
            GameManager.Instance.FindNearestFielder();
            Anim.SetTrigger("idle");

            if (isNearest)
            {
                Anim.SetTrigger("miss");
            }

        });


        _speed = 5f;
    }

    void StopFielder()
    {
        isNearest = false;
        _isReset = true;

        state = State.Idle;
        Anim.SetBool("run", false);
        Anim.SetBool("chokus", false);

        Anim.SetTrigger("idle");

    }
    
    void ResetAll()
    {
        isFielderCatch = false;

        Speed = 17f;
        _isHit = false;

        if (!IsExtraFielder)
        {
            transform.position = PlayerPos;
        }
        else
        {
            // An extra fielder follows a strong hit: with power above 50 and a last landing z
            // under 100, its parent moves there and its tier is picked again, e.g. power 60 gives
            // tier 2 and power 90 gives tier 4; otherwise the parent returns to PlayerPos.
            if(InputController.power > 50 && _gillLastPos.z < 100 )
            {
                transform.parent.position = new Vector3(_gillLastPos.x, transform.position.y, _gillLastPos.z);

                if (InputController.power > 0 && InputController.power <= 25)
                    FielderTeir = 1;
                else
                if (InputController.power > 25 && InputController.power <= 75)
                    FielderTeir = 2;
                else
                if (InputController.power > 75)
                    FielderTeir = 4;

            }
            else
            {
                transform.parent.position = PlayerPos;
            }
        }
    
        _gili.gameObject.SetActive(true);
        _isGilliThrow = false;
        _isReset = true;
        Idle();
        _isSwipe = false;
        isNearest = false;
        _isRun = false;
        state = State.Idle;
        Anim.Rebind();

        // Arcade and SingleWicket modes clear the idle trigger instead of setting it.
        if (GameDataManager.Instance.GameSetting.ChallengeMode != Singleton.Mode.Arcade.ToString() && GameDataManager.Instance.GameSetting.ChallengeMode != Singleton.Mode.SingleWicket.ToString())

            Anim.SetTrigger("idle");

        else

            Anim.ResetTrigger("idle");
    }

    public void ActivateGilli(string selectedGilli, bool status)
    {
      
        // The argument is replaced by the stored last selection, so only that name decides: the
        // matching object gets status and all the others are hidden.
        selectedGilli = GameDataManager.Instance.Gamedata.LastTimeSelectedStick;
        for (int i = 0; i < GilliArray.Length; i++)
        {
           

            if (GilliArray[i].name == selectedGilli)
            {
             
                GilliArray[i].SetActive(status);
            }
            else
            {
                GilliArray[i].SetActive(false);
            }
            
        }
    }

     void FixedUpdate()
    {
        // Recomputed every physics step and compared with a third of the spawn distance, e.g. 30
        // at spawn means tiers 2 to 4 start only within 10 units.
        CurentDistance = (transform.position - _gili.position).magnitude;

        if (_isReset == false)
        {
            if(GameDataManager.Instance.GameSetting.ChallengeMode != Singleton.Mode.Arcade.ToString() && GameDataManager.Instance.GameSetting.ChallengeMode != Singleton.Mode.SingleWicket.ToString())

                Anim.ResetTrigger("idle"); // reset trigger for idle
            

            // A tier 1 fielder runs on any hit with power up to 50, whatever the distance.
            if (InputController.power > 0 && InputController.power <= 50 && FielderTeir == 1) // logic for slow gilli catch
            {
                if (_isRun == false)
                {
                    _isRun = true;
                    Anim.SetBool("run", true); // animation for catch  
                    state = State.Run;  // set states

                }
            }
            else if (CurentDistance <= (_distance/3) && FielderTeir == 2)
            {
                if (InputController.power > 25 && InputController.power <= 75 && _isRun == false) // logic for medium power gilli catch
                {
                    _isRun = true;
                    Anim.SetBool("run", true); // animation for catch  

                    state = State.Run; // set states
                }
            }
            else if (CurentDistance <= (_distance / 3) && FielderTeir == 3)
            {
                if (InputController.power > 75 && _isRun == false) // logic for higher power gilli catch
                {
                    _isRun = true;
                    Anim.SetBool("run", true); // animation for catch  
                    state = State.Run; // set states
                }
            }

            else if(CurentDistance <= (_distance / 3) && FielderTeir == 4 && InputController.power > 75)
            {
                Anim.SetBool("run", true); // animation for catch  
                state = State.Run; // set states
            }


        }


        switch (state)
        {
            case State.Run:
                Run(); // call run function if condition is true
                break;


            default:
                break;
        }

    }
     void LateUpdate()
    {

        // Turns the fielder every frame; Run moves along transform.forward, so this rotation
        // steers the run.
        PlayerMovement(_lookAt, _speed);
    }

    public IEnumerator PickGilli(GameObject col)
    {

        EventSys.OnGilliThrow.Invoke();

        _isReset = true;

        GilliThrow = col.gameObject;

        FielderGilli.SetActive(true); // activate object in player hand to show animation

        _speed = 0;
        // Turning stays frozen through the 0.8 s wait and then swings toward HomePoint once _speed
        // is back at 5.
        _lookAt = _startPos;

        yield return new WaitForSeconds(0.8f);

        Anim.SetBool("run", false);

        // Kinematic and parented to the hand, the stick follows the animation instead of physics
        // until Move_Routine releases it.
        col.gameObject.GetComponent<Rigidbody>().isKinematic = true; // turn off its physics simulations
        col.transform.parent = FielderGilli.transform; // set it as child so it will move with player hand       
        col.gameObject.transform.position = FielderGilli.transform.position; // position will be equal to hand position
        _speed = 5;


        // Only Arcade and SingleWicket modes throw the stick back, one second later, through Throw
        // and MakeDecision.
        if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())


            Invoke("Throw", 1f) ; // turn off object in hand and throw gilli away

       
    }

    // function to show idle animation
    public void Idle()
    {
        state = State.Idle; // change state to state.idle
        FielderGilli.SetActive(false); // dectivate that object on hand
    }

    // function to show run animation
    public void Run()
    {
        _lookAt = _gili;

        _rigidBody.MovePosition(transform.position + transform.forward * Speed * Time.fixedDeltaTime);
    }

    private void PlayerMovement(Transform pos, float speed)
    {
        Vector3 direction = pos.position - this.transform.position;

        direction.y = 0;
        Quaternion rotation = Quaternion.LookRotation(direction);
        // Slerp by deltaTime times speed eases the turn; with speed 5 at 60 frames per second,
        // each frame covers about 8% of the remaining angle.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, Time.deltaTime * speed);
    }
    public void Walk()
    {
    }


    // coroutine function for gilli catched
    public IEnumerator CatchGilli(GameObject col)
    {
        ActivateGilli(Singleton.Instance.SelectedStick, true);

        EventSys.OnGilliThrow.Invoke(); // broadcast event


        col.gameObject.GetComponent<Gilli>().ActivateSelectedGilli(Singleton.Instance.SelectedStick, false); // change gilli

        FielderGilli.SetActive(true); // show object on player hand

        yield return new WaitForSeconds(0.74f); //time till catch animation

        _speed = 0;
        _lookAt = _startPos;

        yield return new WaitForSeconds(1.073f);

        _speed = 5;

        // A catch ends the game unless the tutorial flag is on or the scene is Tutorial, in which
        // case the next turn starts instead.
        if(!GameDataManager.Instance.Gamedata.ActivateTutorial)
        {
           if( SceneManager.GetActiveScene().name != "Tutorial")
            {
                EventSys.OnGameOver.Invoke();

                yield break;
            }
        }

        EventSys.OnTurnStart.Invoke(false); // start next turn
    }

    private void StartTurnAgain()
    {

        _gili.GetComponent<Gilli>().ActivateSelectedGilli(Singleton.Instance.SelectedStick, true);

        // The turn-start flag reports whether the stick hit the circle this turn; the
        // OnGilliThrowInCircle handler sets it and a tap clears it.
        if (_isGilliHitCircle == false)
        {
            EventSys.OnTurnStart.Invoke(false);

        }
        else //if gilli has hit the circle
        {
            EventSys.OnTurnStart.Invoke(true);
        }
    }

    private void Throw()
    {

   
            MakeDecision();
       
    }
    
    /// <summary>
    /// Set by a successful hit and cleared on tap and in ResetAll; it gates the ground-touch
    /// handler.
    /// </summary>
    public bool _isHit { get; private set; }

    private IEnumerator Move_Routine(Vector3 from, Vector3 to)
    {
        GilliThrow.transform.parent = null;

        GilliThrow.GetComponent<Rigidbody>().isKinematic = false;


        Vector3 v2 = this.transform.position - _endPos;

        // Arc height is a third of the fielder-to-target distance, e.g. a target 30 units away
        // gives a peak 10 units up.
        _trajectoryHeight = v2.magnitude  / 3;

        _gili.GetComponent<Gilli>().ActivateSelectedGilli(Singleton.Instance.SelectedStick, true);

        FielderGilli.SetActive(false);

        Rigidbody rigidBody = _gili.GetComponent<Rigidbody>();

    
        // Farther throws get a lower speed. The checks run in order, so shared bounds go to the
        // later band: exactly 40 gives 0.5, exactly 20 gives 0.8, and anything beyond 55 stays at
        // 0.35.
        float speed = 0.35f;

        if (v2.magnitude >= 40 && v2.magnitude <= 55)
            speed = 0.4f;
        if (v2.magnitude >= 30 && v2.magnitude <= 40)
            speed = 0.5f;
        if (v2.magnitude >= 20 && v2.magnitude <= 30)
            speed = 0.6f;
      
        if (v2.magnitude >= 10 && v2.magnitude <= 20)
            speed = 0.8f;
      
        if (v2.magnitude <= 10)
            speed = 1.0f;

        float t = 0;

        _gili.localEulerAngles = Vector3.zero;

        while (t < 1)
        {
            // Each step adds fixedDeltaTime times speed plus a flat 0.01; at 0.02 s and speed 0.5
            // that is 0.02, so the flight takes 50 physics steps, about one second.
            t += Time.fixedDeltaTime * speed + 0.01f;
            Vector3 currentPos = Vector3.Lerp(from, to, Mathf.Clamp01(t));

            // Sin of t times pi is zero at both ends and 1 at the midpoint, lifting the straight
            // lerp into an arch that peaks at _trajectoryHeight.
            currentPos.y += _trajectoryHeight * Mathf.Sin(Mathf.Clamp01(t) * Mathf.PI);
            _gili.position = currentPos;

            yield return new WaitForFixedUpdate();
        }

        _gili.GetComponent<Gilli>().ActivateSelectedGilli(Singleton.Instance.SelectedStick, true);
        _gili.GetComponent<Gilli>().isrotateGilli = false;

        Invoke("StartTurnAgain", 2);
     
    }

    void MakeDecision()
    {
        // Starts from the stick's original spot on each throw, so the 7-unit offsets never pile
        // up.
        _endPos = _gilliStartPos;

        if (Direction == Directions.Extra)
        {
            // Random.Range over ints gives 0 to 99, so an Extra fielder's throw lands on the start
            // spot 36% of the time and otherwise 7 units lower in z.
            int chanceOfStraight = Random.Range(0, 100);

            if(chanceOfStraight <= 35)
            {
              _endPos = new Vector3(_endPos.x, _endPos.y, _endPos.z);
            }
            else
            {
                float z = Random.Range(6.5f, 7f);
                _endPos = new Vector3(_endPos.x, _endPos.y, _endPos.z - 7);

            }
        }
        else if(Direction == Directions.Leg || Direction == Directions.Off || Direction == Directions.Midoff || Direction == Directions.Midon)
        {
            // Side fielders hit the start spot 16% of the time, for values 0 to 15 out of 100.
            int chanceOfStraight = Random.Range(0, 100);

            if (chanceOfStraight <= 15)
            {
                _endPos = new Vector3(_endPos.x, _endPos.y, _endPos.z);
            }
            else
            {
                float z = Random.Range(6.5f, 7f);
                _endPos = new Vector3(_endPos.x, _endPos.y, _endPos.z - 7);

            }
        }
        else if(Direction == Directions.Straight)
            _endPos = new Vector3(_endPos.x, _endPos.y, _endPos.z - 7);

        StartCoroutine(Move_Routine(GilliThrow.transform.position, _endPos));
    }

    private float GetAngle()
    {
        Vector3 v = transform.position - _endPos;

        // Returns the arctangent of the distance in degrees, e.g. a distance of 1 gives 45.
        return Mathf.Atan(v.magnitude) * Mathf.Rad2Deg;
    }
}
