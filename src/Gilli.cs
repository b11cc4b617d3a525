/*
 * Drives the gilli's physics through one turn. Start shows the saved gilli and tints the trail,
 * then wires event listeners. A tap drops kinematic mode and schedules `Tona` after a delay set
 * per character, and `Tona` lifts and spins the gilli. A swipe stores launch force and angle in
 * static fields, and a successful hit applies them as an impulse, or a fixed bonus impulse when a
 * bonus round is active. `FixedUpdate` spins the gilli while `isrotateGilli` is set. The first
 * ground contact raises an event and may start a new turn, whose `OnTurnStart` runs `Reset`.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gilli : BroadcasterAndReciever, iTapable
{
    /// <summary>
    /// Static, so `OnSwipe` writes the launch values that `AddForceOnGili` reads later;
    /// `IsTouchGround` is also read by `HitMeter` to decide whether a hit still counts.
    /// </summary>
    public static Vector3 RelativeForce;
    public static float TempAngle;
    public static bool IsTouchGround = false;

    bool _isGilliThrow;
    Rigidbody _rigidbody;

    [Header("Constant Force For Tap")]
    public float ConstantForce;

    [SerializeField] 
    private bool _isHit;

    Quaternion _rotattion;
    Vector3 _startPos;
    public GameObject[] GilliArray;
    public Color[] trialColors;
    int _selectedgilli;
    TrailRenderer _trail;
    GameObject _inputController,_stadiumPole;
    public bool isrotateGilli;
    public GameObject GilliHitParticles;
    public void ActivateSelectedGilli(string selectedGilli, bool status)
    {
        selectedGilli = GameDataManager.Instance.Gamedata.LastTimeSelectedStick;
        // `_selectedgilli` keeps the matching index for tinting the hit particles later, so
        // `trialColors` must line up index for index with `GilliArray`; `status` affects only the
        // match, and every other gilli is hidden.
        for (int i = 0; i < GilliArray.Length; i++)
        {
            if (GilliArray[i].name == selectedGilli)
            {
                _selectedgilli = i;
                GilliArray[i].SetActive(status);
                _trail.startColor = trialColors[i];
                _trail.endColor = trialColors[i];
            }
            else
            {
                GilliArray[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clears only the flags and the position; velocity and rotation are left as they are, unlike
    /// in `Reset`.
    /// </summary>
    public void RestMembers()
    {
        _isHit = false;
        IsTouchGround = false;
        transform.position = _startPos;
    }
    protected override void Start()
    {
        base.Start();
        _rigidbody = GetComponent<Rigidbody>();
        _startPos = transform.position;
        _rotattion = transform.rotation;
        // `_trail` has to be fetched before `ActivateSelectedGilli`, because that method writes
        // the trail colors.
        _trail = GetComponent<TrailRenderer>();
        ActivateSelectedGilli(Singleton.Instance.SelectedStick, true);

        EventSys.OnGilliThrowInCircle.AddListener(() =>
        {
            isrotateGilli = false;
        });
        
        EventSys.OnTap.AddListener(() =>
        {
            _isHit = false;
            IsTouchGround = false;
            // In SingleWicket mode outside the Tutorial scene, a tap only clears the flags: the
            // gilli stays kinematic and no `Tona` is scheduled.
            if(GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
            {
                if(SceneManager.GetActiveScene().name != "Tutorial")
                {
                    return;
                }
            }
            _rigidbody.isKinematic = false;
            // The delay depends on the character, for example Veer 0.85 s and Maria 1.2 s; a
            // character not listed gets no `Tona` at all.
            if (Singleton.Instance.SelectedCharacter == Singleton.Characters.Iqbal.ToString()|| Singleton.Instance.SelectedCharacter == Singleton.Characters.Andy.ToString())
            {
                Invoke("Tona", 1.1f);
            }
            else if (Singleton.Instance.SelectedCharacter == "D`angelo")
            {
                Invoke("Tona", 1.1f);
            }
            else if(Singleton.Instance.SelectedCharacter == Singleton.Characters.Kartik.ToString())
            {
                Invoke("Tona", 1.12f);
            }
            else if (Singleton.Instance.SelectedCharacter == Singleton.Characters.Maria.ToString())
            {
                Invoke("Tona", 1.2f);
            }
            else if (Singleton.Instance.SelectedCharacter == Singleton.Characters.Veer.ToString())
            {
                Invoke("Tona", 0.85f);
            }
            
            
        });

        EventSys.OnSwipe.AddListener(OnSwipe);
        
        EventSys.OnGilliHitTarget.AddListener(() =>
        {
            // Hitting a target plays a burst capped at 500 particles, against 40 for an ordinary
            // hit below.
            GilliHitParticles.GetComponent<ParticleSystem>().maxParticles = 500;
            GilliHitParticles.GetComponent<ParticleSystem>().Play();
        });

        EventSys.OnSuccessfullHit.AddListener(() =>
        {
            isrotateGilli = true;
            _isHit = true;
            // The bonus flag set by `HitMeter` is used up here and the hit count restarts, so the
            // next hit uses the normal swipe force again.
            if (GameManager.Instance.IsBonusActivate)
            {
                GameManager.Instance.IsBonusActivate = false;
                GameManager.Instance.HitNumber = 0;
                AddForceGilliForBonusRound();
            }
            else
            {
                AddForceOnGili();
            }
            GilliHitParticles.SetActive(true);
            GilliHitParticles.GetComponent<ParticleSystem>().startColor = trialColors[_selectedgilli];
            GilliHitParticles.GetComponent<ParticleSystem>().maxParticles = 40;
            GilliHitParticles.GetComponent<ParticleSystem>().Play();
        });
        EventSys.OnTurnStart.AddListener((e) =>
        {
            Reset();
        });

        // Counting a target hit as ground contact stops the spin and keeps a later ground
        // collision from raising the ground event again this turn.
        EventSys.OnGilliHitTarget.AddListener(() =>
        {
            IsTouchGround = true;
            isrotateGilli = false;
        });
        

        EventSys.OnGilliTouchOnGround.AddListener(() =>
        {
            // Cuts the speed to a third, for example (0, 9, 12) becomes (0, 3, 4);
            // `OnCollisionEnter` also triggers this.
            _rigidbody.velocity /= 3;
        });
    }
    /// <summary>
    /// Stays false until the first collision of any kind finishes, so the very first ground contact
    /// never starts a new turn.
    /// </summary>
    bool isFirstTime;
    void OnCollisionEnter(Collision col)
    {
        // The `IsTouchGround` guard means only the first ground contact per turn raises the event.
        if (col.gameObject.tag == "ground" && IsTouchGround == false)
        {
            IsTouchGround = true;
            isrotateGilli = false;
            EventSys.OnGilliTouchOnGround.Invoke();
            // Landing without a hit starts a new turn in modes other than SingleWicket, and
            // `OnTurnStart` then calls `Reset`.
            if (!_isHit)
            {
                if (GameDataManager.Instance.GameSetting.ChallengeMode != Singleton.Mode.SingleWicket.ToString() && isFirstTime)
                {
                    EventSys.OnTurnStart.Invoke(true);
                }
            }
        }
        isFirstTime = true;
    }

    /// <summary>
    /// In SingleWicket mode the swipe length snaps to fixed steps, for example 25 becomes 24 and 45
    /// becomes 43; any length above 49 passes through unchanged. Force and hold time are not used.
    /// </summary>
    void OnSwipe(float angle, float lenght, float force, float holdTime)
    {
        if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
        {
            if (lenght <= 20)
            {
                lenght = 14f;
            }
            else if (lenght <= 30)
            {
                lenght = 24f;
            }
            else if (lenght <= 40)
            {
                lenght = 34f;
            }
            else if (lenght <= 49)
            {
                lenght =43f;
            }
        }
        // Equal y and z components give a 45-degree launch in the gilli's local frame, for example
        // length 24 gives (0, 24, 24).
        RelativeForce = new Vector3(0, lenght, lenght);
        TempAngle = angle;
    }

    /// <summary>
    /// Runs on `OnTurnStart`: unparents, re-shows the gilli, stops the spin coroutine and zeroes
    /// velocities. In SingleWicket mode outside Tutorial, position, rotation and kinematic state
    /// are left alone.
    /// </summary>
    private void Reset()
    {
        transform.parent = null;
        ActivateSelectedGilli(Singleton.Instance.SelectedStick, true);
        StopAllCoroutines();
        if(GameDataManager.Instance.GameSetting.ChallengeMode != Singleton.Mode.SingleWicket.ToString() || SceneManager.GetActiveScene().name== "Tutorial")
        {
            _rigidbody.isKinematic = false;
        }
        _rigidbody.velocity = Vector3.zero;
        _rigidbody.angularVelocity = Vector3.zero;

        if (GameDataManager.Instance.GameSetting.ChallengeMode != Singleton.Mode.SingleWicket.ToString() || SceneManager.GetActiveScene().name == "Tutorial")
        {
            transform.position = _startPos;
            transform.rotation = _rotattion;
        }
        isrotateGilli = false;
    }
    

    public void AddForceOnGili()
    {
        // Yaw equals 90 minus the swipe angle, so 90 gives 0 degrees and 60 gives 30 degrees.
        transform.localRotation = Quaternion.Euler(new Vector3(-0f, -(TempAngle - 90), 0f));
        _rigidbody.AddRelativeForce(RelativeForce, ForceMode.Impulse);
    }
    public void AddForceGilliForBonusRound()
    {
        // The bonus uses a fixed direction and impulse per environment, slightly weaker in
        // SingleWicket mode (43 against 49, 44.7 against 50.7); any other environment gets no
        // bonus force.
        if(Singleton.Instance.SelectedEnvironment == "Village" || Singleton.Instance.SelectedEnvironment == "Street")
        {
            transform.localRotation = Quaternion.Euler(new Vector3(-0f, 183.120364f, 0f));
            if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
            {
                _rigidbody.AddRelativeForce(new Vector3(0, 43f, 43f), ForceMode.Impulse);
            }
            else
            {
                _rigidbody.AddRelativeForce(new Vector3(0, 49f, 49f), ForceMode.Impulse);
            }
        }
        else if(Singleton.Instance.SelectedEnvironment == "Stadium")
        {
            transform.localRotation = Quaternion.Euler(new Vector3(-0f, 195.698f, 0f));
            if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
            {
                _rigidbody.AddRelativeForce(new Vector3(0, 44.7f, 44.7f), ForceMode.Impulse);
            }
            else
            {
                _rigidbody.AddRelativeForce(new Vector3(0, 50.7f, 50.7f), ForceMode.Impulse);
            }
        }
    }

    void FixedUpdate()
    {
        if (isrotateGilli)
        {
            // The torque is 50000 × `fixedDeltaTime` × 2, which gives 2000 per physics step around
            // local z at a 0.02 s step.
            _rigidbody.AddRelativeTorque(new Vector3(0, 0, 50000 * Time.fixedDeltaTime * 2f), ForceMode.Impulse);
        }
    }
    /// <summary>
    /// Called by name through `Invoke` from the tap listener, so renaming it silently breaks the
    /// toss. It raises `OnTonaSuccess`, adds an upward impulse of `ConstantForce` and starts the
    /// delayed spin.
    /// </summary>
    public void Tona()
    {
        EventSys.OnTonaSuccess.Invoke();
        _rigidbody.AddForce(new Vector3(0,ConstantForce,0),ForceMode.Impulse);
        StartCoroutine(RotateGilli());
    }

    IEnumerator RotateGilli()
    {
        // Scaled time, so under slow motion this short pause lasts longer in real time.
        yield return new WaitForSeconds(0.05f);
        _rigidbody.AddTorque(-Vector3.forward * 100 * 100, ForceMode.Impulse);

    }
}
