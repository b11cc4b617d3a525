/*
 * Fills the main menu's coin and score labels from GameDataManager whenever the panel is enabled,
 * and keeps the coin label current through the coin-change event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateData : BroadcasterAndReciever
{
    #region Unity API
    [Header("Drag Reference from Main Menu Play Panel")]
    public Text Coins;
    public Text Scores;

    protected override void Start()
    {
        base.Start();
        // The listener is added once, in Start, and is never removed in this class.
        EventSys.OnChangeInCoins.AddListener(() =>
        {
            Coins.text = GameDataManager.Instance.Gamedata.GolodenGillis.ToString();
        });
    }

    void OnEnable()
    {
        Scores.text = GameDataManager.Instance.Gamedata.HighScores.ToString();
        Coins.text = GameDataManager.Instance.Gamedata.GolodenGillis.ToString();
    }
    #endregion

}
