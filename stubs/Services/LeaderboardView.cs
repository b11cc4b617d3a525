// Stand-in for the cloud (PlayFab) package's leaderboard view: on a leaderboard panel, it writes each
// GetLeaderboard answer into the panel's rows (name, score; "-" past the answer's end), open or not.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardView : MonoBehaviour
{
    /// <summary>The rows, best first: each row's child 1 is the name, child 2 the score.</summary>
    public Transform Rows;

    /// <summary>Writes the answer into every leaderboard view of the loaded scenes.</summary>
    internal static void ShowAll(List<OnlineServices.LeaderboardEntry> leaderboard)
    {
        foreach (LeaderboardView view in FindObjectsOfType<LeaderboardView>(true))
        {
            view.Show(leaderboard);
        }
    }

    private void Show(List<OnlineServices.LeaderboardEntry> leaderboard)
    {
        for (int i = 0; i < Rows.childCount; i++)
        {
            Transform row = Rows.GetChild(i);
            bool filled = i < leaderboard.Count;
            row.GetChild(1).GetComponent<Text>().text = filled ? leaderboard[i].DisplayName : "-";
            row.GetChild(2).GetComponent<Text>().text = filled ? leaderboard[i].StatValue.ToString() : "-";
        }
    }
}
