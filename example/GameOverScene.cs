/*
 * Builds the GameOver screen's objects in code and connects them to GameOverManager, TopScorer,
 * LeaderboardView and EcsapeForGameover. The manager receives the character models, two background
 * sprites, the score texts and the Home and Retry handlers. The leaderboard panel starts hidden.
 * Its opening button first calls ShowLeaderboard and SetLeaderboardPos on the manager and then
 * activates it, and its Back button calls GameOver before hiding it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the GameOver scene: the score and best, the selected character's model, the ground's
/// background, the leaderboard (TopScorer over rows of rank, name, score and cup) and the back key.
/// </summary>
public static class GameOverScene
{
    /// <summary>
    /// The number of prebuilt leaderboard rows, named Row1 to Row10.
    /// </summary>
    const int Rows = 10;

    public static void Build()
    {
        var canvas = SceneKit.MakeUI("Canvas");
        var manager = SceneKit.Make("GameOverManager").AddComponent<GameOverManager>();
        var models = SceneKit.Make("Models");
        manager.PlayersModels = SceneKitPlay.Characters(models.transform, Vector3.zero);
        manager.Bgs = SceneKitPlay.Sprites(2);

        var gameover = SceneKit.MakeImage("GameoverImage", canvas.transform);
        manager.GameoverImage = gameover.gameObject;
        SceneKit.MakeText("ScoreLabel", gameover.transform, "Score");
        manager.Score = SceneKit.MakeText("Score", gameover.transform);
        SceneKit.MakeText("HighScoreLabel", gameover.transform, "Best");
        manager.HighScore = SceneKit.MakeText("HighScore", gameover.transform);
        manager.Loop = SceneKit.MakeImage("Loop", gameover.transform).gameObject;
        SceneKit.MakeButton("Home", gameover.transform, "Home", manager.Home);
        SceneKit.MakeButton("Retry", gameover.transform, "Retry", manager.Retry);

        // The leaderboard panel: TopScorer lays out its rows each time it opens.
        var board = SceneKit.MakeImage("LeaderboardImage", canvas.transform, false);
        manager.LeaderboardImage = board.gameObject;
        var content = SceneKit.MakeUI("Content", board.transform);
        manager.Parent = content.transform;
        // Counting from 1 lets each child name (Rank3, Name3, Score3, Cup3) and the rank text
        // match the row's place. Each row starts with "-", a score of "0" and a hidden cup.
        for (int i = 1; i <= Rows; i++)
        {
            var row = SceneKit.MakeUI("Row" + i, content.transform);
            SceneKit.MakeText("Rank" + i, row.transform, i.ToString());
            SceneKit.MakeText("Name" + i, row.transform, "-");
            SceneKit.MakeText("Score" + i, row.transform, "0");
            SceneKit.MakeImage("Cup" + i, row.transform, false);
        }
        var tab = SceneKit.MakeUI("PositionTab", board.transform, false);
        // manager.Parent, LeaderboardView.Rows and TopScorer.Parent all hold this same Content
        // transform, so all three work on one set of rows.
        board.gameObject.AddComponent<LeaderboardView>().Rows = content.transform;
        var topScorer = board.gameObject.AddComponent<TopScorer>();
        topScorer.Parent = content.transform;
        topScorer.PositionTab = tab;
        topScorer.Position = SceneKit.MakeText("MyRank", tab.transform);
        topScorer.name = SceneKit.MakeText("MyName", tab.transform);
        topScorer.Score = SceneKit.MakeText("MyScore", tab.transform);
        topScorer.Cups = SceneKitPlay.Sprites(5);
        // GameOver is called on the manager before the board is hidden.
        SceneKit.MakeButton("LeaderboardBack", board.transform, "Back", () =>
        {
            manager.GameOver();
            board.gameObject.SetActive(false);
        });
        // The board is activated only after both manager calls have run.
        manager.LeaderboardButton = SceneKit.MakeButton("Leaderboard", gameover.transform, "Leaderboard", () =>
        {
            manager.ShowLeaderboard();
            manager.SetLeaderboardPos();
            board.gameObject.SetActive(true);
        });

        // The back key closes the leaderboard or asks to quit to the menu.
        var quit = SceneKit.MakeUI("QuitPanel", canvas.transform, false);
        var escape = SceneKit.Make("EcsapeForGameover").AddComponent<EcsapeForGameover>();
        escape.leaderbord = board.gameObject;
        escape.QuitPanel = quit;
        SceneKit.MakeText("Text", quit.transform, "Back to the menu?");
        SceneKit.MakeButton("QuitYes", quit.transform, "Yes", escape.Quit);
        SceneKit.MakeButton("QuitNo", quit.transform, "No", () => quit.SetActive(false));
    }
}
