/*
 * Runs the main menu: Start sets up listeners, and the other methods step through tabbed pages of
 * characters, sticks, grounds and game modes, handle coin unlocks and start store purchases. The
 * navigation methods take a page from Tabs[_tabIndex] and upper-case the first letter of its name.
 * They pass that key to SetCharacterData, SetStickData or SetGroundData, which look it up in the
 * GameDataManager dictionaries, store the result as the active item and refresh the stats on
 * screen. An unlock first opens a confirmation panel through an ...Event method, which points
 * BuyButton at the matching Unlock method. That method checks and deducts coins, sets the unlock
 * flag and calls PlayFabManager.SendGameData. Ad, purchase and leaderboard results arrive as
 * EventSys listeners, and Play loads the scene named by the selected environment.
 */
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Most public methods are button handlers. _tabIndex is state they share: every navigation method
/// reads it, and SetCharacterData and SetStickData overwrite it.
/// </summary>
public class UIEventManager : BroadcasterAndReciever
{
    /// <summary>
    /// Capitalized name of the page last shown by NextAction, PreviousAction or ActivateTab; a page
    /// named "maria" gives "Maria".
    /// </summary>
    public string Character;
    public GameObject PlayerSelectionPanel;
    public Text GolodenGilliText;
    public Button LeaderboardButton;
    
    public GameObject RestorePurchaseBtn;
    /// <summary>
    /// Counts reload events for the rewarded video. It runs from 1 to 4 while requests are made,
    /// drops back to 0 on the fifth event, and also resets after a successful reward.
    /// </summary>
    private int RewardedvideCount;
    /// <summary>
    /// Coins added to GolodenGillis for each successful rewarded ad.
    /// </summary>
    public int RewardCoins;
    public GameObject Loader;
    
    /// <summary>
    /// Index into Tabs. Index 0 is the tab SetCharacterData forces, index 1 is the tab that
    /// SetStickData and Environment both select, and index 2 is the mode tab opened by
    /// SelectionMode.
    /// </summary>
    private int _tabIndex;
    /// <summary>
    /// Each Tab holds pages and currentPage. Once the first letter is upper-cased, a page name is
    /// also the dictionary key for its data.
    /// </summary>
    public Tab[] Tabs;
    #region PlayerPanel

    public Text name;
    public Slider Power;
    public Slider Skills;
    public Text CoinsRequired;
    public GameObject LockedImage;
    public Button UnlockButton;
    public Text Price;
    public GameObject EnvUnlockButton;
    public GameObject LockImageStadium;

    #endregion
    #region StickPanel

    public Slider StickPower;
    public Slider Accuracy;
    public Text StickCoins;
    public Text Stickname;
    public Text StickBuy;
    public GameObject StickLockedImg;
    public Button StickUnlockButton;

    #endregion

    public GameObject PlayerPanel;
    public Button Socialmediabutton;
    public Button SettingButton;
    public GameObject[] SocialOptions;
    public GameObject[] SettingOptions;

    #region EnvironmentsPanel

    public Image ShowEnvironment;
    public GameObject purchaseButton;
    public Sprite[] EnvironmentsSprite;

    #endregion


    public GameObject Alert;
    public Text Message;
    public Text EnvironmentName;
    public Text Pricetext;
    public GameObject ConfimationPanel;
    public Button BuyButton;
    public GameObject ModeBuyButton;
    
    public GameObject[] Players;
    public GameObject[] Sticks;
    public GameObject DandaParent;

    public GameObject ScrollContent;
    public GameObject StickscrollContent;
    /// <summary>
    /// Shown while a rewarded video is ready; SetWatchVideoCounter switches all of them together.
    /// </summary>
    public GameObject[] CountVideo;


    public GameObject SelectionModePanel;
    public Button NextBtn, PreviousBtn;
    /// <summary>
    /// The mode pages' locks and the mode buttons they cover, in the order Time, Target, Point,
    /// SingleWicket.
    /// </summary>
    public GameObject[] ModeLocks;
    /// <summary>
    /// Needs at least as many entries as ModeLocks, because ShowModeLocks indexes both arrays with
    /// the same i.
    /// </summary>
    public Button[] LockedModeButtons;
    
    public Transform Parent;

    /// <summary>
    /// true means the next click shows the social options, false means it hides them.
    /// </summary>
    private bool _onetimeClickSocialMedia = true;

    /// <summary>
    /// Same toggle for the settings options.
    /// </summary>
    private bool _onetimeClickSettingButton = true;

    /// <summary>
    /// Selects Village, hides the video counter, asks for the leaderboard and a rewarded video,
    /// then runs the base Start, registers every listener and shows the saved player. The order
    /// matters: Village must be active before anything reads ActiveEnvironment.
    /// </summary>
    protected override void Start()
    {
        // The cross promotion panel opens only if its data had already loaded; nothing here tries
        // again later.
        if (CrossPromotion.Instance.IsDataLoaded)
        {
            CrossPromotion.Instance.ShowCrossPromotionalPanel(0.5f);
        }
        
        SelectVillage();
        // The counter stays hidden until OnRewardedVideoLoaded fires.
        SetWatchVideoCounter(false);
        if (OnlineServices.IsLogin)
        {
            OnlineServices.GetLeaderboard(PlayFabManager.PlayFabStats.HighScore.ToString());
        }

        if (TalvaZaMonetization.Instance.UseRewardAds)
        {
            TalvaZaMonetization.Instance.IsLoadVideoSilent = true;
            TalvaZaMonetization.Instance.RequestRewardBasedVideo();
        }

		// Starting offset of the stick list; StickUpAndDown moves it from here in steps of 92.
		StickscrollContent.GetComponent<RectTransform> ().localPosition = new Vector2 (-141f, -308f);
        
        RestorePurchaseBtn.SetActive(false);
        
        // Environments index 1 is the entry SelectStadium checks. When the saved flag and that
        // entry both say unlocked, the buy button and lock image are hidden.
        if (GameDataManager.Instance.Gamedata.IsStadiumUnlocked && GameDataManager.Instance.Environments[1].UnlockStatus)
        {
            GameDataManager.Instance.Environments[1].UnlockStatus = true;
            purchaseButton.SetActive(false);
            LockImageStadium.SetActive(false);
        }

        // Index 2 is the entry SelectStreet checks. This branch hides the same two objects as the
        // stadium branch.
        if (GameDataManager.Instance.Gamedata.IsStreetUnlocked && GameDataManager.Instance.Environments[2].UnlockStatus)
        {
            GameDataManager.Instance.Environments[2].UnlockStatus = true;
            purchaseButton.SetActive(false);
            LockImageStadium.SetActive(false);
        }

        if (!Singleton.Instance.IsAdShown)
        {
        }

        if (Singleton.Instance.IsAdShown)
        {
            // The flag is always false once Start has passed this point.
            Singleton.Instance.IsAdShown = false;
        }

        // HideInactiveCharacters below reads Tabs[_tabIndex], so the base class's Start runs first.
        base.Start();

        HideInactiveCharacters();
        // Opening the menu always resets the game type to single player.
        Singleton.Instance.Gametype = Singleton.GameType.Singleplayer;

        PlayerPanel.SetActive(true);

        // The leaderboard button stays disabled until OnLeaderboardReadyToShow fires. A failed or
        // empty load disables it again.
        LeaderboardButton.interactable = false;
        EventSys.OnLeaderboardReadyToShow.AddListener(() =>
        {
            LeaderboardButton.interactable = true;
        });

        EventSys.OnLeaderboardFailedToLoadEvent.AddListener(() =>
        {
            LeaderboardButton.interactable = false;
        });
        
        EventSys.OnLeaderboardEmptyEvent.AddListener(() =>
        {
            LeaderboardButton.interactable = false;
        });
        
        
        // Code that changes GolodenGillis invokes this event to refresh the coin label.
        EventSys.OnUpdateGoldenGillis.AddListener(() =>
        {
            GolodenGilliText.text = GameDataManager.Instance.Gamedata.GolodenGillis.ToString();
        });

        // Fills the label once now, because the listener runs only on later events.
        GolodenGilliText.text = GameDataManager.Instance.Gamedata.GolodenGillis.ToString();

        // Locks are drawn now and again after every OnModeUnlock.
        ShowModeLocks();
        EventSys.OnModeUnlock.AddListener((mode) => ShowModeLocks());

        // The three pack ids add 200, 500 or 1000 coins, and the remove-ads id sets RemoveAds
        // instead. Every id, even an unknown one, still refreshes the label and sends the game
        // data.
        EventSys.OnPurchaseSuccessEvent.AddListener((id) =>
        {
            if (id == "com_gillidanda_pack1")
                GameDataManager.Instance.Gamedata.GolodenGillis += 200;
            else if (id == "com_gillidanda_pack2")
                GameDataManager.Instance.Gamedata.GolodenGillis += 500;
            else if (id == "com_gillidanda_pack3")
                GameDataManager.Instance.Gamedata.GolodenGillis += 1000;
            if (id == "com_removeads")
            {
                GameDataManager.Instance.Gamedata.RemoveAds = true;
            }

            EventSys.OnUpdateGoldenGillis.Invoke();
            PlayFabManager.SendGameData();
        });


        // A failed load shows an alert and hides the counter until a later load succeeds.
        EventSys.OnRewardedVideoNotLoaded.AddListener(() =>
        {
            ShowAlert("Rewarded Video Unavailable. Please Try Later.");
            SetWatchVideoCounter(false);
        });

        EventSys.OnRewardedVideoLoaded.AddListener(() =>
        {
            SetWatchVideoCounter(true);
        });

        // Retries the video request for up to four reloads in a row. Events 1 to 4 each make a
        // request, and the fifth resets the count to 0 without one, so the next reload starts a
        // new cycle.
        EventSys.OnReloadRewardedVideo.AddListener(() =>
        {
            
            RewardedvideCount++;
            
            if (RewardedvideCount<5)
            {
                TalvaZaMonetization.Instance.RequestRewardBasedVideo();
            }

            if (RewardedvideCount == 5)
            {
                RewardedvideCount = 0;
            }
            
        });

        // A successful reward clears the retry count, adds RewardCoins, refreshes the label and
        // sends the game data.
        EventSys.OnRewardedAdSucessfull.AddListener(() =>
        {
            RewardedvideCount = 0;
            GameDataManager.Instance.Gamedata.GolodenGillis += RewardCoins;
            EventSys.OnUpdateGoldenGillis.Invoke();
            PlayFabManager.SendGameData();
            ShowAlert("Congratulations! You Have Earned 10 Free Coins.");
        });

        EventSys.OnRewardedAdClose.AddListener(() =>
        {
            AudioListener.volume = 1;
            SetWatchVideoCounter(false);
        });
        
        
        // Mutes audio while a rewarded ad shows; OnRewardedAdClose and OnRewardedAdLeave set the
        // volume back to 1.
        EventSys.OnShowRewardAd.AddListener(() => { AudioListener.volume = 0; });

        EventSys.OnRewardedAdLeave.AddListener(() =>
        {
            AudioListener.volume = 1;
        });

        // Interstitials mute on open and restore on close in the same way.
        EventSys.OnInterstitialOpened.AddListener(() =>
        {
            AudioListener.volume = 0;
        });
        
        EventSys.OnInterstitialClosed.AddListener(() =>
        {
            AudioListener.volume = 1;
        });

        // Only the Players object whose name equals SelectedCharacter stays active.
        ShowSelectedPlayer();
    }

    //main menu control
    public void Play()
    {
        StartCoroutine(WaitandLaod());
    }

    /// <summary>
    /// Shows the loader, waits 2 seconds, then starts LoadAsynchronously as a separate coroutine.
    /// </summary>
    IEnumerator WaitandLaod()
    {
        Loader.SetActive(true);
        yield return new WaitForSeconds(2);
        StartCoroutine(LoadAsynchronously());
    }

    public void Option()
    {
        
    }

    /// <summary>
    /// Swaps the main player panel for the selection panel and loads the saved character's stats.
    /// </summary>
    public void SelectSinglePlayer()
    {
        PlayerPanel.SetActive(false);
        PlayerSelectionPanel.SetActive(true);
        SetCharacterData(Singleton.Instance.SelectedCharacter);
        Singleton.Instance.Gametype = Singleton.GameType.Singleplayer;
    }

    /// <summary>
    /// Moves to the next page of the current tab. Past the last page it calls ActivateTab with the
    /// same index and backward false, which reopens that tab at page 0. With 3 pages, currentPage 0
    /// or 1 steps forward, and currentPage 2 wraps to 0.
    /// </summary>
    public void NextAction()
    {
        if (Tabs[_tabIndex].currentPage < Tabs[_tabIndex].pages.Length - 1)
        {
            Tabs[_tabIndex].currentPage++;
            
            // Every page is hidden before the new one is shown.
            HideInactiveCharacters();
            Tabs[_tabIndex].pages[Tabs[_tabIndex].currentPage].SetActive(true);
            Character = Tabs[_tabIndex].pages[Tabs[_tabIndex].currentPage].name;
            // Upper-cases only the first character, so "veer" becomes "Veer" to match the
            // dictionary keys. An empty page name makes First() throw.
            Character = Character.First().ToString().ToUpper() + Character.Substring(1);
            // SetCharacterData resets _tabIndex to 0, so the _tabIndex == 1 check below only passes if
            // the call throws first. Keep this ordering in mind when moving these calls.
            SetCharacterData(Character);

            if (_tabIndex == 1)
            {
                SetGroundData(Character);
            }
        }
        else
        {
            ActivateTab(_tabIndex, false);
        }
    }

    private void HideInactiveCharacters()
    {
        foreach (var page in Tabs[_tabIndex].pages)
        {
            page.SetActive(false);
        }
    }

    /// <summary>
    /// Mirror of NextAction. At page 0 it calls ActivateTab with backward true, which reopens the
    /// same tab at its last page.
    /// </summary>
    public void PreviousAction()
    {
        if (Tabs[_tabIndex].currentPage > 0)
        {
            Tabs[_tabIndex].currentPage--;
            
            HideInactiveCharacters();
            Tabs[_tabIndex].pages[Tabs[_tabIndex].currentPage].SetActive(true);
            Character = Tabs[_tabIndex].pages[Tabs[_tabIndex].currentPage].name;
            Character = Character.First().ToString().ToUpper() + Character.Substring(1);
            SetCharacterData(Character);

            if (_tabIndex == 1)
            {
                SetGroundData(Character);
            }
        }
        else
        {
            ActivateTab(_tabIndex, true);
        }
    }

    /// <summary>
    /// Wraps n at both ends: with 3 tabs, -1 becomes 2 and 3 becomes 0. No other out-of-range value
    /// is wrapped. backward chooses the last page, otherwise page 0.
    /// </summary>
    public void ActivateTab(int n, bool backward)
    {
        if (n == -1)
        {
            n = Tabs.Length - 1;
        }

        if (n == Tabs.Length)
        {
            n = 0;
        }

        _tabIndex = n;
        int page = 0;
        if (backward)
        {
            // With 4 pages this picks page 3.
            page = Tabs[_tabIndex].pages.Length - 1;
        }
        HideInactiveCharacters();
        Tabs[_tabIndex].pages[page].SetActive(true);
        // Stored so that the next NextAction or PreviousAction steps from this page.
        Tabs[_tabIndex].currentPage = page;
        Character = Tabs[_tabIndex].pages[page].name;
        Character = Character.First().ToString().ToUpper() + Character.Substring(1);
        SetCharacterData(Character);
        if (_tabIndex == 1)
        {
            SetGroundData(Character);
        }
    }

    /// <summary>
    /// These three take a name straight from a button. No capitalization is applied, so the name
    /// must match a dictionary key exactly.
    /// </summary>
    public void StorePlayer(string name)
    {
        SetCharacterData(name);
    }

    public void StoreEnvironment(string name)
    {
        SetGroundData(name);
    }

    public void StoreSticks(string name)
    {
        SetStickData(name);
    }


    /// <summary>
    /// Looks up the character and shows only the page of tab 0 whose name equals Name. It then
    /// refreshes the stats and stores the result in ActiveCharacterData. An unknown name skips the
    /// stats refresh and stores null.
    /// </summary>
    private void SetCharacterData(string Name)
    {
        // Forces the character tab, so a caller's _tabIndex is overwritten.
        _tabIndex = 0;
        // Null is rejected only after _tabIndex has already been set.
        if (Name == null)
        {
            throw new System.ArgumentNullException("Name");
        }

        CharacterData cd = GetCharacterData(Name);


        //Turn on the particular character
        for (int _iter = 0; _iter < Tabs[_tabIndex].pages.Length; _iter++)
        {
            // An exact, case-sensitive comparison of the page name with Name.
            if (Tabs[_tabIndex].pages[_iter].name == Name)
            {
                Tabs[_tabIndex].pages[_iter].SetActive(true);
            }
            else
            {
                Tabs[_tabIndex].pages[_iter].SetActive(false);
            }
        }

        SetCharacterStatsOnScreen(cd);
        // Stored even when null. UnlockCharacter, SetCharacterPrice and UnlockCharacterEvent all
        // read this value later.
        GameDataManager.ActiveCharacterData = cd;
    }

    /// <summary>
    /// Same flow as SetCharacterData, but on tab 1 and storing into ActiveStickData.
    /// </summary>
    private void SetStickData(string Name)
    {
        _tabIndex = 1;
        if (Name == null)
        {
            throw new System.ArgumentNullException("Name");
        }

        DandaData cd = GetStickData(Name);
        for (int _iter = 0; _iter < Tabs[_tabIndex].pages.Length; _iter++)
        {
            if (Tabs[_tabIndex].pages[_iter].name == Name)
            {
                Tabs[_tabIndex].pages[_iter].SetActive(true);
            }
            else
            {
                Tabs[_tabIndex].pages[_iter].SetActive(false);
            }
        }

        SetStickStatsOnScreen(cd);
        GameDataManager.ActiveStickData = cd;
    }

    /// <summary>
    /// Does not touch _tabIndex or any page, only the ground stats and ActiveEnvironment; an unknown
    /// name stores null.
    /// </summary>
    private void SetGroundData(string Name)
    {
        if (Name == null)
        {
            throw new System.ArgumentNullException("Name");
        }

        GameEnvironment groundData = GetEnvironmentData(Name);
        SetEnvironmentStatsOnScreen(groundData);
        GameDataManager.ActiveEnvironment = groundData;

    }

    /// <summary>
    /// A null ground leaves the screen and the saved flags unchanged.
    /// </summary>
    private void SetEnvironmentStatsOnScreen(GameEnvironment ge)
    {
        if (ge != null)
        {
            Price.text = "UNLOCK";
            // An unlocked ground sets only its own flag.
            if (ge.UnlockStatus)
            {
                EnvUnlockButton.SetActive(false);
                LockImageStadium.SetActive(false);
                // With |=, a false comparison never clears a flag that was set earlier.
                GameDataManager.Instance.Gamedata.IsStadiumUnlocked |= ge.name == Singleton.Environment.Stadium.ToString();
                GameDataManager.Instance.Gamedata.IsStreetUnlocked |= ge.name == Singleton.Environment.Street.ToString();
            }
            else
            {
                LockImageStadium.SetActive(true);
                EnvUnlockButton.SetActive(true);
            }
        }
    }

    /// <summary>
    /// An unlocked character becomes the selection: its name goes to SelectedCharacter and
    /// LastTimeSelectedPlayer, its saved flag is set and the game data is sent. A locked one only
    /// shows the lock and enables the unlock button, so the previous selection stays.
    /// </summary>
    private void SetCharacterStatsOnScreen(CharacterData cd)
    {
        if (cd != null)
        {
            name.text = cd.Name;
            Power.value = cd.Power;
            Skills.value = cd.Skills;
            CoinsRequired.text = "UNLOCK";

            if (cd.UnlockedStatus)
            {
                LockedImage.SetActive(false);
                UnlockButton.interactable = false;

                Singleton.Instance.SelectedCharacter = cd.Name;
                GameDataManager.Instance.Gamedata.LastTimeSelectedPlayer = Singleton.Instance.SelectedCharacter;
                SetCharcterUnlockStatus(Singleton.Instance.SelectedCharacter);
                PlayFabManager.SendGameData();
            }
            else
            {
                LockedImage.SetActive(true);
                UnlockButton.interactable = true;
            }
        }
    }

    /// <summary>
    /// An unlocked stick becomes the selected stick through cd.name and sets its saved flag. Unlike
    /// the character path, no game data is sent here.
    /// </summary>
    private void SetStickStatsOnScreen(DandaData cd)
    {
        if (cd != null)
        {
            Stickname.text = cd.Name;
            StickPower.value = cd.Power;
            Accuracy.value = cd.Accuraccy;
            StickBuy.text = "UNLOCK";
            // Replaced by "Unlocked" below when the stick is already owned.
            StickCoins.text = "Coins: " + cd.CoinsRequiredToUnlock;
            if (cd.UnlockedStatus)
            {
                StickLockedImg.SetActive(false);
                StickUnlockButton.interactable = false;
                Singleton.Instance.SelectedStick = cd.name;
                GameDataManager.Instance.Gamedata.LastTimeSelectedStick = Singleton.Instance.SelectedStick;
                SetStickUnlockStatus(Singleton.Instance.SelectedStick);
                StickCoins.text = "Unlocked";
            }
            else
            {
                StickLockedImg.SetActive(true);
                StickUnlockButton.interactable = true;
            }
        }
    }

    /// <summary>
    /// Maps a character name to its saved flag. Any name other than these five leaves the data
    /// unchanged. The first name is compared as a literal, not through Singleton.Characters.
    /// </summary>
    private void SetCharcterUnlockStatus(string Name)
    {
        if (Name == "D`angelo")
        {
            GameDataManager.Instance.Gamedata.IsDangeloUnlocked = true;
        }
        else if (Name == Singleton.Characters.Maria.ToString())
        {
            GameDataManager.Instance.Gamedata.IsMarialoUnlocked = true;
        }
        else if (Name == Singleton.Characters.Veer.ToString())
        {
            GameDataManager.Instance.Gamedata.IsVeerUnlocked = true;
        }
        else if (Name == Singleton.Characters.Kartik.ToString())
        {
            GameDataManager.Instance.Gamedata.IsKartikUnlocked = true;
        }
        else if (Name == Singleton.Characters.Andy.ToString())
        {
            GameDataManager.Instance.Gamedata.IsAndyUnlocked = true;
        }
    }


    /// <summary>
    /// Maps a stick name to its saved flag by the Singleton.Sticks text; any other name does
    /// nothing.
    /// </summary>
    private void SetStickUnlockStatus(string Name)
    {
        if (Name == Singleton.Sticks.Blue.ToString())
        {
            GameDataManager.Instance.Gamedata.SimpleBlue = true;
        }

        else if (Name == Singleton.Sticks.CoolGlow.ToString())
        {
            GameDataManager.Instance.Gamedata.IsCoolGlow = true;
        }
        else if (Name == Singleton.Sticks.Culture.ToString())
        {
            GameDataManager.Instance.Gamedata.IsSimpleCulture = true;
        }
        else if (Name == Singleton.Sticks.Fire.ToString())
        {
            GameDataManager.Instance.Gamedata.IsFire = true;
        }
        else if (Name == Singleton.Sticks.Flag.ToString())
        {
            GameDataManager.Instance.Gamedata.IsFlag = true;
        }
        else if (Name == Singleton.Sticks.Metal.ToString())
        {
            GameDataManager.Instance.Gamedata.IsMetal = true;
        }
        else if (Name == Singleton.Sticks.Modern.ToString())
        {
            GameDataManager.Instance.Gamedata.IsModern = true;
        }
        else if (Name == Singleton.Sticks.Saber.ToString())
        {
            GameDataManager.Instance.Gamedata.IsSaber = true;
        }
        else if (Name == Singleton.Sticks.Spring.ToString())
        {
            GameDataManager.Instance.Gamedata.IsSpring = true;
        }
        else if (Name == Singleton.Sticks.Yellow.ToString())
        {
            GameDataManager.Instance.Gamedata.SimpleYellow = true;
        }
    }

    /// <summary>
    /// The price comes from ActiveStickData, so SetStickData or StoreSticks must have stored a
    /// known stick first.
    /// </summary>
    public void UnlockStick()
    {
        int price = GameDataManager.ActiveStickData.CoinsRequiredToUnlock;
        // Coins are deducted only when CheckCoinsStatus passes. Otherwise an alert is shown and
        // nothing else changes.
        if (Singleton.Instance.CheckCoinsStatus(price))
        {
            Singleton.Instance.DeductCoins(price);
            GameDataManager.ActiveStickData.UnlockedStatus = true;
            // Refreshing the stats with UnlockedStatus now true makes this stick the selection and
            // sets its saved flag.
            SetStickStatsOnScreen(GameDataManager.ActiveStickData);
            // Puts the confirmation buttons back to the item layout and closes the panel.
            BuyButton.gameObject.SetActive(true);
            ModeBuyButton.SetActive(false);
            ConfimationPanel.SetActive(false);
            EventSys.OnStickUnlock.Invoke();
            PlayFabManager.SendGameData();
            EventSys.OnChangeInCoins.Invoke();
        }
        else
        {
            ShowAlert("You Do Not Have Enough Coins");
        }
    }

    /// <summary>
    /// Same sequence as UnlockStick for ActiveCharacterData. The stats refresh here also selects
    /// the character and sends the game data.
    /// </summary>
    public void UnlockCharacter()
    {
        int price = GameDataManager.ActiveCharacterData.CoinsRequiredToUnlock;
        if (Singleton.Instance.CheckCoinsStatus(price))
        {
            Singleton.Instance.DeductCoins(price);
            GameDataManager.ActiveCharacterData.UnlockedStatus = true;
            SetCharacterStatsOnScreen(GameDataManager.ActiveCharacterData);
            BuyButton.gameObject.SetActive(true);
            ModeBuyButton.SetActive(false);
            ConfimationPanel.SetActive(false);
            EventSys.OnCharacterUnlock.Invoke();
            PlayFabManager.SendGameData();
            EventSys.OnChangeInCoins.Invoke();
        }
        else
        {
            ShowAlert("You Do Not Have Enough Coins");
        }
    }

    /// <summary>
    /// OnChangeInCoins is raised right after the deduction, and no unlock event follows. The stats
    /// refresh sets IsStadiumUnlocked or IsStreetUnlocked when the ground's name matches.
    /// </summary>
    public void UnlockEnvironment()
    {
        Debug.Log(GameDataManager.ActiveEnvironment);
        int price = GameDataManager.ActiveEnvironment.Price;
        if (Singleton.Instance.CheckCoinsStatus(price))
        {
            Singleton.Instance.DeductCoins(price);
            EventSys.OnChangeInCoins.Invoke();
            GameDataManager.ActiveEnvironment.UnlockStatus = true;
            SetEnvironmentStatsOnScreen(GameDataManager.ActiveEnvironment);
            BuyButton.gameObject.SetActive(true);

            ModeBuyButton.SetActive(false);
            ConfimationPanel.SetActive(false);

            PlayFabManager.SendGameData();
        }
        else
        {
            ShowAlert("You Do Not Have Enough Coins");
        }
    }

    /// <summary>
    /// For a missing key, TryGetValue sets the out value to null, so callers get null instead of an
    /// exception. The two lookups below work the same way.
    /// </summary>
    private CharacterData GetCharacterData(string name)
    {
        CharacterData cd;
        GameDataManager.CharactersData.TryGetValue(name, out cd);
        return cd;
    }

    private GameEnvironment GetEnvironmentData(string name)
    {
        GameEnvironment ge;
        GameDataManager.EnvironmentsData.TryGetValue(name, out ge);
        return ge;
    }

    private DandaData GetStickData(string name)
    {
        DandaData ed;
        GameDataManager.SticksData.TryGetValue(name, out ed);
        return ed;
    }

    /// <summary>
    /// Plays the click clip only while sound effects are on.
    /// </summary>
    public void ClickSound()
    {
        if (SoundListnerManager.isEffectOn)
        {
            AudioManager.Instance.PlayOnShot(AudioManager.Instance.BtnClickClip);
        }
    }

    public void CloseSound()
    {
        if (SoundListnerManager.isEffectOn)
        {
            AudioManager.Instance.PlayOnShot(AudioManager.Instance.CloseClickClip);
        }
    }

    public void MusicToggle()
    {
        AudioManager.Instance.MusicToggling();
    }

    public void SoundToggle()
    {
        AudioManager.Instance.SoundToggling();
    }

    /// <summary>
    /// Android opens one store page, and every other platform opens the other.
    /// </summary>
    public void MoreGames()
    {
        Application.OpenURL(Application.platform == RuntimePlatform.Android
            ? "https://play.google.com/store/apps/dev?id=DEVELOPER_ID"
            : "https://itunes.apple.com/us/developer/example-studio/idDEVELOPER_ID");
    }

    /// <summary>
    /// Sets _tabIndex before ActivateTab so the character tab opens at its first page.
    /// </summary>
    public void Player()
    {
        _tabIndex = 0;
        ActivateTab(_tabIndex, false);
        PlayerPanel.SetActive(true);
    }

    /// <summary>
    /// Opens tab 1 at page 0 and hides PlayerPanel. ActivateTab then runs SetCharacterData, so
    /// _tabIndex ends at 0.
    /// </summary>
    public void Environment()
    {
        _tabIndex = 1;
        ActivateTab(_tabIndex, false);
        PlayerPanel.SetActive(false);
    }


    //Setting
    //Social media 
    public void SocialMediaButtonClickListener()
    {
        // Clicks alternate: the first shows the options, the next hides them, and so on.
        if (_onetimeClickSocialMedia)
        {
            _onetimeClickSocialMedia = false;
            StartCoroutine(CountDown());
        }
        else
        {
            _onetimeClickSocialMedia = true;
            StartCoroutine(CountDownSocialMediaOff());
        }
    }

    public void SettingBuittonButtonClickListener()
    {
        if (_onetimeClickSettingButton)
        {
            _onetimeClickSettingButton = false;
            StartCoroutine(CountDownSettingButtonOn());
        }
        else
        {
            _onetimeClickSettingButton = true;
            StartCoroutine(CountDownSettingButtonOff());
        }
    }

    /// <summary>
    /// Hides the options from first to last, 0.05 s apart. The button component is disabled for the
    /// whole run, so a click cannot start an overlapping coroutine.
    /// </summary>
    IEnumerator CountDownSocialMediaOff()
    {
        Socialmediabutton.GetComponent<Button>().enabled = false;
        for (int i = 0; i < SocialOptions.Length; i++)
        {
            SocialOptions[i].gameObject.SetActive(false);
            yield return new WaitForSeconds(0.05f);
        }

        Socialmediabutton.GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Shows the options from last to first after a first 0.05 s wait; 3 options finish after 0.2
    /// s.
    /// </summary>
    IEnumerator CountDown()
    {
        Socialmediabutton.GetComponent<Button>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        for (int i = SocialOptions.Length - 1; i >= 0; i--)
        {
            SocialOptions[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.05f);
        }

        Socialmediabutton.GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Same reveal for the settings options, with the settings button disabled until it ends.
    /// </summary>
    IEnumerator CountDownSettingButtonOn()
    {
        SettingButton.GetComponent<Button>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        for (int i = SettingOptions.Length - 1; i >= 0; i--)
        {
            SettingOptions[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.05f);
        }

        SettingButton.GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Hides the settings options from first to last after the same first wait.
    /// </summary>
    public IEnumerator CountDownSettingButtonOff()
    {
        SettingButton.GetComponent<Button>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < SettingOptions.Length; i++)
        {
            SettingOptions[i].gameObject.SetActive(false);
            yield return new WaitForSeconds(0.05f);
        }

        SettingButton.GetComponent<Button>().enabled = true;
    }

    public void PurchaseStadium()
    {
    }

    /// <summary>
    /// Every failure and reward message in this class goes through here. It only sets the text and
    /// shows the panel.
    /// </summary>
    public void ShowAlert(string msg)
    {
        Message.text = msg;
        Alert.SetActive(true);
    }

    /// <summary>
    /// Village needs no purchase. It is always stored as SelectedEnvironment and ActiveEnvironment,
    /// and the buy button is hidden.
    /// </summary>
    public void SelectVillage()
    {
        ShowEnvironment.sprite = EnvironmentsSprite[0];
        EnvironmentName.text = "Village";
        purchaseButton.SetActive(false);
        // Two chained 0.2 s tweens: the preview grows to 1.1, then shrinks back to 1 when that
        // finishes.
        ShowEnvironment.transform.DOScale(1.1f, 0.2f).OnComplete(() => {
            ShowEnvironment.transform.DOScale(1f, 0.2f);
        });

        Singleton.Instance.SelectedEnvironment = Singleton.Environment.Village.ToString();
        GameDataManager.Instance.Gamedata.LastTimeSelectedEnvironment = Singleton.Instance.SelectedEnvironment;
        GameDataManager.ActiveEnvironment = GetEnvironmentData(Singleton.Environment.Village.ToString());
        GameDataManager.Instance.Gamedata.LastTimeSelectedEnvironment = Singleton.Instance.SelectedEnvironment;
    }

    /// <summary>
    /// Shows the street preview. An unlocked street becomes SelectedEnvironment. A locked one
    /// becomes only ActiveEnvironment, so the purchase flow prices it while the previous selection
    /// stays.
    /// </summary>
    public void SelectStreet()
    {
        ShowEnvironment.sprite = EnvironmentsSprite[2];
        EnvironmentName.text = "Street";
        purchaseButton.SetActive(true);
        ShowEnvironment.transform.DOScale(1.1f, 0.2f).OnComplete(() => {
            ShowEnvironment.transform.DOScale(1f, 0.2f);
        });

        // Index 2 is the street both here and in EnvironmentsSprite.
        if (GameDataManager.Instance.Environments[2].UnlockStatus)
        {
            Singleton.Instance.SelectedEnvironment = Singleton.Environment.Street.ToString();
            GameDataManager.Instance.Gamedata.LastTimeSelectedEnvironment = Singleton.Instance.SelectedEnvironment;
            purchaseButton.SetActive(false);
        }
        else
        {
            GameDataManager.ActiveEnvironment = GetEnvironmentData(Singleton.Environment.Street.ToString());
            purchaseButton.SetActive(true);
        }
    }

    /// <summary>
    /// Same as SelectStreet for the stadium, at index 1.
    /// </summary>
    public void SelectStadium()
    {
        ShowEnvironment.sprite = EnvironmentsSprite[1];
        EnvironmentName.text = "Stadium";
        purchaseButton.SetActive(true);
        
        ShowEnvironment.transform.DOScale(1.1f, 0.2f).OnComplete(() => {
            ShowEnvironment.transform.DOScale(1f, 0.2f);
        });

        if (GameDataManager.Instance.Environments[1].UnlockStatus)
        {
            Singleton.Instance.SelectedEnvironment = Singleton.Environment.Stadium.ToString();
            GameDataManager.Instance.Gamedata.LastTimeSelectedEnvironment = Singleton.Instance.SelectedEnvironment;
            purchaseButton.SetActive(false);
        }
        else
        {
            GameDataManager.ActiveEnvironment = GetEnvironmentData(Singleton.Environment.Stadium.ToString());
            purchaseButton.SetActive(true);
        }
    }

    /// <summary>
    /// Needs ActiveCharacterData set; a price of 300 gives "Use 300 Golden Gillis To Unlock".
    /// </summary>
    public void SetCharacterPrice()
    {
        Pricetext.text = "Use " + GameDataManager.ActiveCharacterData.CoinsRequiredToUnlock + " Golden Gillis To Unlock";
    }

    public void SetEnvironmentPrice()
    {
        Pricetext.text = "Use " + GameDataManager.ActiveEnvironment.Price + " Golden Gillis To Unlock";
    }

    /// <summary>
    /// The result comes back through OnPurchaseSuccessEvent in Start, which adds the coins.
    /// </summary>
    public void PurchasePack1()
    {
        inAppStoreController.Instance.BuyProductId("com_gillidanda_pack1");
    }

    public void PurchasePack2()
    {
        inAppStoreController.Instance.BuyProductId("com_gillidanda_pack2");
    }

    public void PurchasePack3()
    {
        inAppStoreController.Instance.BuyProductId("com_gillidanda_pack3");
    }

    public void RestorePurchase()
    {
        inAppStoreController.Instance.RestorePurchases();
    }

    public void RemoveAds()
    {
        inAppStoreController.Instance.BuyProductId("com_removeads");
    }

    /// <summary>
    /// Shows BuyButton with the character price on its first child's Text, then replaces its
    /// listeners with ClickSound followed by UnlockCharacter. RemoveAllListeners drops earlier
    /// runtime listeners, so a stick or ground handler set before does not also fire.
    /// </summary>
    public void UnlockCharacterEvent()
	{
		BuyButton.gameObject.SetActive (true);
		ModeBuyButton.SetActive (false);
		BuyButton.gameObject.transform.GetChild (0).GetComponent<Text> ().text = "Use " + GameDataManager.ActiveCharacterData.CoinsRequiredToUnlock + " Coins";
        ConfimationPanel.SetActive(true);
        BuyButton.onClick.RemoveAllListeners();
        BuyButton.onClick.AddListener(ClickSound);
		BuyButton.onClick.AddListener (UnlockCharacter);
	}

    /// <summary>
    /// A mode page's lock button: the ModeBuyButton then runs UnlockMode for this mode name.
    /// </summary>
    public void UnlockModeEvent(string mode)
    {
        Singleton.WantToUnlockMode = mode;
        // SingleWicket costs 200 and every other mode 500, the same prices UnlockMode charges.
        int price = mode == "SingleWicket" ? 200 : 500;
        Pricetext.text = "Use " + price + " Golden Gillis To Unlock";
        // ModeBuyButton's first child must carry a Text component.
        ModeBuyButton.transform.GetChild(0).GetComponent<Text>().text = "Use " + price + " Coins";
        BuyButton.gameObject.SetActive(false);
        ModeBuyButton.SetActive(true);
        ConfimationPanel.SetActive(true);
    }

    /// <summary>
    /// Same preparation as UnlockCharacterEvent, with the ground price and UnlockEnvironment.
    /// </summary>
    public void UnlockEnviornmentEvent()
    {
        BuyButton.gameObject.SetActive (true);
        ModeBuyButton.SetActive (false);
		BuyButton.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Use " + GameDataManager.ActiveEnvironment.Price + " Coins";
        ConfimationPanel.SetActive(true);
        BuyButton.onClick.RemoveAllListeners();
        BuyButton.onClick.AddListener(ClickSound);
		BuyButton.onClick.AddListener(UnlockEnvironment);
    }

	/// <summary>
	/// Same preparation as UnlockCharacterEvent, with the stick price and UnlockStick.
	/// </summary>
	public void UnlockStickEvent()
	{
		BuyButton.gameObject.SetActive (true);
		ModeBuyButton.SetActive (false);
		int price = GameDataManager.ActiveStickData.CoinsRequiredToUnlock;
		BuyButton.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Use " + price+" Coins";
		ConfimationPanel.SetActive(true);
		BuyButton.onClick.RemoveAllListeners();
		BuyButton.onClick.AddListener(ClickSound);
		BuyButton.onClick.AddListener(UnlockStick);
	}

    /// <summary>
    /// Exact name match against SelectedCharacter; any object that does not match is hidden.
    /// </summary>
    public void ShowSelectedPlayer()
    {
        for (int _iter = 0; _iter < Players.Length; _iter++)
        {
            if (Players[_iter].name == Singleton.Instance.SelectedCharacter)
            {
                Players[_iter].SetActive(true);
            }
            else
            {
                Players[_iter].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the saved stick and marks it unlocked on screen. The object's name must be a key in
    /// SticksData, since its data is read without a null check.
    /// </summary>
    public void ShowSelectedStick()
    {
        DandaParent.SetActive(true);
		for (int _iter = 0; _iter < Sticks.Length; _iter++)
        {
            if (Sticks[_iter].name == GameDataManager.Instance.Gamedata.LastTimeSelectedStick)
            {
                Sticks[_iter].SetActive(true);
                StickLockedImg.SetActive(false);
                StickCoins.text = "Unlocked";
                DandaData ed = GetStickData(Sticks[_iter].name);
                Stickname.text = ed.Name;
            }
            else
            {
                Sticks[_iter].SetActive(false);
            }
        }
    }

    /// <summary>
    /// btnDown moves the list up by 92 while y is below 278.5561, and btnUp moves it down by 92
    /// while y is above -288.4547. Any other name does nothing. The limit is checked before the
    /// step, so from y 250 a btnDown targets 342.
    /// </summary>
    public void UpAndDown(string name)
    {
        if (name.Equals("btnDown"))
        {
            if (ScrollContent.transform.localPosition.y < 278.5561f)
            {
				ScrollContent.transform.DOLocalMoveY (ScrollContent.transform.localPosition.y + 92f, 0.4f);
            }
        }
        else if (name.Equals("btnUp"))
        {
            if (ScrollContent.transform.localPosition.y > -288.45470f)
            {
                ScrollContent.transform.DOLocalMoveY(ScrollContent.transform.localPosition.y - 92f, 0.4f);
            }
        }
    }

    /// <summary>
    /// Same steps and limits for the stick list. Start places it at y -308, already below the btnUp
    /// limit, so from there only btnDown moves it, to -216.
    /// </summary>
    public void StickUpAndDown(string name)
    {
        if (name.Equals("btnDown"))
        {
			if (StickscrollContent.transform.localPosition.y < 278.5561f)
            {
                StickscrollContent.transform.DOLocalMoveY(StickscrollContent.transform.localPosition.y + 92f, 0.4f);
            }
        }
        else if (name.Equals("btnUp"))
        {
            if (StickscrollContent.transform.localPosition.y > -288.45470f)
            {
                StickscrollContent.transform.DOLocalMoveY(StickscrollContent.transform.localPosition.y - 92f, 0.4f);
            }
        }
    }

	public void TalvaZa()
	{
		Application.OpenURL("http://www.example-studio.example");
	}

	public void Tutorial_Click(){
		// LevelLoaded is reset to 0 before the tutorial loads.
		Singleton.Instance.LevelLoaded = 0;
        Singleton.Instance.LoadLevel("Tutorial");
	}

    /// <summary>
    /// The scene name is SelectedEnvironment, for example "Village", so each environment needs a
    /// scene of that name. The choice is saved first, then the coroutine yields every frame until
    /// loading finishes.
    /// </summary>
    IEnumerator LoadAsynchronously()
    {
        GameDataManager.Instance.Gamedata.LastTimeSelectedEnvironment = Singleton.Instance.SelectedEnvironment;
        AsyncOperation operation = SceneManager.LoadSceneAsync(Singleton.Instance.SelectedEnvironment);

        while (!operation.isDone)
		{
			yield return null;
		}
    }

	public void QuitGame(){
		Application.Quit ();
	}

	public void WatchVideo(){
		// Silent loading is switched off before the rewarded video is shown.
		AdSys.IsLoadVideoSilent = false;
		AdSys.ShowRewardBasedVideo ();
	}

	public void LoadVideo(){
		AdSys.RequestRewardBasedVideo ();
	}


    /// <summary>
    /// Sets every CountVideo object active or inactive together.
    /// </summary>
    private void SetWatchVideoCounter(bool toggle)
    {
        foreach (var counter in CountVideo)
        {
            counter.SetActive(toggle);

        }
    }

    /// <summary>
    /// Opens the mode tab at page 0, with Previous off and Next on as on that page.
    /// </summary>
    public void SelectionMode()
    {
        SelectionModePanel.SetActive(true);
        _tabIndex = 2;
        Tabs[_tabIndex].currentPage = 0;
        PreviousBtn.interactable = false;
        NextBtn.interactable = true;
        for (int _iter = 0; _iter < Tabs[_tabIndex].pages.Length; _iter++)
        {
            
                Tabs[_tabIndex].pages[_iter].SetActive(false);
          
        }
        Tabs[_tabIndex].pages[0].SetActive(true);
    }

    /// <summary>
    /// Works on tab 2 directly, without ActivateTab, so nothing wraps: on the last page Next is
    /// disabled instead. With 3 pages, going from 0 to 1 leaves both buttons on, and going from 1
    /// to 2 turns Next off.
    /// </summary>
    public void NextModeAction()
    {
        PreviousBtn.interactable = true;
        if (Tabs[2].currentPage < Tabs[2].pages.Length - 1)
        {
            Tabs[2].currentPage++;


            foreach (var page in Tabs[2].pages)
            {
                page.SetActive(false);
            }
            Tabs[2].pages[Tabs[2].currentPage].SetActive(true);
            PreviousBtn.interactable = true;
            if (Tabs[2].currentPage == Tabs[2].pages.Length - 1)
            {
                PreviousBtn.interactable = true;
                NextBtn.interactable = false;
            }
        }
        else
        {
            PreviousBtn.interactable = true;
            NextBtn.interactable = false;
        }
    }
    
    /// <summary>
    /// Mirror of NextModeAction. Reaching page 0 turns Previous off, and every call turns Next on.
    /// </summary>
    public void PreviousModeAction()
    {
        NextBtn.interactable = true;
        if (Tabs[2].currentPage > 0)
        {
            Tabs[2].currentPage--;


            foreach (var page in Tabs[2].pages)
            {
                page.SetActive(false);
            }

            Tabs[2].pages[Tabs[2].currentPage].SetActive(true);
            
            if (Tabs[2].currentPage == 0)
            {
                
                PreviousBtn.interactable = false;
                NextBtn.interactable = true;
                
            }

        }
        else
        {
            PreviousBtn.interactable = false;
            NextBtn.interactable = true;
        }
    }

    /// <summary>
    /// Each mode button stores the Singleton.Mode text as ChallengeMode. Locking is handled only by
    /// ShowModeLocks disabling the buttons.
    /// </summary>
    public void Arcade()
    {
        GameDataManager.Instance.GameSetting.ChallengeMode = Singleton.Mode.Arcade.ToString();
    }

    public void Time()
    {
        GameDataManager.Instance.GameSetting.ChallengeMode = Singleton.Mode.Time.ToString();
    }

    public void Points()
    {
        GameDataManager.Instance.GameSetting.ChallengeMode = Singleton.Mode.Points.ToString();
    }

    public void Hit()
    {
        GameDataManager.Instance.GameSetting.ChallengeMode = Singleton.Mode.Hit.ToString();
    }

    public void SingleWicket()
    {
        GameDataManager.Instance.GameSetting.ChallengeMode = Singleton.Mode.SingleWicket.ToString();
    }

    /// <summary>
    /// Uses the mode name stored by UnlockModeEvent. Only Point, Target, Time and SingleWicket set
    /// a flag; any other name still costs 500 and raises both events.
    /// </summary>
    public void UnlockMode()
    {
        int price = 0;
        if (Singleton.WantToUnlockMode == "SingleWicket")
        {
            price = 200;
        }
        else
        {
            price = 500;
        }

        if (Singleton.Instance.CheckCoinsStatus(price))
        {
            Singleton.Instance.DeductCoins(price);
            if (Singleton.WantToUnlockMode == "Point")
            {
                GameDataManager.Instance.Gamedata.IsPointUnlocked = true;
            }

            if (Singleton.WantToUnlockMode == "Target")
            {
                GameDataManager.Instance.Gamedata.IsTargetUnlocked = true;
            }

            if (Singleton.WantToUnlockMode == "Time")
            {
                GameDataManager.Instance.Gamedata.IsTimeUnlocked = true;
            }

            if (Singleton.WantToUnlockMode == "SingleWicket")
            {
                GameDataManager.Instance.Gamedata.IsSingleWicketUnlocked = true;
            }

            // Refreshes the coin label. OnModeUnlock then redraws the locks through the listener
            // added in Start.
            EventSys.OnUpdateGoldenGillis.Invoke();

            EventSys.OnModeUnlock.Invoke(Singleton.WantToUnlockMode);
            ConfimationPanel.SetActive(false);
            PlayFabManager.SendGameData();
        }
        else
        {
            ShowAlert("You Do Not Have Enough Coins.");
        }
    }

    /// <summary>
    /// Shows each mode page's lock while its flag is false; the mode button under it can be chosen
    /// once the lock is gone.
    /// </summary>
    void ShowModeLocks()
    {
        // Holds four entries, so ModeLocks must not be longer than four.
        bool[] unlocked = { GameDataManager.Instance.Gamedata.IsTimeUnlocked, GameDataManager.Instance.Gamedata.IsTargetUnlocked, GameDataManager.Instance.Gamedata.IsPointUnlocked, GameDataManager.Instance.Gamedata.IsSingleWicketUnlocked };
        for (int i = 0; i < ModeLocks.Length; i++)
        {
            ModeLocks[i].SetActive(!unlocked[i]);
            LockedModeButtons[i].interactable = unlocked[i];
        }
    }

    public void SetLeaderboardPos()
    {
        Parent.localPosition = new Vector2(0, -981.5001f);
    }
    
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gilli.danda");
    }
}
