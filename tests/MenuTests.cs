/*
 * Plays the main menu end to end through the host. Each test seeds saved values through Start,
 * drives the UI with Click, Host.Key and Host.Wait, then checks shown text, active objects, the
 * Saved store, Data and the singletons. Start can be called more than once in a test, so a later
 * start sees what earlier steps wrote, both locally and in the cloud file kept under Folder. Waits
 * cover timed effects such as panel slides, video callbacks and scene loads.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu's jobs (1-12, 25), each played through the host.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void Job01_StartUpWritesDefaultsThenShowsSavedProgress()
    {
        // With nothing seeded, the defaults are 100 coins, a best score of 0 and the tutorial
        // switched on.
        Start();
        Assert.Equal("100", Shown("Coins"));
        Assert.Equal("0", Shown("BestScore"));
        Assert.True((bool)Saved["ActivateTutorial"]);

        // GolodenGillis is the saved key, while Coins and GoldenGillis are two shown labels, and
        // both show the same 700.
        Start(new { GolodenGillis = 700, HighScores = 42, IsVeerUnlocked = true, LastTimeSelectedPlayer = "Veer" });
        Assert.Equal("700", Shown("Coins"));
        Assert.Equal("700", Shown("GoldenGillis"));
        Assert.Equal("42", Shown("BestScore"));
        // The saved values both unlock and select Veer, and only the selected character's model is
        // active on the menu.
        Assert.True(GameDataManager.CharactersData["Veer"].UnlockedStatus);
        Assert.Equal("Veer", Singleton.Instance.SelectedCharacter);
        Assert.True(Active("Veer"));
        Assert.False(Active("Iqbal"));
    }

    [Fact]
    public void Job02_EveryChangeIsSavedLocallyAndToTheCloud()
    {
        // 300 coins is exactly Veer's price in the Job07 rows, so the purchase leaves 0 and also
        // makes Veer the last selected player.
        Start(new { GolodenGillis = 300 });
        Click("Characters", "Pick_Veer", "UnlockCharacter", "BuyButton");
        // The short wait gives the save time to land before the store is read.
        Host.Wait(0.2f);
        Assert.Equal(0f, (float)Saved["GolodenGillis"]);
        Assert.True((bool)Saved["IsVeerUnlocked"]);
        Assert.Equal("Veer", (string)Saved["LastTimeSelectedPlayer"]);

        // With the local prefs file deleted, the next start can only get the Veer unlock and pick
        // back from the cloud copy.
        File.Delete(Path.Combine(Folder, "PlayerPrefs.json"));
        Start();
        Assert.True(GameDataManager.CharactersData["Veer"].UnlockedStatus);
        Assert.Equal("Veer", Data.LastTimeSelectedPlayer);
    }

    [Fact]
    public void Job03_NewAccountGetsLocalProgressThenExistingAccountIsMergedAndLeaderboardAsked()
    {
        Start(new { GolodenGillis = 250, HighScores = 30 });
        // Right after this first start, the leaderboard button is not yet interactable.
        Assert.False(Find("Leaderboard").GetComponent<Button>().interactable);
        // Two other accounts on the cloud's leaderboard.
        var cloudFile = Path.Combine(Folder, "OnlineServices.json");
        var cloud = JObject.Parse(File.ReadAllText(cloudFile));
        ((JArray)cloud["Accounts"]).Add(JObject.FromObject(new { Id = "a", DisplayName = "Best", Stats = new { HighScore = 50 } }));
        ((JArray)cloud["Accounts"]).Add(JObject.FromObject(new { Id = "b", DisplayName = "Last", Stats = new { HighScore = 5 } }));
        // The file is written between the two starts, so the second start's leaderboard request
        // sees both accounts.
        File.WriteAllText(cloudFile, cloud.ToString());

        // This start seeds lower values than the first, and the merge keeps the higher ones: 250
        // over 50 coins and 30 over 10 for the best score. The new Andy unlock is still saved.
        Start(new { GolodenGillis = 50, HighScores = 10, IsAndyUnlocked = true });
        Assert.Equal(250f, Data.GolodenGillis);
        Assert.Equal(30, Data.HighScores);
        Assert.Equal(250f, (float)Saved["GolodenGillis"]);
        Assert.True((bool)Saved["IsAndyUnlocked"]);
        Click("Leaderboard");
        Assert.True(Active("LeaderboardPanel"));
        // Rows are ordered by score, with 50, then the player, then 5, and the empty fourth slot
        // shows a dash.
        Assert.Equal(new[] { "Best", "Player1", "Last", "-" }, new[] { Shown("Name1"), Shown("Name2"), Shown("Name3"), Shown("Name4") });
        Assert.Equal(new[] { "50", "5", "-" }, new[] { Shown("Score1"), Shown("Score3"), Shown("Score4") });
        // The player's own row repeats rank 2 and the score shown in the second slot.
        Assert.Equal(new[] { "2", "Player1", Shown("Score2") }, new[] { Shown("MyRank"), Shown("MyName"), Shown("MyScore") });
    }

    [Fact]
    public void Job04_CharactersBrowseAndPickWithPreview()
    {
        Start(new { IsAndyUnlocked = true, GolodenGillis = 0 });
        // From Iqbal, one NextCharacter lands on Andy. Andy is owned, so it is selected and saved
        // at once and shows no lock text.
        Click("Characters", "NextCharacter");
        Assert.Equal("Andy", Shown("CharacterName"));
        Assert.Null(Shown("CharacterLock/Text"));
        Assert.Equal("Andy", Singleton.Instance.SelectedCharacter);
        Assert.Equal("Andy", (string)Saved["LastTimeSelectedPlayer"]);

        // Browsing on to the locked Veer only previews it, so the selection stays Andy.
        Click("NextCharacter");
        Assert.Equal("Veer", Shown("CharacterName"));
        Assert.Equal("LOCKED", Shown("CharacterLock/Text"));
        Assert.Equal("Andy", Singleton.Instance.SelectedCharacter);

        // Going back shows the selected character's model on the menu in place of Iqbal.
        Click("PlayerSelectionBack");
        Assert.True(Active("Andy"));
        Assert.False(Active("Iqbal"));
        Assert.True(Active("Coins"));
    }

    [Fact]
    public void Job05_SticksShowSavedPickAndScroll()
    {
        // Seeding SimpleBlue together with LastTimeSelectedStick makes only the Blue stick visible
        // in Iqbal's hand at start.
        Start(new { SimpleBlue = true, LastTimeSelectedStick = "Blue" });
        var hand = Find("Iqbal").transform.Find("HandSticks");
        Assert.True(hand.Find("Blue").gameObject.activeSelf);
        Assert.False(hand.Find("Culture").gameObject.activeSelf);
        Click("Sticks");
        Assert.Equal("Blue", Shown("StickName"));
        // An owned stick shows Unlocked where a price would be.
        Assert.Equal("Unlocked", Shown("StickCoins"));

        Click("Pick_Culture");
        Assert.Equal("Culture", Singleton.Instance.SelectedStick);
        Assert.Equal("Culture", Data.LastTimeSelectedStick);
        // Fire is locked, so picking it shows its 900 price and the lock but keeps Culture
        // selected.
        Click("Pick_Fire");
        Assert.Equal("Coins: 900", Shown("StickCoins"));
        Assert.Equal("LOCKED", Shown("StickLock/Text"));
        Assert.Equal("Culture", Singleton.Instance.SelectedStick);

        var list = Find("StickList").transform;
        // Each scroll button moves the list over about half a second, and the two resting
        // positions differ by 92 units (-216 and -308).
        Click("StickListDown");
        Host.Wait(0.5f);
        Assert.Equal(-216f, list.localPosition.y, 2);
        Click("StickListUp");
        Host.Wait(0.5f);
        Assert.Equal(-308f, list.localPosition.y, 2);
    }

    [Fact]
    public void Job06_GroundsVillageStadiumStreet()
    {
        // Village stays the selected ground even when Stadium is owned.
        Start(new { IsStadiumUnlocked = true });
        Assert.Equal("Village", Singleton.Instance.SelectedEnvironment);
        // Street is locked, so it is previewed with its buy button but not selected.
        Click("Grounds", "Street");
        Assert.Equal("Street", Shown("GroundName"));
        Assert.Equal("LOCKED", Shown("GroundLock/Text"));
        Assert.True(Active("BuyGround"));
        Assert.Equal("Village", Singleton.Instance.SelectedEnvironment);

        // Clicking an owned ground selects it, saves it as the last ground and hides the buy
        // button.
        Click("Stadium");
        Assert.Null(Shown("GroundLock/Text"));
        Assert.False(Active("BuyGround"));
        Assert.Equal("Stadium", Singleton.Instance.SelectedEnvironment);
        Assert.Equal("Stadium", Data.LastTimeSelectedEnvironment);

        Click("Village");
        Assert.Equal("Village", Singleton.Instance.SelectedEnvironment);
        Assert.Equal("Village", Sprite("GroundImage"));
        // Previewing Street earlier never unlocked it.
        Assert.False(Data.IsStreetUnlocked);
    }

    /// <summary>
    /// Each row covers one shop: the panel to open, a locked item, its unlock button, its lock icon
    /// and its price. Seeding price + 5 coins means a good purchase leaves exactly 5, for example
    /// 305 - 300 for Veer.
    /// </summary>
    [Theory]
    [InlineData("Characters", "Pick_Veer", "UnlockCharacter", "CharacterLock", 300)]
    [InlineData("Sticks", "Pick_Flag", "UnlockStick", "StickLock", 400)]
    [InlineData("Grounds", "Stadium", "BuyGround", "GroundLock", 500)]
    public void Job07_UnlockWithCoinsDeductsAndUnlocks(string panel, string item, string unlock, string lockIcon, int price)
    {
        Start(new { GolodenGillis = price + 5 });
        Click(panel, item, unlock);
        Assert.Equal("LOCKED", Shown(lockIcon + "/Text"));
        // The confirmation text is built from the price, for example Use 300 Coins.
        Assert.Equal("Use " + price + " Coins", Shown("BuyButton/Text"));
        Click("BuyButton");
        Assert.Equal(5f, Data.GolodenGillis);
        Assert.False(Active("ConfirmationPanel"));
        Assert.Null(Shown(lockIcon + "/Text"));
        Assert.Equal(5f, (float)Saved["GolodenGillis"]);
    }

    [Fact]
    public void Job07_TooFewCoinsGivesTheAlertAndChangesNothing()
    {
        // 299 is one coin short of Veer's 300, so the purchase shows the alert, and coins, the
        // unlock and the selection all stay as they were.
        Start(new { GolodenGillis = 299 });
        Click("Characters", "Pick_Veer", "UnlockCharacter", "BuyButton");
        Assert.Equal("You Do Not Have Enough Coins", Shown("Message"));
        Assert.Equal(299f, Data.GolodenGillis);
        Assert.False(GameDataManager.CharactersData["Veer"].UnlockedStatus);
        Assert.Equal("Iqbal", Singleton.Instance.SelectedCharacter);
        Click("CloseAlert");
        Assert.False(Active("Alert"));
    }

    [Fact]
    public void Job08_ModesPageChooseAndUnlock()
    {
        // 600 coins covers the 500 Time unlock and leaves the 100 checked after buying.
        Start(new { GolodenGillis = 600 });
        Click("Modes");
        Assert.True(Active("ArcadePage"));
        // On the first page, PreviousMode is disabled.
        Assert.False(Find("PreviousMode").GetComponent<Button>().interactable);
        Click("NextMode");
        Assert.True(Active("TimePage"));
        Assert.False(Active("ArcadePage"));
        // Clicking the locked Time mode returns false, and the challenge mode stays Arcade.
        Assert.False(Host.Click("Time"));
        Assert.Equal("Arcade", GameDataManager.Instance.GameSetting.ChallengeMode);

        Click("UnlockTime");
        // Modes use their own buy button in the shared confirmation panel, and the price text
        // names Golden Gillis rather than coins.
        Assert.True(Active("ModeBuyButton"));
        Assert.False(Active("BuyButton"));
        Assert.Equal("Use 500 Golden Gillis To Unlock", Shown("PriceText"));
        Click("ModeBuyButton");
        Assert.True(Data.IsTimeUnlocked);
        Assert.True((bool)Saved["IsTimeUnlocked"]);
        Assert.Equal("100", Shown("GoldenGillis"));
        Assert.False(Active("UnlockTime"));
        Click("Time");
        Assert.Equal("Time", GameDataManager.Instance.GameSetting.ChallengeMode);

        // Three more pages reach SingleWicket, which is the last page, so NextMode can no longer
        // be clicked there.
        Click("NextMode", "NextMode", "NextMode");
        Assert.True(Active("SingleWicketPage"));
        Assert.False(Host.Click("NextMode"));
        Click("UnlockSingleWicket");
        Assert.Equal("Use 200 Golden Gillis To Unlock", Shown("PriceText"));
        // Closing the confirmation without buying leaves SingleWicket locked, and Points, the page
        // before it, is locked too.
        Click("CloseConfirmation", "PreviousMode");
        Assert.True(Active("PointsPage"));
        Assert.False(Host.Click("Points"));

        // The next start shows the saved unlock.
        Start();
        Click("Modes", "NextMode");
        Assert.False(Active("UnlockTime"));
        // After the restart, Time is clicked without buying it again.
        Click("Time");
    }

    [Fact]
    public void Job09_StoreUnpaidGivesNothingAndRestoreRestoresNothing()
    {
        Start();
        Click("Store");
        // The store panel takes about a second to open and close, hence the 1.2 s waits.
        Host.Wait(1.2f);
        Assert.True(Active("StorePanel"));
        // Unpaid purchases grant nothing. Coins stay at the default 100, ads are not removed,
        // Restore brings nothing back, and the unpaid pack is written to the log.
        Click("Pack1", "Pack3", "RemoveAds", "Settings");
        Host.Wait(0.3f);
        Click("Restore");
        Host.Wait(0.2f);
        Assert.Equal(100f, Data.GolodenGillis);
        Assert.False(Data.RemoveAds);
        Assert.Contains("com_gillidanda_pack1 was not paid", Log.ToString());
        Click("CloseStore");
        Host.Wait(1.2f);
        Assert.False(Active("StorePanel"));
    }

    [Fact]
    public void Job10_RewardedVideoPaysThenNotLoadedAlertsThenReloads()
    {
        Start();
        Assert.True(Active("VideoCount"));
        // A watched video adds 10 to the default 100, saves 110, shows the reward alert and hides
        // the video counter.
        Click("WatchVideo");
        Host.Wait(0.1f);
        Assert.Equal("110", Shown("GoldenGillis"));
        Assert.Equal(110f, (float)Saved["GolodenGillis"]);
        Assert.Equal("Congratulations! You Have Earned 10 Free Coins.", Shown("Message"));
        Assert.False(Active("VideoCount"));
        // After the video, the audio volume is back at 1.
        Assert.Equal(1f, AudioListener.volume);

        // A second watch with no video loaded shows the unavailable alert and pays nothing, so
        // coins stay at 110.
        Click("CloseAlert", "WatchVideo");
        Host.Wait(0.1f);
        Assert.Equal("Rewarded Video Unavailable. Please Try Later.", Shown("Message"));
        Assert.Equal(110f, Data.GolodenGillis);

        // Firing the reload event by hand brings the video counter back.
        EventManager.Instance.OnReloadRewardedVideo.Invoke();
        Host.Wait(0.1f);
        Assert.True(Active("VideoCount"));
    }

    [Fact]
    public void Job11_SoundMusicSocialSettingsLinksAndQuit()
    {
        Start();
        // The click sound's AudioSource starts disabled, matching the SoundOff sprite shown once
        // settings open.
        var click = Find("AudioManager").GetComponent<AudioSource>();
        Assert.False(click.enabled);
        Click("Settings");
        Host.Wait(0.3f);
        Assert.Equal("SoundOff", Sprite("Sound"));
        Assert.True(Active("Sound") && Active("Music") && Active("HowToPlay") && Active("Restore"));
        // One click each on Sound and Music switches both on and enables their sources, and a
        // further Music click turns music off again.
        Click("Sound", "Music");
        Assert.True(SoundListnerManager.isEffectOn && SoundListnerManager.isMusicOn);
        Assert.True(click.enabled);
        Assert.True(Find("Music").GetComponent<AudioSource>().enabled);
        Assert.Equal("SoundOn", Sprite("Sound"));
        Click("Music");
        Assert.Equal("MusicOff", Sprite("Music"));
        Assert.False(Find("Music").GetComponent<AudioSource>().enabled);
        // A second Settings click closes the settings group.
        Click("Settings");
        Host.Wait(0.3f);
        Assert.False(Active("Sound"));

        Click("Social");
        Host.Wait(0.3f);
        // Each link button's OpenURL call is checked in the log.
        Click("MoreGames", "RateUs", "Website");
        Assert.Contains("OpenURL: https://itunes.apple.com/", Log.ToString());
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.gilli.danda", Log.ToString());
        Assert.Contains("OpenURL: http://www.example-studio.example", Log.ToString());
        Click("AboutUs");
        Assert.True(Active("AboutUsPanel"));

        // Escape followed by QuitYes ends in the host's quit request.
        Host.Key("Escape");
        Click("QuitYes");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void Job12_PlayShowsLoaderThenLoadsTheSelectedGround()
    {
        // Owned Stadium, Veer and Blue stick are seeded so the loaded ground can be checked for
        // all three picks.
        Start(new { IsStadiumUnlocked = true, IsVeerUnlocked = true, LastTimeSelectedPlayer = "Veer", SimpleBlue = true, LastTimeSelectedStick = "Blue" });
        Click("Grounds", "Stadium", "GroundBack", "Play");
        Assert.True(Active("Loader"));
        // The loader keeps the menu scene for at least 1.5 s before the chosen ground replaces it.
        Host.Wait(1.5f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Host.Wait(1f);
        Assert.Equal("Stadium", SceneManager.GetActiveScene().name);
        Assert.True(Active("Veer"));
        Assert.False(Active("Iqbal"));
        var gilli = Find("gilli").transform;
        // The gilli in the play scene uses the selected stick's look.
        Assert.True(gilli.Find("Blue").gameObject.activeSelf);
        Assert.False(gilli.Find("Culture").gameObject.activeSelf);
    }

    [Fact]
    public void Job12_TutorialButtonLoadsTheTutorial()
    {
        Start();
        Click("Tutorial");
        Host.Wait(0.1f);
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
        // Loading the tutorial leaves LevelLoaded at 0.
        Assert.Equal(0, Singleton.Instance.LevelLoaded);
    }

    [Fact]
    public void Job25_BackKeyClosesTopmostThenOpensQuit()
    {
        Start();
        // This ends with the alert open over the confirmation panel inside the character panel.
        // Each Escape then closes only the topmost layer.
        Click("Characters", "NextCharacter", "UnlockCharacter", "BuyButton");
        Host.Key("Escape");
        Assert.False(Active("Alert"));
        Assert.True(Active("ConfirmationPanel"));
        Host.Key("Escape");
        Assert.False(Active("ConfirmationPanel"));
        Assert.True(Active("PlayerSelectionPanel"));
        Host.Key("Escape");
        Assert.False(Active("PlayerSelectionPanel"));
        Assert.True(Active("PlayerPanel"));
        Click("Grounds");
        Host.Key("Escape");
        Assert.False(Active("GroundPanel"));
        Click("Sticks");
        Host.Key("Escape");
        Assert.False(Active("StickPanel"));
        Click("Store");
        Host.Key("Escape");
        Assert.False(Active("StorePanel"));
        Assert.False(Active("QuitPanel"));
        // Only when nothing is open does Escape show the quit panel, and QuitNo hides it again.
        Host.Key("Escape");
        Assert.True(Active("QuitPanel"));
        Click("QuitNo");
        Assert.False(Active("QuitPanel"));
    }
}
