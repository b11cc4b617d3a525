/*
 * Checks the menu's rules by playing the game through the host. Each test starts the game with
 * chosen GameData fields, clicks buttons by name, then reads the live GameData, the JSON saved in
 * PlayerPrefs, or the text shown. A second Start with no argument resets the engine and the game's
 * statics but keeps PlayerPrefs, so it shows what the first run saved and how the game loads it
 * back.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The rules the menu's jobs rest on: coins, unlock flags, the cloud merge, the store, the kept managers.</summary>
public class MenuRuleTests : GameTest
{
    /// <summary>
    /// Opens the mode pages and turns four of them. The trailing space lets a button list be
    /// appended directly.
    /// </summary>
    const string ModePages = "Modes NextMode NextMode NextMode NextMode ";

    /// <summary>
    /// Looks the name up among characters, then sticks, then environments. A name found in none of
    /// them throws from the environment dictionary.
    /// </summary>
    static bool Unlocked(string item) =>
        GameDataManager.CharactersData.TryGetValue(item, out var c) ? c.UnlockedStatus
        : GameDataManager.SticksData.TryGetValue(item, out var s) ? s.UnlockedStatus
        : GameDataManager.EnvironmentsData[item].UnlockStatus;

    [Theory]
    [InlineData("Characters Pick_Andy UnlockCharacter BuyButton", "IsAndyUnlocked", "Andy")]
    [InlineData("Characters Pick_Veer UnlockCharacter BuyButton", "IsVeerUnlocked", "Veer")]
    [InlineData("Characters Pick_Dangelo UnlockCharacter BuyButton", "IsDangeloUnlocked", "D`angelo")]
    [InlineData("Characters Pick_Kartik UnlockCharacter BuyButton", "IsKartikUnlocked", "Kartik")]
    [InlineData("Characters Pick_Maria UnlockCharacter BuyButton", "IsMarialoUnlocked", "Maria")]
    [InlineData("Sticks Pick_CoolGlow UnlockStick BuyButton", "IsCoolGlow", "CoolGlow")]
    [InlineData("Sticks Pick_Fire UnlockStick BuyButton", "IsFire", "Fire")]
    [InlineData("Sticks Pick_Flag UnlockStick BuyButton", "IsFlag", "Flag")]
    [InlineData("Sticks Pick_Saber UnlockStick BuyButton", "IsSaber", "Saber")]
    [InlineData("Sticks Pick_Metal UnlockStick BuyButton", "IsMetal", "Metal")]
    [InlineData("Sticks Pick_Modern UnlockStick BuyButton", "IsModern", "Modern")]
    [InlineData("Sticks Pick_Spring UnlockStick BuyButton", "IsSpring", "Spring")]
    [InlineData("Sticks Pick_Blue UnlockStick BuyButton", "SimpleBlue", "Blue")]
    [InlineData("Sticks Pick_Yellow UnlockStick BuyButton", "SimpleYellow", "Yellow")]
    [InlineData("Grounds Stadium BuyGround BuyButton", "IsStadiumUnlocked", "Stadium")]
    [InlineData("Grounds Street BuyGround BuyButton", "IsStreetUnlocked", "Street")]
    [InlineData("Modes NextMode UnlockTime ModeBuyButton", "IsTimeUnlocked", null)]
    [InlineData("Modes NextMode NextMode UnlockHit ModeBuyButton", "IsTargetUnlocked", null)]
    [InlineData("Modes NextMode NextMode NextMode UnlockPoints ModeBuyButton", "IsPointUnlocked", null)]
    [InlineData(ModePages + "UnlockSingleWicket ModeBuyButton", "IsSingleWicketUnlocked", null)]
    public void EachUnlockFlagIsSavedAndRestoredAtTheNextStart(string clicks, string flag, string item)
    {
        // 5000 coins cover the price of every row, so each purchase here succeeds.
        Start(new { GolodenGillis = 5000 });
        Click(clicks.Split(' '));
        Assert.True((bool)Saved[flag]);
        // Besides the bought flag, only IsSimpleCulture and ActivateTutorial may be true in the
        // save, so a purchase sets its own flag and no other.
        var others = Saved.Properties().Where(p => p.Name != flag && p.Name != "IsSimpleCulture" && p.Value.Type == JTokenType.Boolean && (bool)p.Value);
        Assert.Equal(new[] { "ActivateTutorial" }, others.Select(p => p.Name));

        // PlayerPrefs survive this Start, so the flag must come back from the save. It is read by
        // reflection, so flag has to name a public GameData field.
        Start();
        Assert.True((bool)typeof(GameData).GetField(flag).GetValue(Data));
        // Mode rows pass null, because modes are in none of the lookups used by Unlocked.
        if (item != null)
        {
            Assert.True(Unlocked(item));
        }
    }

    [Theory]
    [InlineData("UnlockSingleWicket", 200, true)]
    [InlineData("UnlockSingleWicket", 199, false)]
    [InlineData("UnlockTime", 500, true)]
    [InlineData("UnlockTime", 499, false)]
    public void CoinCheckAllowsExactlyThePriceAndDeductsIt(string unlock, int coins, bool enough)
    {
        Start(new { GolodenGillis = coins });
        Click("Modes");
        // Host.Click returns false while the unlock button is not on the current page, so the test
        // turns pages until it is.
        while (!Host.Click(unlock))
        {
            Click("NextMode");
        }
        Click("ModeBuyButton");
        // An exact price spends everything: 200 coins buy the single-wicket mode and leave 0. With
        // 199, the coins stay 199, and the not-enough message and ConfirmationPanel show instead.
        Assert.Equal(enough ? 0f : coins, Data.GolodenGillis);
        Assert.Equal(enough ? null : "You Do Not Have Enough Coins.", Shown("Message"));
        Assert.Equal(!enough, Active("ConfirmationPanel"));
    }

    [Theory]
    [InlineData("{GolodenGillis:250,HighScores:30,HitChallengeCount:3,PointChallengeCount:0}",
        "{GolodenGillis:50,HighScores:90,HitChallengeCount:1,PointChallengeCount:2}",
        "{GolodenGillis:250.0,HighScores:90,HitChallengeCount:3,PointChallengeCount:2}")]
    [InlineData("{IsAndyUnlocked:true,IsFire:true,IsStreetUnlocked:true,IsTimeUnlocked:true,RemoveAds:true,ISDandaAnimPlayed:true}",
        "{IsVeerUnlocked:true}",
        "{IsAndyUnlocked:true,IsFire:true,IsStreetUnlocked:true,IsTimeUnlocked:true,RemoveAds:true,ISDandaAnimPlayed:true,IsVeerUnlocked:true}")]
    [InlineData("{LastTimeSelectedPlayer:'Andy',LastTimeSelectedStick:'Fire'}", "{IsKartikUnlocked:true,LastTimeSelectedPlayer:'Kartik'}",
        "{LastTimeSelectedPlayer:'Andy',LastTimeSelectedStick:'Fire'}")]
    [InlineData("{ActivateTutorial:false}", "{ActivateTutorial:true}", "{ActivateTutorial:false}")]
    [InlineData("{ActivateTutorial:true}", "{ActivateTutorial:false}", "{ActivateTutorial:false}")]
    public void CloudMergeKeepsTheBestOfBothAndSavesIt(string cloud, string local, string merged)
    {
        // The first run's save serves as the cloud copy and the second overwrites the local save,
        // so the game must merge them. Numbers keep the larger value (coins 250 over 50,
        // HighScores 90 over 30). Unlock flags combine. The cloud's selected player and stick
        // stay, and ActivateTutorial ends false if either side is false.
        Start(JObject.Parse(cloud));
        Start(JObject.Parse(local));
        foreach (var field in JObject.Parse(merged).Properties())
        {
            // Only the listed fields are compared, as strings, so 250.0 checks that coins are
            // saved as a float. A field missing from the save gives null and fails.
            Assert.Equal(field.Value.ToString(), Saved[field.Name]?.ToString());
        }
    }

    [Theory]
    [InlineData("Pack1", "com_gillidanda_pack1", 300f)]
    [InlineData("Pack2", "com_gillidanda_pack2", 600f)]
    [InlineData("Pack3", "com_gillidanda_pack3", 1100f)]
    [InlineData("RemoveAds", "com_removeads", 100f)]
    public void PaidPurchasePaysItsPackAndSaves(string button, string product, float coins)
    {
        Start();
        Click("Store");
        // The product is marked paid before its button is clicked, so the click completes the
        // purchase. The short wait lets the coins arrive.
        inAppStoreController.MarkPaid(product);
        Click(button);
        Host.Wait(0.1f);
        Assert.Equal(coins.ToString(), Shown("GoldenGillis"));
        Assert.Equal(coins, (float)Saved["GolodenGillis"]);
        // RemoveAds also pays 100 coins and is the only row that sets the RemoveAds flag.
        Assert.Equal(button == "RemoveAds", (bool)Saved["RemoveAds"]);
    }

    [Fact]
    public void RemovedAdsTurnInterstitialsOffAtStart()
    {
        Start(new { RemoveAds = true });
        Assert.False(TalvaZaMonetization.Instance.UseInterstitialAds);
    }

    [Fact]
    public void KeptManagersSurviveSceneLoadsAndMenuDuplicatesGo()
    {
        // 400 coins buy Veer and leave 100, which the menu later shows as Coins.
        Start(new { GolodenGillis = 400 });
        var events = EventManager.Instance;
        var data = GameDataManager.Instance;
        var cloud = PlayFabManager.Instance;
        Click("Characters", "Pick_Veer", "UnlockCharacter", "BuyButton", "PlayerSelectionBack", "Play");
        Host.Wait(2.2f);
        Assert.Equal("Village", SceneManager.GetActiveScene().name);
        Assert.Same(events, EventManager.Instance);
        Assert.Same(data, GameDataManager.Instance);
        Assert.Same(cloud, PlayFabManager.Instance);

        // Reloading MainMenu must keep the first managers and leave one object of each manager
        // type.
        Singleton.Instance.LoadLevel("MainMenu");
        Host.Wait(0.2f);
        Assert.Same(events, EventManager.Instance);
        Assert.Same(data, GameDataManager.Instance);
        Assert.Single(Object.FindObjectsOfType<EventManager>());
        Assert.Single(Object.FindObjectsOfType<GameDataManager>());
        Assert.Single(Object.FindObjectsOfType<PlayFabManager>());
        Assert.True(GameDataManager.CharactersData["Veer"].UnlockedStatus);
        Assert.Equal("100", Shown("Coins"));
        // The video adds 10 coins, so 100 becomes 110.
        Click("WatchVideo");
        Host.Wait(0.1f);
        Assert.Equal("110", Shown("GoldenGillis"));
    }
}
