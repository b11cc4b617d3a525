/*
 * Checks the rules the play scenes rest on, one rule per test, in a fresh play scene. Play chooses
 * the scene and mode, Turn, Tap and Strike drive the gilli, and Tries, GilliAt and Shown read the
 * outcome.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the play jobs rest on: power bands, the hit window, tries, scoring rewards, the mode branches.</summary>
public class PlayRuleTests : GameTest
{
    /// <summary>
    /// Longer swipes pick higher power bands: 300 gives 25%, 550 gives 50%, 750 gives 75% and 1000
    /// gives 100%.
    /// </summary>
    [Theory]
    [InlineData(300, "25%")]
    [InlineData(550, "50%")]
    [InlineData(750, "75%")]
    [InlineData(1000, "100%")]
    public void SwipeLengthPicksThePowerBand(float length, string power)
    {
        Play();
        Turn(length);
        Assert.Equal(power, Shown("txt_power"));
    }

    /// <summary>
    /// The strike must fall inside a window after the tap: 2.1 s strikes, while 1.8 s is too early
    /// and 2.6 s too late.
    /// </summary>
    [Theory]
    [InlineData(1.8f, false)]
    [InlineData(2.1f, true)]
    [InlineData(2.6f, false)]
    public void OnlyASwipeInsideTheHitWindowStrikes(float delay, bool strikes)
    {
        Play();
        Tap();
        Strike(550, delay);
        Assert.Equal(strikes, WaitFor(() => GilliAt.z < 100, 4));
        Host.Wait(6);
        // A strike keeps all 3 tries, and a miss costs one.
        Assert.Equal(strikes ? 3 : 2, Tries);
    }

    [Fact]
    public void RewardedVideoRefillsTheTries()
    {
        Play();
        Tap();
        Host.Wait(5);
        Assert.Equal(2, Tries);
        // After one miss, requesting and showing the video puts tries back to 3. The next missed
        // tap still leaves 3, and only the one after drops to 2.
        TalvaZaMonetization.Instance.RequestRewardBasedVideo();
        Host.Wait(0.1f);
        TalvaZaMonetization.Instance.ShowRewardBasedVideo();
        Host.Wait(0.1f);
        Assert.Equal(3, Tries);
        Host.Wait(1.2f);
        Tap();
        Host.Wait(5);
        Assert.Equal(3, Tries);
        Tap();
        Host.Wait(5);
        Assert.Equal(2, Tries);
    }

    [Fact]
    public void ScoreRewardsCoinsEveryScoretoCheckPoints()
    {
        Play();
        Turn(1000);
        // Reaching 100 points pays 10 coins over the default 100, and the Century banner moves in
        // from x -867.
        Assert.True(WaitFor(() => int.Parse(Shown("ScoreText")) >= 100, 30));
        Host.Wait(0.5f);
        Assert.Equal("110", Shown("GolodenGilliText"));
        Assert.True(Find("Century").transform.localPosition.x > -867);
    }

    /// <summary>
    /// A miss costs a try only in Arcade and SingleWicket, and never in the tutorial.
    /// </summary>
    [Theory]
    [InlineData("Village", "Arcade", 2)]
    [InlineData("Village", "SingleWicket", 2)]
    [InlineData("Village", "Time", 3)]
    [InlineData("Village", "Hit", 3)]
    [InlineData("Village", "Points", 3)]
    [InlineData("Tutorial", "Arcade", 3)]
    public void AMissCostsATryOnlyInArcadeAndSingleWicketOutsideTheTutorial(string scene, string mode, int tries)
    {
        Play(scene, mode);
        Host.Click("btnOk");
        // SingleWicket gets no tap, since the bowler delivers the gilli there.
        if (mode != "SingleWicket")
        {
            Tap();
        }
        Host.Wait(8);
        Assert.Equal(tries, Tries);
    }
}
