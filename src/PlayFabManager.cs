/*
 * Keeps saved progress in step across a JSON copy in PlayerPrefs, the in-memory GameDataManager
 * data and an online service. Start signs in according to inspector platform flags, then loads the
 * local JSON, or writes the current defaults when none exists. It copies each field into Gamedata,
 * marks matching characters, sticks and environments unlocked, and raises update events. Login
 * events then either upload local data for a new user or fetch cloud data, which UpdateData merges
 * by keeping higher counts and any unlocks before SendGameData stores the result both locally and
 * online.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using Newtonsoft.Json;
using UnityEngine.UI;

public class PlayFabManager : BroadcasterAndRecieverSingletonPersistent<PlayFabManager> 
{
    #region Enums
    /// <summary>
    /// Member names are used as keys: Gamedata names the PlayerPrefs entry and the cloud custom
    /// data, HighScore the player stat and leaderboard; renaming one means existing saves are no
    /// longer found.
    /// </summary>
    public enum PlayFabStats
    {
        Gamedata,
        HighScore
    }

    public enum AnalyticsTypes
    {
        GameStart,
        GameLevel,
        RewardedVedio
    }

    #endregion

    #region Variables

    /// <summary>
    /// Set in the inspector; Start checks them in the order Editor, Android, Ios, and the Android
    /// and Ios sign-ins run only when OnlineServices.IsLogin is still false.
    /// </summary>
    [Header("Platform Checks")]
	public bool Ios;
	[Header("Platform Checks")]
    public bool Android;
    [Header("Platform Checks")]
    public bool Editor;

    #endregion

    #region Lifecycle Methods

    #region Start
    protected override void Start()
    {
        base.Start();



        if (Editor)
        {
            OnlineServices.LoginInEditor();
        }

        if (Android && !OnlineServices.IsLogin)
        {
            OnlineServices.SignInWithGooglePlayServices();
        }

        if (Ios && !OnlineServices.IsLogin)
        {
            OnlineServices.SignInWithGameCenter();
        }

        // An exception anywhere in loading skips the rest of this block and keeps the fields
        // copied so far; the ad flag and update events after the catch still run.
        try
        {
            // On first run there is no saved entry, so the current in-memory defaults are
            // serialized and stored for later runs to read.
            if (PlayerPrefs.HasKey(PlayFabStats.Gamedata.ToString()))
            {
                var retrievedData = JsonConvert.DeserializeObject<GameData>(PlayerPrefs.GetString(PlayFabStats.Gamedata.ToString()));

                // Fields are copied one by one into the existing object, so a GameData field not
                // listed here keeps its in-memory value; a newly persisted field has to be added
                // here and in UpdateData.
                GameDataManager.Instance.Gamedata.ActivateTutorial = retrievedData.ActivateTutorial;

                GameDataManager.Instance.Gamedata.ISDandaAnimPlayed = retrievedData.ISDandaAnimPlayed;
                GameDataManager.Instance.Gamedata.IsDangeloUnlocked = retrievedData.IsDangeloUnlocked;
                GameDataManager.Instance.Gamedata.IsKartikUnlocked = retrievedData.IsKartikUnlocked;
                GameDataManager.Instance.Gamedata.IsMarialoUnlocked = retrievedData.IsMarialoUnlocked;
                GameDataManager.Instance.Gamedata.IsStadiumUnlocked = retrievedData.IsStadiumUnlocked;
                GameDataManager.Instance.Gamedata.IsStreetUnlocked = retrievedData.IsStreetUnlocked;
                GameDataManager.Instance.Gamedata.IsVeerUnlocked = retrievedData.IsVeerUnlocked;
                GameDataManager.Instance.Gamedata.IsAndyUnlocked = retrievedData.IsAndyUnlocked;

                GameDataManager.Instance.Gamedata.CurrentScore = retrievedData.CurrentScore;
                GameDataManager.Instance.Gamedata.LastTimeSelectedPlayer = retrievedData.LastTimeSelectedPlayer;
                GameDataManager.Instance.Gamedata.GolodenGillis = retrievedData.GolodenGillis;
                GameDataManager.Instance.Gamedata.HighScores = retrievedData.HighScores;
                GameDataManager.Instance.Gamedata.LastTimeSelectedStick = retrievedData.LastTimeSelectedStick;
                // The selected stick and character are also pushed to the Singleton so the chosen
                // ones are applied.
                Singleton.Instance.SelectedStick = GameDataManager.Instance.Gamedata.LastTimeSelectedStick;
                Singleton.Instance.SelectedCharacter = GameDataManager.Instance.Gamedata.LastTimeSelectedPlayer;
     
                GameDataManager.Instance.Gamedata.IsMetal = retrievedData.IsMetal;
                GameDataManager.Instance.Gamedata.IsFire = retrievedData.IsFire;
                GameDataManager.Instance.Gamedata.IsSaber = retrievedData.IsSaber;
                GameDataManager.Instance.Gamedata.SimpleYellow = retrievedData.SimpleYellow;
                GameDataManager.Instance.Gamedata.IsSpring = retrievedData.IsSpring;
                GameDataManager.Instance.Gamedata.IsModern = retrievedData.IsModern;
                GameDataManager.Instance.Gamedata.IsFlag = retrievedData.IsFlag;
                GameDataManager.Instance.Gamedata.SimpleBlue = retrievedData.SimpleBlue;
                GameDataManager.Instance.Gamedata.IsCoolGlow = retrievedData.IsCoolGlow;
                GameDataManager.Instance.Gamedata.IsSimpleCulture = retrievedData.IsSimpleCulture;


                GameDataManager.Instance.Gamedata.IsTimeUnlocked = retrievedData.IsTimeUnlocked;
                GameDataManager.Instance.Gamedata.IsPointUnlocked = retrievedData.IsPointUnlocked;
                GameDataManager.Instance.Gamedata.IsTargetUnlocked = retrievedData.IsTargetUnlocked;
                GameDataManager.Instance.Gamedata.IsSingleWicketUnlocked = retrievedData.IsSingleWicketUnlocked;

                // Unlock flags are mirrored into CharactersData by key; a key that is missing
                // throws, which ends loading through the catch below.
                if (GameDataManager.Instance.Gamedata.IsDangeloUnlocked)
                {
                    GameDataManager.CharactersData["D`angelo"].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsMarialoUnlocked)
                {
                    GameDataManager.CharactersData[Singleton.Characters.Maria.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsVeerUnlocked)
                {
                    GameDataManager.CharactersData[Singleton.Characters.Veer.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsKartikUnlocked)
                {
                    GameDataManager.CharactersData[Singleton.Characters.Kartik.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsAndyUnlocked)
                {
                    GameDataManager.CharactersData[Singleton.Characters.Andy.ToString()].UnlockedStatus = true;
                }


                // Stick flag names differ from their keys: SimpleBlue maps to Blue,
                // IsSimpleCulture to Culture, SimpleYellow to Yellow.
                if (GameDataManager.Instance.Gamedata.SimpleBlue)
                {
                    GameDataManager.SticksData[Singleton.Sticks.Blue.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsCoolGlow)
                {
                    GameDataManager.SticksData[Singleton.Sticks.CoolGlow.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsSimpleCulture)
                {
                    GameDataManager.SticksData[Singleton.Sticks.Culture.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsFire)
                {
                    GameDataManager.SticksData[Singleton.Sticks.Fire.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsFlag)
                {
                    GameDataManager.SticksData[Singleton.Sticks.Flag.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsMetal)
                {
                    GameDataManager.SticksData[Singleton.Sticks.Metal.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsModern)
                {
                    GameDataManager.SticksData[Singleton.Sticks.Modern.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsSaber)
                {
                    GameDataManager.SticksData[Singleton.Sticks.Saber.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsSpring)
                {
                    GameDataManager.SticksData[Singleton.Sticks.Spring.ToString()].UnlockedStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.SimpleYellow)
                {
                    GameDataManager.SticksData[Singleton.Sticks.Yellow.ToString()].UnlockedStatus = true;
                }

                //////Environments

                if (GameDataManager.Instance.Gamedata.IsStadiumUnlocked)
                {
                    // Environments are addressed here by list position, 1 for the stadium and 2
                    // for the street, while UpdateData goes through EnvironmentsData by name;
                    // reordering the list changes which entry these lines unlock.
                    GameDataManager.Instance.Environments[1].UnlockStatus = true;
                }

                if (GameDataManager.Instance.Gamedata.IsStreetUnlocked)
                {
                    GameDataManager.Instance.Environments[2].UnlockStatus = true;
                }

                GameDataManager.Instance.Gamedata.ShowHitBar = retrievedData.ShowHitBar;

                GameDataManager.Instance.Gamedata.RemoveAds = retrievedData.RemoveAds;

                GameDataManager.Instance.Gamedata.HitChallengeCount = retrievedData.HitChallengeCount;

                GameDataManager.Instance.Gamedata.PointChallengeCount = retrievedData.PointChallengeCount;

                GameDataManager.Instance.Gamedata.TimeChallengeCount = retrievedData.TimeChallengeCount;
            }
            else
            {
                var jsondata = JsonConvert.SerializeObject(GameDataManager.Instance.Gamedata);

                PlayerPrefs.SetString(PlayFabStats.Gamedata.ToString(), jsondata);

            }


        }
        catch (Exception)
        {

        }

        // Uses RemoveAds as loaded above, or the default value when loading failed or no save
        // existed.
        if (GameDataManager.Instance.Gamedata.RemoveAds)
        {
            TalvaZaMonetization.Instance.UseInterstitialAds = false;
        }
        else
        {
            TalvaZaMonetization.Instance.UseInterstitialAds = true;
        }

        // Tells listeners to refresh after Gamedata has been filled in.
        EventSys.OnUpdateGoldenGillis.Invoke();

        EventSys.OnUpDateGameData.Invoke();

    }
    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Static so any class can save. It serializes Gamedata once, then stores the same text in
    /// PlayerPrefs and sends it to the online service under the same key. A failure is logged and
    /// not rethrown; if the local write succeeded before the upload threw, that local copy stays.
    /// </summary>
    public static void SendGameData()
    {
        try
        {
            var jsontext = JsonConvert.SerializeObject(GameDataManager.Instance.Gamedata);

            PlayerPrefs.SetString(PlayFabStats.Gamedata.ToString(), jsontext);

            OnlineServicesManager.Instance.SaveUserCustomData(PlayFabStats.Gamedata.ToString(), jsontext);

        }
        catch(Exception e)
        {
            Debug.Log(",.,.,..,.,.,., Exception././././//" + e.Message);
        }

    }

    #region Subscribe To Events
    protected override void SubscribeToEvents()
    {
        #region Base Events
        base.SubscribeToEvents();
        #endregion

        #region login events
        // A new account gets this device's progress and high score as its starting cloud state.
        EventSys.OnNewUserCreatedEvent.AddListener(() =>
        {
            SendGameData();

            OnlineServices.UpdatePlayerStat(PlayFabStats.HighScore.ToString(), GameDataManager.Instance.Gamedata.HighScores);
        });

        EventSys.OnLoginFailedEvent.AddListener(() =>
        {
        });

        // For an existing account the cloud data is requested, the local high score is pushed, and
        // the leaderboard is fetched; an exception from these calls is caught and ignored.
        EventSys.OnUserAlreadyExistEvent.AddListener(() =>
        {
            try
            {
                OnlineServices.GetUserCustomData(PlayFabStats.Gamedata.ToString());

                OnlineServices.UpdatePlayerStat(PlayFabStats.HighScore.ToString(), GameDataManager.Instance.Gamedata.HighScores);

                OnlineServices.GetLeaderboard(PlayFabStats.HighScore.ToString());
            }
            catch (Exception)
            {

            }

        });
        #endregion

        #region Custom Data
        // Only non-null data reaches UpdateData.
        EventSys.OnGetUserCustomDataRecievingSuccesEvent.AddListener((string data) =>
        {
            if(data != null)
            {
                UpdateData(data);
            }
        });

        EventSys.OnUserCustomDataRecievingFailedEvent.AddListener(() =>
        {
            Debug.Log("OnUserCustomDataRecievingFailedEvent");
        });


        EventSys.OnUserCustomDataEmptyEvent.AddListener(() =>
        {
            Debug.Log("OnUserCustomDataEmptyEvent");
        });

        EventSys.OnUserCustomDataSendSuccesEvent.AddListener(() =>
        {
            Debug.Log("OnUserCustomDataSendSuccesEvent...");
        });

        EventSys.OnLeaderboardReadyToShow.AddListener(() =>
        {
        });

        EventSys.OnLeaderboardFailedToLoadEvent.AddListener(() =>
        {

        });

        EventSys.OnLeaderboardEmptyEvent.AddListener(() =>
        {
         
        });
        #endregion
    }
    #endregion

    /// <summary>
    /// Merge rules: counts keep the larger value; unlock flags and RemoveAds only switch on;
    /// ActivateTutorial only switches off; selections are taken when non-null; ShowHitBar is copied
    /// as is.
    /// </summary>
    void UpdateData(string json)
    {
        try
        {
            var cloudData = JsonConvert.DeserializeObject<GameData>(json);

            // With 40 golden gillis locally and 25 in the cloud, the local 40 stays; with 25
            // locally and 40 in the cloud, the result is 40.
            if (cloudData.GolodenGillis > GameDataManager.Instance.Gamedata.GolodenGillis)
            {
                GameDataManager.Instance.Gamedata.GolodenGillis = cloudData.GolodenGillis;
            }

            if (cloudData.HighScores > GameDataManager.Instance.Gamedata.HighScores)
            {
                GameDataManager.Instance.Gamedata.HighScores = cloudData.HighScores;
            }

            // An unlock sets both the saved flag and the runtime UnlockedStatus, so menus and the
            // next save agree.
            if(cloudData.IsAndyUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsAndyUnlocked = true;
                    GameDataManager.CharactersData[Singleton.Characters.Andy.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsDangeloUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsDangeloUnlocked = true;
                GameDataManager.CharactersData["D`angelo"].UnlockedStatus = true;
            }

            if (cloudData.IsMarialoUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsMarialoUnlocked = true;
                GameDataManager.CharactersData[Singleton.Characters.Maria.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsVeerUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsVeerUnlocked = true;
                GameDataManager.CharactersData[Singleton.Characters.Veer.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsKartikUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsKartikUnlocked = true;
                GameDataManager.CharactersData[Singleton.Characters.Kartik.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsStadiumUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsStadiumUnlocked = true;
                // Goes through EnvironmentsData by name, unlike the index-based unlock in Start.
                GameDataManager.EnvironmentsData[Singleton.Environment.Stadium.ToString()].UnlockStatus = true;
            }

            if (cloudData.IsStreetUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsStreetUnlocked = true;
                GameDataManager.EnvironmentsData[Singleton.Environment.Street.ToString()].UnlockStatus = true;
            }

            if (cloudData.RemoveAds)
            {
                GameDataManager.Instance.Gamedata.RemoveAds = true;
            }

            if(cloudData.IsCoolGlow)
            {
                GameDataManager.Instance.Gamedata.IsCoolGlow = true;
                    GameDataManager.SticksData[Singleton.Sticks.CoolGlow.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsFire)
            {
                GameDataManager.Instance.Gamedata.IsFire = true;
                    GameDataManager.SticksData[Singleton.Sticks.Fire.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsFlag)
            {
                GameDataManager.Instance.Gamedata.IsFlag = true;
                    GameDataManager.SticksData[Singleton.Sticks.Flag.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsMetal)
            {
                GameDataManager.Instance.Gamedata.IsMetal = true;
                    GameDataManager.SticksData[Singleton.Sticks.Metal.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsModern)
            {
                GameDataManager.Instance.Gamedata.IsModern = true;
                    GameDataManager.SticksData[Singleton.Sticks.Modern.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsSaber)
            {
                GameDataManager.Instance.Gamedata.IsSaber = true;
                    GameDataManager.SticksData[Singleton.Sticks.Saber.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsSimpleCulture)
            {
                GameDataManager.Instance.Gamedata.IsSimpleCulture = true;
                    GameDataManager.SticksData[Singleton.Sticks.Culture.ToString()].UnlockedStatus = true;
            }

            if (cloudData.IsSpring)
            {
                GameDataManager.Instance.Gamedata.IsSpring = true;
                    GameDataManager.SticksData[Singleton.Sticks.Spring.ToString()].UnlockedStatus = true;
            }

            if (cloudData.SimpleBlue)
            {
                GameDataManager.Instance.Gamedata.SimpleBlue = true;
                    GameDataManager.SticksData[Singleton.Sticks.Blue.ToString()].UnlockedStatus = true;
            }

            if (cloudData.SimpleYellow)
            {
                GameDataManager.Instance.Gamedata.SimpleYellow = true;
                    GameDataManager.SticksData[Singleton.Sticks.Yellow.ToString()].UnlockedStatus = true;
            }

            // A null cloud selection keeps the local one; unlike Start, the values are not pushed
            // to Singleton.Instance here.
            if(cloudData.LastTimeSelectedPlayer != null)
            {
                GameDataManager.Instance.Gamedata.LastTimeSelectedPlayer =cloudData.LastTimeSelectedPlayer;
            }

            if (cloudData.LastTimeSelectedStick != null)
            {
                GameDataManager.Instance.Gamedata.LastTimeSelectedStick = cloudData.LastTimeSelectedStick;
            }

            // Copied without a check, so the cloud value replaces the local one even when it is
            // false.
            GameDataManager.Instance.Gamedata.ShowHitBar = cloudData.ShowHitBar;

            // Recomputed because RemoveAds may have just been switched on by the cloud data.
            if(GameDataManager.Instance.Gamedata.RemoveAds)
            {
                TalvaZaMonetization.Instance.UseInterstitialAds = false;
            }
            else
            {
                TalvaZaMonetization.Instance.UseInterstitialAds = true;
            }

            // Taking the larger count means progress made on either side is not lowered: local 3
            // and cloud 5 give 5.
            if (GameDataManager.Instance.Gamedata.HitChallengeCount < cloudData.HitChallengeCount)
            {
                GameDataManager.Instance.Gamedata.HitChallengeCount = cloudData.HitChallengeCount;
            }

            if (GameDataManager.Instance.Gamedata.PointChallengeCount < cloudData.PointChallengeCount)
            {
                GameDataManager.Instance.Gamedata.PointChallengeCount = cloudData.PointChallengeCount;
            }

            if (GameDataManager.Instance.Gamedata.TimeChallengeCount < cloudData.TimeChallengeCount)
            {
                GameDataManager.Instance.Gamedata.TimeChallengeCount = cloudData.TimeChallengeCount;
            }

            if(cloudData.IsTimeUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsTimeUnlocked = cloudData.IsTimeUnlocked;
            }

            if (cloudData.IsPointUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsPointUnlocked = cloudData.IsPointUnlocked;
            }

            if (cloudData.IsTargetUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsTargetUnlocked = cloudData.IsTargetUnlocked;
            }

            if (cloudData.IsSingleWicketUnlocked)
            {
                GameDataManager.Instance.Gamedata.IsSingleWicketUnlocked = cloudData.IsSingleWicketUnlocked;
            }

            if (cloudData.ISDandaAnimPlayed)
            {
                GameDataManager.Instance.Gamedata.ISDandaAnimPlayed = cloudData.ISDandaAnimPlayed;
            }

            // Copied only when false, so once the tutorial is turned off on any side it stays off.
            if (!cloudData.ActivateTutorial)
            {
                GameDataManager.Instance.Gamedata.ActivateTutorial = cloudData.ActivateTutorial;
            }

            // Writes the merged result back to PlayerPrefs and the online service so both sides
            // hold the same data; an exception earlier in the merge skips this save.
            SendGameData();

            EventSys.OnUpdateGoldenGillis.Invoke();
        }
        catch(Exception)
        {

        }
    }

    #endregion
}
