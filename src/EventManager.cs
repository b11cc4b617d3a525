/*
 * Holds the shared UnityEvents through which gameplay, input, ads, login, leaderboard, saved data
 * and multiplayer rooms signal each other: one side calls Invoke and every registered listener
 * runs. Gameplay events are hidden from the Inspector and get their listeners from code, such as
 * the fielder's handlers. The events further down stay visible, so listeners can also be wired in
 * the editor. Events that carry a payload use small concrete subclasses of UnityEvent<T>, because
 * Unity's serializer needs a non-generic type to store them.
 */
using UnityEngine;
using UnityEngine.Events;

public class EventManager : BroadcasterAndRecieverSingletonPersistent<EventManager>
{
    [HideInInspector] public UnityEvent OnTap;


    /// <summary>
    /// Arguments are, in order, swipe angle, length, force and time; the fielder stores the length
    /// as the force on the stick.
    /// </summary>
    [System.Serializable]
    public class SwipeEvent : UnityEvent<float, float, float, float> { };

    [HideInInspector] public SwipeEvent OnSwipe;


    [System.Serializable]
    public class GameobjectEvent : UnityEvent<GameObject> { };

    /// <summary>
    /// Carries whether the stick hit the circle on the previous turn, as passed by the fielder;
    /// boolEvent is declared further down, which C# allows for nested types.
    /// </summary>
    [HideInInspector] public boolEvent OnTurnStart;

    /// <summary>
    /// The fielder's handler ignores this payload and only resets its own state.
    /// </summary>
    [HideInInspector] public GameobjectEvent OnGiliCatch;

    [HideInInspector] public UnityEvent OnSuccessfullHit;

    [HideInInspector] public UnityEvent OnBonusRoundStart;

    [HideInInspector] public UnityEvent OnFailed;

    [HideInInspector] public UnityEvent OnTonaSuccess;

    [HideInInspector] public UnityEvent OnGilliTouchOnGround;

    [HideInInspector] public UnityEvent OnGilliThrow;

    [HideInInspector] public UnityEvent OnGilliThrowInCircle;

    [HideInInspector] public UnityEvent OnChangeInCoins;

    [HideInInspector] public UnityEvent OnGameOver;

    [System.Serializable]
    public class FloatEvent : UnityEvent<float> { };

    [System.Serializable]
    public class StringEvent : UnityEvent<string> { };

    [HideInInspector] public StringEvent OnTurnMiss;

    [HideInInspector] public UnityEvent OnAudianceTriggerEvent;

    /// <summary>
    /// Two events share one declaration, but each is a separate UnityEvent instance with its own
    /// listeners.
    /// </summary>
    [HideInInspector] public UnityEvent OnGameResume, OnGamePause;

    [HideInInspector] public UnityEvent OnCharacterUnlock;

    [HideInInspector] public UnityEvent OnUpdateGoldenGillis;

    [HideInInspector] public UnityEvent OnGilliHitTarget;

    [System.Serializable]
    public class intEvent : UnityEvent<int> { };

    [HideInInspector] public intEvent OnGoldenGilliHit;


    [HideInInspector] public UnityEvent OnTutorialCompleted;

    [HideInInspector] public UnityEvent OnStickUnlock;
    [HideInInspector] public UnityEvent OnUpDateGameData, OnChallengeCompleted;

    /// <summary>
    /// Serializable lets Unity store and show instances of this subclass, and the same attribute
    /// sits on every event subclass here.
    /// </summary>
    [System.Serializable]
    public class boolEvent : UnityEvent<bool> { };


    [HideInInspector] public StringEvent OnModeUnlock;

    [HideInInspector] public UnityEvent OnBallMissed;







    public UnityEvent OnCloseAllWindows;
    public UnityEvent OnExit,OnClickSound;

    public UnityEvent  OnWantToQuit;

    public UnityEvent OnShowRewardAd;
    public UnityEvent OnRewardedAdSucessfull;
    public UnityEvent OnShowInterstitialAd;
    public UnityEvent OnShowBannerAd;
    public UnityEvent OnInterstitialOpened;
    public UnityEvent OnInterstitialClosed;
    public UnityEvent OnRewardedVideoNotLoaded;
    public UnityEvent OnRewardedVideoLoaded;
    public UnityEvent OnRewardedAdClose;
    public UnityEvent OnRewardedAdStarted;
    public UnityEvent OnRewardedAdLeave;
    public UnityEvent OnReloadRewardedVideo;

    public GetUserCustomDataRecievingSuccesEvent OnPurchaseSuccessEvent;
    public UnityEvent OnLoginCallEvent;
    public UnityEvent OnLoginFailedEvent;
    public UnityEvent OnNewUserCreatedEvent;
    public UnityEvent OnUserAlreadyExistEvent;

    public UnityEvent OnUpdateStatFailedEvent;
    public UnityEvent OnUpdateStatSucessEvent;

    public UnityEvent OnLeaderboardCallEvent;
    public UnityEvent OnLeaderboardEmptyEvent;

    public UnityEvent OnLeaderboardFailedToLoadEvent;
    public UnityEvent OnLeaderboardReadyToShow;
    public LeaderboardIsReadyEvent OnLeaderboardReadyEvent;

    public SaveUserCustomDatacallEvent OnSaveUserCustomDataCallEvent;
    public GetUserCustomDatacallEvent OnGetUserCustomDataCallEvent;
    public UnityEvent OnUserCustomDataSendSuccesEvent;
    public UnityEvent OnUserCustomDataSendFailedEvent;


    public GetUserCustomDataRecievingSuccesEvent OnGetUserCustomDataRecievingSuccesEvent;
    public UnityEvent OnUserCustomDataRecievingFailedEvent;
    public UnityEvent OnUserCustomDataEmptyEvent;

    public UpdateUserStatEvent OnUpdateUserStatEvent;

    public  UnityEvent OnWaitingForPlayerToJoinRoom;
    public UnityEvent OnRoomReady;

    public UnityEvent OnPhotonPlayerConnected;


}
