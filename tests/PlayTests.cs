/*
 * Plays the game's play scenes and its game-over scene through the host. Play sets up a scene and
 * mode with optional seeded saves, then Tap, Strike and Turn drive each attempt. Results are read
 * from the gilli's position (GilliAt), the try count, shown text and the Saved store. Waits are
 * long enough for a hit, fielding and return to finish before the next turn starts.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The play scenes' and the game-over scene's jobs (13-24, 26), each played through the host.</summary>
public class PlayTests : GameTest
{
    /// <summary>
    /// Swipe lengths for the 25%, 50% and 75% power bands.
    /// </summary>
    const float Weak = 300, Mid = 550, Strong = 750;

    /// <summary>
    /// Banners such as Out and BonusRound are at x scale 1 when shown.
    /// </summary>
    static float Scale(string name) => Find(name).transform.localScale.x;

    [Fact]
    public void Job13_ArcadeTurnStrikesAndScoresDistanceOverFour()
    {
        Play();
        Tap();
        // At 2.1 s after the tap, the hit meter reads between 26 and 71.
        Host.Wait(2.1f);
        Assert.InRange(Find("HitMeter").GetComponent<Slider>().value, 26f, 71f);
        string landed = null;
        // The ?? keeps only the distance text from the first ground touch, so later bounces don't
        // overwrite it.
        EventManager.Instance.OnGilliTouchOnGround.AddListener(() => landed = landed ?? GameManager.Instance.DistanceText.text);
        Strike(Mid, 0);
        Assert.Equal("50%", Shown("txt_power"));
        Host.Wait(2);
        Assert.True(GilliAt.y > 0 && GilliAt.z < 100);
        Host.Wait(10);
        Assert.True(float.Parse(landed, CultureInfo.InvariantCulture) > 100);
        // The score is the landed distance cast to int and divided by 4 in whole numbers, for
        // example 412.7 gives 412 / 4 = 103.
        Assert.Equal(((int)float.Parse(landed, CultureInfo.InvariantCulture) / 4).ToString(), Shown("ScoreText"));
        Assert.Equal(3, Tries);

        // A full strike late in the window lands on the ground, not through it.
        landed = null;
        // Waits for the gilli to be back at its start, z 140, before the next turn.
        Assert.True(WaitFor(() => GilliAt.z == 140, 6));
        Host.Wait(1);
        Tap();
        // A full-power strike at 2.3 s, late in the window, lands between 300 and 600, and the
        // gilli rests at y between -12 and -11.
        Strike(1000, 2.3f);
        Assert.True(WaitFor(() => landed != null, 12));
        Assert.InRange(float.Parse(landed, CultureInfo.InvariantCulture), 300f, 600f);
        Assert.InRange(GilliAt.y, -12f, -11f);
    }

    [Fact]
    public void Job14_MissesCostTriesUntilTheGameEnds()
    {
        Play();
        Tap();
        Host.Wait(5);
        Assert.Equal(2, Tries);
        // Losing a try hides one of the try icons.
        Assert.False(Active("Tires2"));
        Tap();
        // A strike only 0.3 s after the tap is too early and counts as a miss.
        Strike(Mid, 0.3f);
        Host.Wait(5);
        Assert.Equal(1, Tries);
        Tap();
        Host.Wait(5);
        Assert.Equal(0, Tries);
        Assert.True(WaitFor(() => Scene == "GameOver", 8));
        Host.Wait(0.1f);
        Assert.Equal("0", Shown("Score"));
    }

    [Fact]
    public void Job15_CatchInTheAirIsOutAndEndsTheGame()
    {
        Play();
        // A weak strike is caught in the air: Out shows while the scene is still Village, and
        // GameOver loads after that.
        Turn(Weak);
        Assert.True(WaitFor(() => Scale("Out") == 1, 8));
        Assert.Equal("Village", Scene);
        Assert.True(WaitFor(() => Scene == "GameOver", 8));
    }

    [Fact]
    public void Job15_GilliOnTheGroundIsPickedUpAndThrownBack()
    {
        Play();
        // A 50% strike lands on the ground, goes past z 0, and is thrown back to between 120 and
        // 145 without costing a try.
        Turn(Mid);
        Host.Wait(7);
        Assert.True(GilliAt.z < 0);
        Host.Wait(5);
        Assert.InRange(GilliAt.z, 120f, 145f);
        Assert.Equal(3, Tries);
        Assert.Equal("Village", Scene);

        // Every throw aims at the same return point: the stick's start or 7 short of it.
        Host.Wait(2);
        Turn(Mid);
        Assert.True(WaitFor(() => GilliAt.z < 0, 8));
        Assert.True(WaitFor(() => GilliAt.z > 100 && GilliAt.y < -11, 10));
        Assert.InRange(GilliAt.z, 132.9f, 140.1f);
    }

    [Fact]
    public void Job15_ThrowIntoTheCircleIsOut()
    {
        // Seed 12 makes this throw land inside the circle, which costs a try.
        Play(seed: 12);
        Turn(Mid);
        Assert.True(WaitFor(() => Tries == 2, 14));
        Assert.InRange(GilliAt.z, 136f, 144f);
    }

    [Fact]
    public void Job16_TargetHitPaysCoinsAndRestartsTheTurn()
    {
        Play();
        // A 75% strike hits the target, pays 10 coins for 110 in all, saves it, and restarts the
        // turn at z 140 with all tries.
        Turn(Strong);
        Host.Wait(9);
        Assert.Equal("110", Shown("GolodenGilliText"));
        Assert.Equal(110f, (float)Saved["GolodenGillis"]);
        Host.Wait(3);
        Assert.Equal(140f, GilliAt.z, 1);
        Assert.Equal(3, Tries);
    }

    /// <summary>
    /// Both aims, a weak strike at dx 150 and a 500 strike at dx -179, meet the golden gilli in the
    /// air and pay 5 coins.
    /// </summary>
    [Theory]
    [InlineData(150, Weak)]
    [InlineData(-179, 500)]
    public void Job16_GoldenGilliInTheAirPaysItsCoins(float dx, float length)
    {
        Play();
        Turn(length, dx);
        Host.Wait(3.5f);
        Assert.Equal("105", Shown("GolodenGilliText"));
    }

    [Fact]
    public void Job17_BonusRoundAfterEnoughStrikesSendsEvenAWeakStrikeFar()
    {
        Play("Stadium", saved: new { IsStadiumUnlocked = true });
        // Three mid strikes in a row earn the bonus round, after which even a weak strike passes z
        // -100.
        for (int turn = 0; turn < 3; turn++)
        {
            Turn(Mid);
            Host.Wait(14);
        }
        Host.Wait(0.5f);
        Assert.Equal(1f, Scale("BonusRound"));
        Turn(Weak);
        Host.Wait(6);
        Assert.True(GilliAt.z < -100);
        // Pushed down by the boundary, it stays on the ground and is fielded back for the next turn.
        Assert.True(WaitFor(() => GilliAt.z == 140, 30));
    }

    [Fact]
    public void Job18_DandaCameraPlaysOnTheFirstStrikeOnceAndSkipEndsIt()
    {
        // Seeding the flag as false makes the first strike play the danda camera and save the flag
        // as true, and a later strike doesn't replay it.
        Play(saved: new { ISDandaAnimPlayed = false });
        Turn(Mid);
        Assert.True(WaitFor(() => Active("DandaContainer"), 12));
        Assert.NotNull(Camera.main);
        Assert.True((bool)Saved["ISDandaAnimPlayed"]);
        Assert.True(WaitFor(() => Active("btnSkipAnim"), 4));
        Host.Wait(3.5f);
        // Skip hides both the container and the skip button at once.
        Click("btnSkipAnim");
        Assert.False(Active("DandaContainer"));
        Assert.False(Active("btnSkipAnim"));
        Host.Wait(6);
        Turn(Mid);
        Assert.False(WaitFor(() => Active("DandaContainer"), 12));
    }

    [Theory]
    [InlineData("Home", "MainMenu")]
    [InlineData("Retry", "Village")]
    [InlineData("QuitYes", "MainMenu")]
    public void Job19_GameOverSavesScoresShowsThemAndLeaves(string button, string scene)
    {
        Play(saved: new { HighScores = 5 });
        // One mid strike beats the seeded best of 5. A weak strike then gets caught, and that
        // score is saved as both the current and the high score.
        Turn(Mid);
        Host.Wait(14);
        var score = Shown("ScoreText");
        Assert.True(int.Parse(score) > 5);
        Turn(Weak);
        Assert.True(WaitFor(() => Active("ShowAdPanel"), 12));
        Assert.Equal(score, Saved["CurrentScore"].ToString());
        Assert.Equal(score, Saved["HighScores"].ToString());
        Assert.True(WaitFor(() => Scene == "GameOver", 8));
        Host.Wait(0.2f);
        Assert.Equal(score, Shown("Score"));
        Assert.Equal(score, Shown("HighScore"));
        Click("Leaderboard");
        Assert.Equal("Player1", Shown("Name1"));
        Assert.Equal(score, Shown("Score1"));
        // On the game-over leaderboard, Rank1 shows no text.
        Assert.Null(Shown("Rank1"));
        Assert.Equal("Player1", Shown("MyName"));
        // The first Escape closes the leaderboard, and the second opens the quit panel.
        Host.Key("Escape");
        Assert.False(Active("LeaderboardImage"));
        Host.Key("Escape");
        Assert.True(Active("QuitPanel"));
        Click(button);
        Host.Wait(0.2f);
        Assert.Equal(scene, Scene);
    }

    [Theory]
    [InlineData("btnRetry", "Tutorial")]
    [InlineData("btnExit", "MainMenu")]
    [InlineData("btnStart", "Village")]
    public void Job20_TutorialGuidesThreeStrikesThenCompletes(string button, string scene)
    {
        Start();
        Click("Tutorial");
        Host.Wait(0.2f);
        Click("btnOk");
        // The three direction hints come in this order, spelled as the game shows them.
        string[] hints = { "Stright", "Right", "Left" };
        foreach (var hint in hints)
        {
            Assert.Equal("Swipe Down To Bounce Gilli Off The Ground", Shown("SwipeInfo/Text"));
            Tap();
            Host.Wait(1.5f);
            Assert.Equal("Now Swipe " + hint + " To Hit Gilli Away", Shown("SwipeInfo/Text"));
            // The strike comes 0.6 s after the hint, which is 2.1 s after the tap.
            Strike(Strong, 0.6f);
            Host.Wait(12);
        }
        Assert.True(Active("TutorialCompletedPanel"));
        // Finishing the tutorial saves ActivateTutorial as false.
        Assert.False((bool)Saved["ActivateTutorial"]);
        Click(button);
        Host.Wait(0.2f);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void Job20_TutorialSkipReturnsToTheMenu()
    {
        Start();
        Click("Tutorial");
        Host.Wait(0.2f);
        Click("btnSkip");
        Host.Wait(0.2f);
        Assert.Equal("MainMenu", Scene);
        Assert.False(Data.ActivateTutorial);
    }

    [Fact]
    public void Job21_SingleWicketBowlerBowlsAndTheBatterStrikes()
    {
        Play(mode: "SingleWicket");
        // In SingleWicket, the gilli starts parented to the bowler's hand and is unparented once
        // bowled.
        Assert.Equal("BowlerHand", GameObject.Find("gilli").transform.parent.name);
        // The 3.6 s delay gives the bowler time to deliver before the swipe.
        Strike(Mid, 3.6f);
        Host.Wait(2);
        Assert.Null(GameObject.Find("gilli").transform.parent);
        Assert.True(GilliAt.z < 100 && GilliAt.y > -5);
        Assert.True(WaitFor(() => Shown("ScoreText") != "0", 12));
    }

    [Theory]
    [InlineData("Time", "110")]
    [InlineData("Hit", "110")]
    [InlineData("Points", "100")]
    public void Job22_ChallengeModesRestartTheTurnRightAfterAStrike(string mode, string coins)
    {
        // Challenge modes show the target arrow and return the gilli to 140 right after a strike,
        // keeping the score at 0. Time and Hit pay 10 coins for the target, and Points pays none.
        Play(mode: mode);
        Assert.True(Active("Arrow"));
        Turn(Strong);
        Assert.True(WaitFor(() => GilliAt.z < -100, 12));
        Assert.True(WaitFor(() => GilliAt.z == 140, 4));
        Host.Wait(1.5f);
        Assert.Equal(coins, Shown("GolodenGilliText"));
        Assert.Equal("0", Shown("ScoreText"));
    }

    [Fact]
    public void Job23_CameraFollowsTheGilliComesBackAndTurnsWithItsSliders()
    {
        Play();
        var view = Find("MainCam").transform;
        var camera = Find("MainCamera").transform;
        var home = new Vector3(-10.1f, -9.6f, 145.1f);
        var bar = Object.FindObjectOfType<CameraController>().HitBar;
        // CamSlider at -200 turns the view to 160 degrees and HitSlider at -150 to 210, and each
        // also moves the hit bar.
        Assert.True(Host.Slide("CamSlider", -200));
        Assert.Equal(160f, view.eulerAngles.y, 1);
        Assert.Equal(new Vector3(440f, -48f, 0f), bar.localPosition);
        Assert.True(Host.Slide("HitSlider", -150));
        Assert.Equal(210f, view.eulerAngles.y, 1);
        Assert.Equal(new Vector3(88f, -106f, 0f), bar.localPosition);

        Turn(Mid);
        // The main camera starts at home, while the secondary camera keeps a fixed offset from the
        // gilli in flight. The main camera then returns home within 2.1 s of coming back.
        Assert.True(Vector3.Distance(home, camera.position) < 0.01f);
        Host.Wait(2);
        Assert.False(Active("MainCamera"));
        // The hit's dolly and side view move the main camera with CamEffect.
        Assert.True(Vector3.Distance(home, camera.position) > 1);
        var follower = Find("SecondaryCam").transform;
        var offset = follower.position - GilliAt;
        Host.Wait(1);
        Assert.Equal(offset, follower.position - GilliAt);
        Assert.True(WaitFor(() => Active("MainCamera"), 16));
        Assert.False(Active("SecondaryCam"));
        Host.Wait(2.1f);
        Assert.True(Vector3.Distance(home, camera.position) < 0.01f);

        // After a miss the view can be turned again.
        Tap();
        Host.Wait(5);
        Assert.True(Host.Slide("CamSlider", -150));
    }

    /// <summary>
    /// The first hint names the scene's target that needs 75% power, and the later hint depends on
    /// the mode and can take up to 120 s to appear.
    /// </summary>
    [Theory]
    [InlineData("Village", "Arcade", "Truck", "Long Swipe Gilli To Avoid Being Catch Out")]
    [InlineData("Stadium", "Time", "Target", "Hit The Targets In Given Time To Complete The Challenge")]
    [InlineData("Street", "Hit", "Fountain", "Hit The Pointed Targets In Given Tries To Complete The Challenge")]
    [InlineData("Village", "Points", "Truck", "Long Swipe Gilli To Avoid Being Catch Out And Gain Maximum Points To Complete Challenge")]
    public void Job24_HintsFollowTheSceneAndTheMode(string scene, string mode, string first, string later)
    {
        Play(scene, mode);
        Assert.Equal("Needs 75% Power To Hit " + first, Shown("HintText"));
        var hint = Find("HintText").GetComponent<Text>();
        Assert.True(WaitFor(() => hint.text == later, 120));
    }

    [Fact]
    public void Job26_VillageSceneryMoves()
    {
        Play();
        // The dog, arrow and buffalo move on their own, while the crow stays put until a strike.
        var crow = Find("AntennaCrow").transform.position;
        var dog = Find("Dog").transform.position;
        var arrow = Find("Arrow").transform.position;
        Host.Wait(3.5f);
        Assert.True(Find("Dog").transform.position.z < dog.z - 10);
        Assert.True(Find("Arrow").transform.position.y < arrow.y);
        Assert.InRange(Find("Buffalo").GetComponent<Animator>().GetInteger("idle"), 1, 2);
        Assert.NotEqual(Color.white, Find("Marker").GetComponent<Renderer>().material.color);
        Assert.Equal(crow, Find("AntennaCrow").transform.position);
        Turn(Mid);
        Host.Wait(3);
        Assert.NotEqual(crow, Find("AntennaCrow").transform.position);
    }

    [Fact]
    public void Job26_StadiumBoardAndStreetFire()
    {
        Play("Stadium", saved: new { IsStadiumUnlocked = true });
        // The stadium board mirrors score, tries and coins, and updates when a miss costs a try.
        Assert.Equal("Score: 0", Shown("bordScore"));
        Assert.Equal("Tries: 3", Shown("bordTries"));
        Assert.Equal("Coins: 100", Shown("bordGoldenGilli"));
        Tap();
        Host.Wait(5);
        Assert.Equal("Tries: 2", Shown("bordTries"));

        Play("Street", saved: new { IsStreetUnlocked = true });
        var fire = Find("Fire").transform;
        // The street fire's angle differs between two readings taken 0.2 s apart.
        Host.Wait(0.3f);
        var angle = fire.localEulerAngles.z;
        Host.Wait(0.2f);
        Assert.NotEqual(angle, fire.localEulerAngles.z);
    }
}
