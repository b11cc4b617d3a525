/*
 * Builds the MainMenu scene in code. It first creates the kept managers, and fills GameDataManager
 * with assets loaded from Resources by name. It then creates the preview models and the canvas,
 * and stores every panel, button, slider and text in UIEventManager's fields. Order matters:
 * BuildModels fills ui.Sticks and ui.DandaParent before the stick panel reads them. BuildHome
 * fills ui.PlayerPanel, SettingOptions and SocialOptions, which the mode panel, the sound manager
 * and the About and How-to-play builders use later. Button handlers are composed from small
 * UnityAction builders that run their steps in order.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// Builds the scene MainMenu as its scene file holds it: the kept managers and services, the menu
/// canvas with every panel, button and text that UIEventManager and its helpers use, and the preview
/// models.
/// </summary>
public static class MainMenuScene
{
    /// <summary>
    /// Display names, used for the preview objects, the character pages and the names passed to
    /// StorePlayer.
    /// </summary>
    static readonly string[] CharacterNames = { "Iqbal", "Andy", "Veer", "D`angelo", "Maria", "Kartik" };
    /// <summary>
    /// Resources names at the same indexes as CharacterNames. They differ only where a display name
    /// holds a character that the asset name leaves out, so index i must name the same character in
    /// both arrays.
    /// </summary>
    static readonly string[] CharacterAssets = { "Iqbal", "Andy", "Veer", "Dangelo", "Maria", "Kartik" };
    /// <summary>
    /// The order here must match the choose and lockNames arrays in BuildModePanel, which are read
    /// with the same index.
    /// </summary>
    static readonly string[] ModeNames = { "Arcade", "Time", "Hit", "Points", "SingleWicket" };

    /// <summary>
    /// The managers are created in a fixed order. Models come before the canvas because
    /// BuildStickPanel reads ui.Sticks and ui.DandaParent, which BuildModels sets.
    /// </summary>
    public static void Build()
    {
        Make("EventManager").AddComponent<EventManager>();
        var data = Make("GameDataManager").AddComponent<GameDataManager>();
        // Each Characters entry comes from the matching CharacterAssets name. Resources.Load
        // returns null for a name it cannot find, so the array keeps its length and order either
        // way.
        data.Characters = Load<CharacterData>(CharacterAssets);
        // Enum.GetNames lists the names in order of value, so Sticks[i] and Environments[i] match
        // enum value i.
        data.Sticks = Load<DandaData>(System.Enum.GetNames(typeof(Singleton.Sticks)));
        data.Environments = Load<GameEnvironment>(System.Enum.GetNames(typeof(Singleton.Environment)));
        data.Gamedata = Resources.Load<GameData>("GameData");
        data.GameSetting = Resources.Load<GameSetting>("GameSetting");

        Make("TalvaZaMonetization").AddComponent<TalvaZaMonetization>();
        Make("OnlineServicesManager").AddComponent<OnlineServicesManager>();
        // Before UIEventManager, so the saved selection is restored before the menu shows it.
        Make("PlayFabManager").AddComponent<PlayFabManager>().Editor = true;

        var audioObject = Make("AudioManager");
        // An effects AudioSource goes on the AudioManager object itself. A separate Music object
        // gets a music source.
        AddAudio(audioObject, "effects");
        var audio = audioObject.AddComponent<AudioManager>();
        // Both clips are made in code and carry only their names.
        audio.BtnClickClip = new AudioClip { name = "ButtonClick" };
        audio.CloseClickClip = new AudioClip { name = "CloseClick" };
        AddAudio(Make("Music"), "music");

        var ui = Make("UIEventManager").AddComponent<UIEventManager>();
        // The coin reward that UIEventManager uses.
        ui.RewardCoins = 10;
        BuildModels(ui);
        BuildCanvas(ui);
    }

    /// <summary>
    /// Loads one asset per name, keeping the same index, so the result always has names.Length
    /// entries.
    /// </summary>
    static T[] Load<T>(string[] names) where T : Object
    {
        var assets = new T[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            assets[i] = Resources.Load<T>(names[i]);
        }
        return assets;
    }

    /// <summary>The preview models: a batter named as each character holding the selected stick, and the sticks.</summary>
    static void BuildModels(UIEventManager ui)
    {
        var models = Make("Models");
        // Players[i] is the preview object for CharacterNames[i]. Each one is created inactive.
        ui.Players = new GameObject[CharacterNames.Length];
        for (int i = 0; i < CharacterNames.Length; i++)
        {
            ui.Players[i] = Make(CharacterNames[i], models.transform, active: false);
            // Each preview holds a HandSticks child with GetPreviousDanda and one child per
            // Singleton.Sticks name, for the selected stick to be shown in the hand.
            var hand = Make("HandSticks", ui.Players[i].transform);
            hand.AddComponent<GetPreviousDanda>();
            foreach (var stick in System.Enum.GetNames(typeof(Singleton.Sticks)))
            {
                Make(stick, hand.transform);
            }
        }
        // The stick tab's pages are the stick models themselves.
        ui.DandaParent = Make("DandaParent", models.transform, active: false);
        // Ten stick pages, each named by casting its index to Singleton.Sticks, so page i carries
        // the name of enum value i. These are also the pages of Tabs[1].
        ui.Sticks = new GameObject[10];
        for (int i = 0; i < ui.Sticks.Length; i++)
        {
            ui.Sticks[i] = Make(((Singleton.Sticks)i).ToString(), ui.DandaParent.transform, active: false);
        }
    }

    /// <summary>
    /// Builds the canvas panels and hands their parts to UIEventManager, StoreImageEffects,
    /// EscapeHandler and SoundListnerManager. It depends on BuildHome running first.
    /// </summary>
    static void BuildCanvas(UIEventManager ui)
    {
        var canvas = MakeUI("Canvas").transform;
        ui.GolodenGilliText = MakeText("GoldenGillis", canvas);
        // Slot 0 holds the character pages, slot 1 the stick pages and slot 2 the mode pages. Each
        // panel builder fills its own slot.
        ui.Tabs = new Tab[3];

        // The home transform is returned so the stick, ground, store and leaderboard builders can
        // put their opening buttons on the home panel.
        var home = BuildHome(ui, canvas);
        var characters = BuildCharacterPanel(ui, canvas);
        var sticks = BuildStickPanel(ui, canvas, home);
        var grounds = BuildGroundPanel(ui, canvas, home);
        // Runs after BuildHome because it places its Modes button on ui.PlayerPanel.
        BuildModePanel(ui, canvas);

        // One confirmation panel serves the character, stick and mode purchases. BuyButton gets no
        // listener here.
        ui.ConfimationPanel = MakeUI("ConfirmationPanel", canvas, false);
        ui.Pricetext = MakeText("PriceText", ui.ConfimationPanel.transform);
        ui.BuyButton = MakeButton("BuyButton", ui.ConfimationPanel.transform, "");
        // Calls runs its actions in argument order, so the click sound plays before UnlockMode.
        ui.ModeBuyButton = MakeButton("ModeBuyButton", ui.ConfimationPanel.transform, "UNLOCK", Calls(ui.ClickSound, ui.UnlockMode)).gameObject;
        MakeButton("CloseConfirmation", ui.ConfimationPanel.transform, null, Closes(ui, ui.ConfimationPanel));

        ui.Alert = MakeUI("Alert", canvas, false);
        ui.Message = MakeText("Message", ui.Alert.transform);
        MakeButton("CloseAlert", ui.Alert.transform, null, Closes(ui, ui.Alert));

        // StoreImageEffects sits on the canvas object. It holds the store panel, which starts
        // hidden, and the inner image that the pack buttons sit on.
        var store = canvas.gameObject.AddComponent<StoreImageEffects>();
        store.StorePanel = MakeImage("StorePanel", canvas, false).gameObject;
        store.StoreImage = MakeImage("StoreImage", store.StorePanel.transform).gameObject;
        var storeImage = store.StoreImage.transform;
        MakeText("StoreTitle", storeImage, "STORE");
        MakeButton("Pack1", storeImage, null, Calls(ui.ClickSound, ui.PurchasePack1));
        MakeButton("Pack2", storeImage, null, Calls(ui.ClickSound, ui.PurchasePack2));
        MakeButton("Pack3", storeImage, null, Calls(ui.ClickSound, ui.PurchasePack3));
        MakeButton("RemoveAds", storeImage, null, Calls(ui.ClickSound, ui.RemoveAds));
        ui.RestorePurchaseBtn = MakeButton("RestorePurchase", storeImage, null, Calls(ui.ClickSound, ui.RestorePurchase)).gameObject;
        MakeButton("CloseStore", storeImage, null, Calls(ui.CloseSound, store.HideStorepanel));
        // The button that opens the store sits on the home panel.
        MakeButton("Store", home, null, Calls(ui.ClickSound, store.ShowStorepanel));

        var quit = MakeUI("QuitPanel", canvas, false);
        MakeText("QuitText", quit.transform, "Do you want to quit?");
        MakeButton("QuitYes", quit.transform, null, ui.QuitGame);
        MakeButton("QuitNo", quit.transform, null, Closes(ui, quit));

        ui.Loader = MakeUI("Loader", canvas, false);
        MakeText("LoaderText", ui.Loader.transform, "Loading...");

        // Both builders run after BuildHome: the leaderboard adds its button to home, and
        // BuildAboutAndHowToPlay adds listeners to option buttons that BuildHome made without one.
        BuildLeaderboard(ui, canvas, home);
        BuildAboutAndHowToPlay(ui, canvas);

        // EscapeHandler gets each panel and, for three of them, the back button found by name.
        // Each name here must match the one its builder used, or Find returns null.
        var escape = Make("EscapeHandler").AddComponent<EscapeHandler>();
        escape.Environment = grounds;
        escape.EnvionmentBack = Find<Button>(grounds, "GroundBack");
        escape.DandaSelection = sticks;
        escape.DandaSelectionBack = Find<Button>(sticks, "StickBack");
        escape.PlayerSelection = characters;
        escape.PlayerSelectionBack = Find<Button>(characters, "PlayerSelectionBack");
        escape.confirmation = ui.ConfimationPanel;
        escape.Alert = ui.Alert;
        escape.Store = store.StorePanel;
        escape.QuitPanel = quit;

        var sound = Make("SoundListnerManager").AddComponent<SoundListnerManager>();
        // The four toggle sprites are made in code and carry only their names.
        sound.SoundBtnEnabledImage = new Sprite { name = "SoundOn" };
        sound.SoundBtnDisabledImage = new Sprite { name = "SoundOff" };
        sound.MusicBtnEnabledImage = new Sprite { name = "MusicOn" };
        sound.MusicBtnDisabledImage = new Sprite { name = "MusicOff" };
        // SettingOptions[0] and [1] are the Sound and Music buttons from BuildHome. Both start
        // showing their enabled sprite.
        sound.btnSound = ui.SettingOptions[0];
        sound.btnMusic = ui.SettingOptions[1];
        sound.btnSound.GetComponent<Image>().sprite = sound.SoundBtnEnabledImage;
        sound.btnMusic.GetComponent<Image>().sprite = sound.MusicBtnEnabledImage;
    }

    /// <summary>The home panel: starts hidden; UIEventManager's Start shows it, so UpdateData reads the loaded progress.</summary>
    static Transform BuildHome(UIEventManager ui, Transform canvas)
    {
        // The home panel is created inactive. UpdateData on it holds the coin and best score
        // texts.
        ui.PlayerPanel = MakeUI("PlayerPanel", canvas, false);
        var home = ui.PlayerPanel.transform;
        var update = ui.PlayerPanel.AddComponent<UpdateData>();
        update.Coins = MakeText("Coins", home);
        update.Scores = MakeText("BestScore", home);

        // The Play button also gets a BubbleEffect.
        MakeButton("Play", home, null, Calls(ui.ClickSound, ui.Play)).gameObject.AddComponent<BubbleEffect>();
        MakeButton("Characters", home, null, Calls(ui.ClickSound, ui.SelectSinglePlayer));
        MakeButton("Tutorial", home, null, Calls(ui.ClickSound, ui.Tutorial_Click));
        var watch = MakeButton("WatchVideo", home, null, Calls(ui.ClickSound, ui.WatchVideo));
        // CountVideo holds one image, made as a child of the WatchVideo button.
        ui.CountVideo = new[] { MakeImage("VideoCount", watch.transform).gameObject };
        // LoadVideo is the only home button here with no click sound.
        MakeButton("LoadVideo", home, null, ui.LoadVideo);

        // Each click plays the sound, then runs Option, then SettingBuittonButtonClickListener.
        ui.SettingButton = MakeButton("Settings", home, null, Calls(ui.ClickSound, ui.Option, ui.SettingBuittonButtonClickListener));
        // The index order is relied on later: 0 Sound, 1 Music, 2 HowToPlay, 3 Restore. All four
        // start hidden. Sound runs its toggle before the click sound; the others play the sound
        // first. HowToPlay gets its action later.
        ui.SettingOptions = new[]
        {
            MakeButton("Sound", home, null, Calls(ui.SoundToggle, ui.ClickSound), false).gameObject,
            MakeButton("Music", home, null, Calls(ui.ClickSound, ui.MusicToggle), false).gameObject,
            MakeButton("HowToPlay", home, null, null, false).gameObject,
            MakeButton("Restore", home, null, Calls(ui.ClickSound, ui.RestorePurchase), false).gameObject,
        };
        // The index order is relied on later: 3 is AboutUs, which BuildAboutAndHowToPlay wires.
        // All four start hidden.
        ui.Socialmediabutton = MakeButton("Social", home, null, Calls(ui.ClickSound, ui.SocialMediaButtonClickListener));
        ui.SocialOptions = new[]
        {
            MakeButton("MoreGames", home, null, Calls(ui.ClickSound, ui.MoreGames), false).gameObject,
            MakeButton("RateUs", home, null, Calls(ui.ClickSound, ui.RateUs), false).gameObject,
            MakeButton("Website", home, null, Calls(ui.ClickSound, ui.TalvaZa), false).gameObject,
            MakeButton("AboutUs", home, null, null, false).gameObject,
        };
        return home;
    }

    /// <summary>
    /// Builds the character selection panel and returns it for EscapeHandler.
    /// </summary>
    static GameObject BuildCharacterPanel(UIEventManager ui, Transform canvas)
    {
        ui.PlayerSelectionPanel = MakeUI("PlayerSelectionPanel", canvas, false);
        var panel = ui.PlayerSelectionPanel.transform;
        // Tabs[0] gets one hidden page per CharacterNames entry, in the same order.
        ui.Tabs[0] = Pages("CharacterPages", panel, CharacterNames);
        ui.name = MakeText("CharacterName", panel);
        ui.Power = MakeSlider("Power", panel, 0f, 10f);
        ui.Skills = MakeSlider("Skills", panel, 0f, 10f);
        ui.LockedImage = Lock("CharacterLock", panel);
        ui.UnlockButton = MakeButton("UnlockCharacter", panel, "UNLOCK", Calls(ui.ClickSound, ui.SetCharacterPrice, ui.UnlockCharacterEvent));
        // CoinsRequired is the Text on the UNLOCK button's first child, found by Label.
        ui.CoinsRequired = Label(ui.UnlockButton);
        MakeButton("NextCharacter", panel, null, Calls(ui.ClickSound, ui.NextAction));
        MakeButton("PreviousCharacter", panel, null, Calls(ui.ClickSound, ui.PreviousAction));
        MakeButton("FirstCharacter", panel, null, Calls(ui.ClickSound, ui.Player));
        // FirstCharacter calls Player, and LastCharacter calls ActivateTab(0, true).
        MakeButton("LastCharacter", panel, null, Calls(ui.ClickSound, () => ui.ActivateTab(0, true)));

        ui.ScrollContent = MakeUI("CharacterList", panel);
        // Each pick button is named from the asset name but passes the display name to
        // StorePlayer.
        for (int i = 0; i < CharacterNames.Length; i++)
        {
            // Copied into a loop-local variable so each lambda keeps its own character rather than
            // the last one.
            var character = CharacterNames[i];
            MakeButton("Pick_" + CharacterAssets[i], ui.ScrollContent.transform, null, Calls(ui.ClickSound, () => ui.StorePlayer(character)));
        }
        MakeButton("CharacterListUp", panel, null, Calls(ui.ClickSound, () => ui.UpAndDown("btnUp")));
        MakeButton("CharacterListDown", panel, null, Calls(ui.ClickSound, () => ui.UpAndDown("btnDown")));
        // The back button hides the panel, shows home and then calls ShowSelectedPlayer, in that
        // order.
        MakeButton("PlayerSelectionBack", panel, null, Calls(ui.CloseSound, Hides(ui.PlayerSelectionPanel), Shows(ui.PlayerPanel), ui.ShowSelectedPlayer));
        return ui.PlayerSelectionPanel;
    }

    /// <summary>
    /// Builds the stick selection panel and returns it for EscapeHandler.
    /// </summary>
    static GameObject BuildStickPanel(UIEventManager ui, Transform canvas, Transform home)
    {
        var stickPanel = MakeUI("StickPanel", canvas, false);
        var panel = stickPanel.transform;
        // Unlike the other tabs, the stick tab's pages are not new children; they are ui.Sticks
        // from BuildModels.
        ui.Tabs[1] = MakeUI("StickPages", panel).AddComponent<Tab>();
        ui.Tabs[1].pages = ui.Sticks;
        ui.Stickname = MakeText("StickName", panel);
        ui.StickCoins = MakeText("StickCoins", panel);
        ui.StickPower = MakeSlider("StickPower", panel, 0f, 10f);
        ui.Accuracy = MakeSlider("Accuracy", panel, 0f, 10f);
        ui.StickLockedImg = Lock("StickLock", panel);
        ui.StickUnlockButton = MakeButton("UnlockStick", panel, "UNLOCK", Calls(ui.ClickSound, ui.UnlockStickEvent));
        ui.StickBuy = Label(ui.StickUnlockButton);

        ui.StickscrollContent = MakeUI("StickList", panel);
        foreach (var stick in System.Enum.GetNames(typeof(Singleton.Sticks)))
        {
            // The foreach variable is fresh on each pass, so each button stores its own stick
            // name.
            MakeButton("Pick_" + stick, ui.StickscrollContent.transform, null, Calls(ui.ClickSound, () => ui.StoreSticks(stick)));
        }
        MakeButton("StickListUp", panel, null, Calls(ui.ClickSound, () => ui.StickUpAndDown("btnUp")));
        MakeButton("StickListDown", panel, null, Calls(ui.ClickSound, () => ui.StickUpAndDown("btnDown")));
        // StickBack also hides DandaParent, the stick preview models shown with this panel.
        MakeButton("StickBack", panel, null, Calls(ui.CloseSound, Hides(stickPanel), Hides(ui.DandaParent), Shows(ui.PlayerPanel)));
        // Opening the panel shows it, then calls Environment and ShowSelectedStick.
        MakeButton("Sticks", home, null, Calls(ui.ClickSound, Shows(stickPanel), ui.Environment, ui.ShowSelectedStick));
        return stickPanel;
    }

    /// <summary>
    /// Builds the ground selection panel and returns it for EscapeHandler.
    /// </summary>
    static GameObject BuildGroundPanel(UIEventManager ui, Transform canvas, Transform home)
    {
        var groundPanel = MakeUI("GroundPanel", canvas, false);
        var panel = groundPanel.transform;
        ui.ShowEnvironment = MakeImage("GroundImage", panel);
        // The sprites are named Village, Stadium and Street, in the same order as the three ground
        // buttons below.
        ui.EnvironmentsSprite = new[] { new Sprite { name = "Village" }, new Sprite { name = "Stadium" }, new Sprite { name = "Street" } };
        ui.EnvironmentName = MakeText("GroundName", panel);
        ui.LockImageStadium = Lock("GroundLock", panel);
        // The lock image is created visible and then hidden straight away.
        ui.LockImageStadium.SetActive(false);
        ui.purchaseButton = MakeButton("BuyGround", panel, null, Calls(ui.ClickSound, ui.SetEnvironmentPrice, ui.UnlockEnviornmentEvent)).gameObject;
        // This button starts hidden. Its click runs PurchaseStadium, then the same price and
        // unlock steps as BuyGround. Its label text becomes ui.Price.
        var unlock = MakeButton("UnlockGround", panel, "UNLOCK", Calls(ui.ClickSound, ui.PurchaseStadium, ui.SetEnvironmentPrice, ui.UnlockEnviornmentEvent), false);
        ui.EnvUnlockButton = unlock.gameObject;
        ui.Price = Label(unlock);
        // Each ground button runs its Select method before storing the ground's name.
        MakeButton("Village", panel, null, Calls(ui.ClickSound, ui.SelectVillage, () => ui.StoreEnvironment("Village")));
        MakeButton("Stadium", panel, null, Calls(ui.ClickSound, ui.SelectStadium, () => ui.StoreEnvironment("Stadium")));
        MakeButton("Street", panel, null, Calls(ui.ClickSound, ui.SelectStreet, () => ui.StoreEnvironment("Street")));
        MakeButton("GroundBack", panel, null, Calls(ui.CloseSound, Hides(groundPanel), Shows(ui.PlayerPanel)));
        MakeButton("Grounds", home, null, Calls(ui.ClickSound, Hides(ui.PlayerPanel), Shows(groundPanel)));
        return groundPanel;
    }

    /// <summary>
    /// Builds the mode pages, the lock on each lockable mode and the paging buttons.
    /// </summary>
    static void BuildModePanel(UIEventManager ui, Transform canvas)
    {
        ui.SelectionModePanel = MakeUI("ModePanel", canvas, false);
        var panel = ui.SelectionModePanel.transform;
        // Page names add "Page" to each mode, for example ArcadePage.
        var pages = new string[ModeNames.Length];
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i] = ModeNames[i] + "Page";
        }
        ui.Tabs[2] = Pages("ModePages", panel, pages);
        // Indexed like ModeNames, so choose[i] is the action for page i.
        UnityAction[] choose = { ui.Arcade, ui.Time, ui.Hit, ui.Points, ui.SingleWicket };
        // The lock names UnlockMode compares; Arcade is never locked.
        string[] lockNames = { null, "Time", "Target", "Point", "SingleWicket" };
        // There is one slot fewer than there are modes because Arcade (index 0) has none. Mode i
        // goes to slot i - 1: Time at i = 1 fills slot 0 with lock name "Time", and Hit at i = 2
        // fills slot 1 with "Target".
        ui.ModeLocks = new GameObject[lockNames.Length - 1];
        ui.LockedModeButtons = new Button[lockNames.Length - 1];
        for (int i = 0; i < ModeNames.Length; i++)
        {
            // Page i comes from Pages in ModeNames order.
            var page = ui.Tabs[2].pages[i].transform;
            MakeText(ModeNames[i] + "Title", page, ModeNames[i]);
            var choice = MakeButton(ModeNames[i], page, null, Calls(ui.ClickSound, choose[i]));
            if (lockNames[i] != null)
            {
                // Copied into a loop-local variable so each unlock button passes its own lock name
                // to UnlockModeEvent.
                var mode = lockNames[i];
                // The lock covers the mode's button.
                ui.LockedModeButtons[i - 1] = choice;
                // The unlock button sits on the same page and is named after the mode, for example
                // UnlockTime.
                ui.ModeLocks[i - 1] = MakeButton("Unlock" + ModeNames[i], page, null, Calls(ui.ClickSound, () => ui.UnlockModeEvent(mode))).gameObject;
            }
        }
        ui.NextBtn = MakeButton("NextMode", panel, null, Calls(ui.ClickSound, ui.NextModeAction));
        ui.PreviousBtn = MakeButton("PreviousMode", panel, null, Calls(ui.ClickSound, ui.PreviousModeAction));
        // Starts disabled because paging begins on the first mode.
        ui.PreviousBtn.interactable = false;
        MakeButton("CloseModes", panel, null, Closes(ui, ui.SelectionModePanel));
        // Placed on the home panel, so ui.PlayerPanel must already exist.
        MakeButton("Modes", ui.PlayerPanel.transform, null, Calls(ui.ClickSound, ui.SelectionMode));
    }

    /// <summary>The leaderboard: rows of rank, name, score and cup under the content that SetLeaderboardPos moves.</summary>
    static void BuildLeaderboard(UIEventManager ui, Transform canvas, Transform home)
    {
        // Builds five rows with placeholder "-" texts and hidden cups, five cup sprites named Cup1
        // to Cup5, and a hidden MyPosition tab.
        var board = MakeUI("LeaderboardPanel", canvas, false);
        var scorer = board.AddComponent<TopScorer>();
        // ui.Parent, TopScorer.Parent and LeaderboardView.Rows all refer to this one content
        // transform.
        ui.Parent = MakeUI("LeaderboardContent", board.transform).transform;
        scorer.Parent = ui.Parent;
        board.AddComponent<LeaderboardView>().Rows = ui.Parent;
        scorer.Cups = new Sprite[5];
        for (int i = 0; i < 5; i++)
        {
            scorer.Cups[i] = new Sprite { name = "Cup" + (i + 1) };
            var row = MakeUI("Row" + (i + 1), ui.Parent).transform;
            MakeText("Rank" + (i + 1), row, (i + 1).ToString());
            MakeText("Name" + (i + 1), row, "-");
            MakeText("Score" + (i + 1), row, "-");
            MakeImage("Cup" + (i + 1), row, false);
        }
        scorer.PositionTab = MakeUI("MyPosition", board.transform, false);
        scorer.Position = MakeText("MyRank", scorer.PositionTab.transform);
        scorer.name = MakeText("MyName", scorer.PositionTab.transform);
        scorer.Score = MakeText("MyScore", scorer.PositionTab.transform);
        MakeButton("CloseLeaderboard", board.transform, null, Closes(ui, board));
        // The Leaderboard button on home plays the click sound, shows the board, then calls
        // SetLeaderboardPos.
        ui.LeaderboardButton = MakeButton("Leaderboard", home, null, Calls(ui.ClickSound, Shows(board), ui.SetLeaderboardPos));
    }

    static void BuildAboutAndHowToPlay(UIEventManager ui, Transform canvas)
    {
        // Both effect scripts go on the canvas object, and each has its own panel, which starts
        // hidden.
        var about = canvas.gameObject.AddComponent<AboutUsEffect>();
        var aboutPanel = MakeUI("AboutUsPanel", canvas, false);
        MakeText("AboutUsText", aboutPanel.transform, "About us");
        about.ImgTalvazaLogo = MakeImage("Logo", aboutPanel.transform).gameObject;
        about.Btnfb = MakeImage("Facebook", aboutPanel.transform).gameObject;
        about.BtnYoutube = MakeImage("Youtube", aboutPanel.transform).gameObject;
        about.BtnTwitter = MakeImage("Twitter", aboutPanel.transform).gameObject;
        MakeButton("CloseAboutUs", aboutPanel.transform, null, Closes(ui, aboutPanel));
        // AboutUs (SocialOptions[3]) was made with no action. Here it gains one that shows the
        // panel and then calls ShowAboutusWindow.
        ui.SocialOptions[3].GetComponent<Button>().onClick.AddListener(Calls(ui.ClickSound, Shows(aboutPanel), about.ShowAboutusWindow));

        var tutorial = canvas.gameObject.AddComponent<DoTweeenTurotialEffect>();
        var howPanel = MakeUI("HowToPlayPanel", canvas, false);
        MakeText("HowToPlayText", howPanel.transform, "How to play: swipe down to flip the gilli, swipe up to strike it");
        tutorial.P1 = MakeImage("Step1", howPanel.transform).gameObject;
        tutorial.P2 = MakeImage("Step2", howPanel.transform).gameObject;
        tutorial.P3 = MakeImage("Step3", howPanel.transform).gameObject;
        tutorial.P4 = MakeImage("Step4", howPanel.transform).gameObject;
        MakeButton("CloseHowToPlay", howPanel.transform, null, Closes(ui, howPanel));
        // HowToPlay (SettingOptions[2]) gains a listener that shows the panel and then calls
        // ShowTurorial.
        ui.SettingOptions[2].GetComponent<Button>().onClick.AddListener(Calls(ui.ClickSound, Shows(howPanel), tutorial.ShowTurorial));
    }

    /// <summary>A Tab whose pages are hidden children with the given names.</summary>
    static Tab Pages(string name, Transform parent, string[] pageNames)
    {
        // pages[i] is a hidden child named pageNames[i], so the page count and order follow the
        // array.
        var tab = MakeUI(name, parent).AddComponent<Tab>();
        tab.pages = new GameObject[pageNames.Length];
        for (int i = 0; i < pageNames.Length; i++)
        {
            tab.pages[i] = MakeUI(pageNames[i], tab.transform, false);
        }
        return tab;
    }

    /// <summary>A lock icon; its placeholder art is the word LOCKED.</summary>
    static GameObject Lock(string name, Transform parent)
    {
        var icon = MakeImage(name, parent).gameObject;
        MakeText("Text", icon.transform, "LOCKED");
        return icon;
    }

    static Text Label(Button button)
    {
        // Reads the Text on the button's first child, so it expects the label to be child 0.
        return button.transform.GetChild(0).GetComponent<Text>();
    }

    /// <summary>
    /// Searches root and all its descendants, inactive ones included, and returns the first match
    /// by name, or null when there is none.
    /// </summary>
    static T Find<T>(GameObject root, string name) where T : Component
    {
        foreach (var component in root.GetComponentsInChildren<T>(true))
        {
            if (component.gameObject.name == name)
            {
                return component;
            }
        }
        return null;
    }

    /// <summary>
    /// The returned action runs every action in the given order on each call.
    /// </summary>
    static UnityAction Calls(params UnityAction[] actions)
    {
        return () =>
        {
            foreach (var action in actions)
            {
                action();
            }
        };
    }

    static UnityAction Shows(GameObject target)
    {
        return () => target.SetActive(true);
    }

    static UnityAction Hides(GameObject target)
    {
        return () => target.SetActive(false);
    }

    /// <summary>
    /// The close sound plays before the panel is hidden.
    /// </summary>
    static UnityAction Closes(UIEventManager ui, GameObject panel)
    {
        return Calls(ui.CloseSound, Hides(panel));
    }
}
