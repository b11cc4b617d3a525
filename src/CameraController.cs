/*
 * Drives the game's two cameras around a hit: a main camera the player turns with sliders, and a
 * secondary camera that follows the struck gilli. Start records the secondary camera's offset from
 * the gilli and subscribes to turn events. A successful hit switches to the secondary camera,
 * speeds up time and may pick a random view. The next turn start switches back and restores normal
 * speed, while LateUpdate keeps the follow offset every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CameraController : BroadcasterAndReciever
{
    public Vector3 DistanceOffset = new Vector3(0, 0, 0);
    [HideInInspector]
    public Vector3 _distance;
    public GameObject Gilli;
    public GameObject MainCam;
    public Camera SecondaryCam;
    public Slider camSlider;
    public Slider PowerSlider;
    public Vector3 MainCamPos;
    public GameObject CamEffect;
    public GameObject HitingGilli;
    public Slider CamSlider;
    public Slider HitSlider;
    /// <summary>
    /// Set by the successful-hit event and cleared on tap; the next turn start reads it to decide
    /// whether to tween the view back.
    /// </summary>
    bool _isSucessfullhit = false;
    public RectTransform HitBar;
    protected override void Start()
    {
        base.Start();
        _distance = SecondaryCam.transform.position - Gilli.transform.position;
        // Default hit-bar spot, the same one the rotation callbacks use for slider values of -197
        // or more.
        HitBar.transform.localPosition = new Vector3(88f, -106f, 0f);
        StartCoroutine(SetCamera());
        // Stays hidden until a successful hit activates it.
        SecondaryCam.gameObject.SetActive(false);
       
        EventSys.OnTurnStart.AddListener((a) =>
        {
            // Restores normal speed after the 1.5x set on a successful hit.
            Time.timeScale = 1;
            HitingGilli.transform.DOPause();
            // The view is reset only after a hit; the slider unlocks only once that 2-second turn
            // back to zero finishes, so it cannot fight the tween. After a miss it unlocks at once.
            if (_isSucessfullhit)
            {
                CamEffect.transform.position = new Vector3(-28.06206f, 25.86739f, 114.0296f);
                CamEffect.transform.DORotate(new Vector3(0,0,0), 2f).OnComplete(() =>
                {
                    CamSlider.interactable=true;
                });
            }
            else
            {
                CamSlider.interactable = true;
            }
         
            MainCam.transform.Find("MainCamera").gameObject.SetActive(true);
            SecondaryCam.gameObject.SetActive(false);
            // A mask of -1 sets every bit, so the camera renders all layers again after
            // CamraDodgingScript narrowed them.
            SecondaryCam.cullingMask=-1;
        });
        EventSys.OnTurnMiss.AddListener ((a) =>
        {
            CamEffect.transform.DOShakeRotation(0.5f, 1.5f, 10, 90);
        });
        EventSys.OnGilliThrowInCircle.AddListener(()=>
        {
            SecondaryCam.transform.DOShakeRotation(0.5f, 1.5f, 10, 90);
        });
        EventSys.OnTap.AddListener(() =>
        {
            _isSucessfullhit = false;
            // Locks the camera slider so the view can't be turned while the shot resolves.
            CamSlider.interactable = false;

        });
        EventSys.OnSuccessfullHit.AddListener(() =>
        {
            _isSucessfullhit = true;
            CamSlider.interactable = false;
            Time.timeScale = 1.5f;
            HitingGilli.transform.DOPause();
            if (GameDataManager.Instance.Gamedata.ISDandaAnimPlayed) {
                // Range with int arguments excludes the upper bound, so randomView is 1 or 2,
                // choosing one of two fixed yaw views with even odds; the zero duration makes the
                // turn immediate.
                int randomView = UnityEngine.Random.Range(1, 3);
                if (randomView==1)
                {
                    CamEffect.transform.DORotate(new Vector3(0, -38.258f, 0), 0);
                }
                else
                {
                    CamEffect.transform.DORotate(new Vector3(0, 56.198f, 0), 0);
                }
            }
            MainCam.transform.Find("MainCamera").gameObject.SetActive(false);
            SecondaryCam.gameObject.SetActive(true);
        });
    }
    IEnumerator SetCamera()
    {
        // Waits half a second, then glides the main camera to MainCamPos over 1.5 seconds.
        yield return new WaitForSeconds(0.5f);
        MainCam.transform.DOMove(MainCamPos, 1.5f);
    }
   /// <summary>
   /// Runs after every Update, so the follow uses the gilli's position after this frame's movement;
   /// while the gilli is inactive the camera stays put.
   /// </summary>
   private void LateUpdate()
    {
        if (Gilli.activeInHierarchy)
        {
            SecondaryCam.transform.position = Gilli.transform.position + _distance;

        }
    }
    /// <summary>
    /// Slider callback that sets the main camera's yaw from camSlider and keeps pitch and roll. It
    /// places the hit bar by CamSlider's value: at -200 the bar moves to its alternate spot, and at
    /// -197 or above it stays at the default.
    /// </summary>
    public void SetCameraRotation()
    {
        MainCam.transform.eulerAngles = new Vector3(MainCam.transform.eulerAngles.x, camSlider.value, MainCam.transform.eulerAngles.z);
        if (CamSlider.value <-197)
        {
            HitBar.transform.localPosition = new Vector3(440f, -48f, -0f);
        }
        else
        {
            HitBar.transform.localPosition = new Vector3(88f, -106f, 0f);
        }
    }
    /// <summary>
    /// Same as SetCameraRotation, but both the yaw and the hit-bar placement come from HitSlider.
    /// </summary>
    public void SetCameraRotationHit()
    {
        MainCam.transform.eulerAngles = new Vector3(MainCam.transform.eulerAngles.x, HitSlider.value, MainCam.transform.eulerAngles.z);
        if (HitSlider.value < -197)
        {
            HitBar.transform.localPosition = new Vector3(440f, -48f, -0f);
        }
        else
        {
            HitBar.transform.localPosition = new Vector3(88f, -106f, 0f);
        }
    }
}
