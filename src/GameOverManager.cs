/*
 * Runs the end-of-game screen. On start it fills the score and high-score texts from saved game
 * data and sets a looping swing on `Loop`. It picks one background sprite for both panels by
 * environment and shows only the selected character model. The leaderboard button starts disabled
 * while the leaderboard request goes out; it becomes usable only when the ready event fires and
 * stays off on failure or an empty result. `Home` and `Retry` load scenes, and `ShowLeaderboard`
 * and `GameOver` switch the models' "missed" animator flag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameOverManager : BroadcasterAndReciever
{
    public Text HighScore,Score;
    public Sprite[] Bgs;
    public GameObject LeaderboardImage,GameoverImage;
    public Button LeaderboardButton;
    public GameObject Loop;
    protected override void Start()
    {
        base.Start();
        // Rotates to -50 degrees around local z over one second, then yoyos forever (-1 loops) at
        // a linear pace, so the object swings back and forth.
        Loop.transform.DOLocalRotate(Vector3.forward * -50f,1.0f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);
        HighScore.text = GameDataManager.Instance.Gamedata.HighScores.ToString();
        Score.text = GameDataManager.Instance.Gamedata.CurrentScore.ToString();
        ShowSelectedPlayer(false);
        ChangeBG();
        // The button stays unclickable until `OnLeaderboardReadyToShow` fires, so a press can't
        // come before the data is there.
        LeaderboardButton.interactable = false;
        // Any exception from the request is swallowed, and the button then stays disabled because
        // no ready event arrives.
        try
        {
            OnlineServices.GetLeaderboard(PlayFabManager.PlayFabStats.HighScore.ToString());
        }
        catch (System.Exception)
        {
        }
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
    }
    public GameObject[] PlayersModels;
    void ChangeBG()
    {
        // Every environment other than Village uses `Bgs[1]`, so `Bgs` needs at least two sprites.
        if (Singleton.Instance.SelectedEnvironment == Singleton.Environment.Village.ToString())
        {
            LeaderboardImage.GetComponent<Image>().sprite = Bgs[0];
            GameoverImage.GetComponent<Image>().sprite = Bgs[0];
        }
        else
        {
            LeaderboardImage.GetComponent<Image>().sprite = Bgs[1];
            GameoverImage.GetComponent<Image>().sprite = Bgs[1];
        }
    }
    public void Home()
    {
        Singleton.Instance.LoadLevel(Singleton.Scenes.MainMenu.ToString());
    }
    public void Retry()
    {
        Singleton.Instance.LoadLevel(Singleton.Instance.SelectedEnvironment);
    }

    public void ShowLeaderboard()
    {
        ShowSelectedPlayer(true);
    }

    public void GameOver()
    {
        ShowSelectedPlayer(false);
    }

    /// <summary>
    /// Every model gets the same "missed" value, but only the one whose GameObject name equals
    /// `SelectedCharacter` stays active; if no name matches, all models are hidden.
    /// </summary>
    void ShowSelectedPlayer(bool missed)
    {
        for (int i = 0; i < PlayersModels.Length; i++)
        {
            if (PlayersModels[i].name == Singleton.Instance.SelectedCharacter)
            {
                PlayersModels[i].SetActive(true);
                PlayersModels[i].GetComponent<Animator>().SetBool("missed",missed);
            }
            else
            {
                PlayersModels[i].GetComponent<Animator>().SetBool("missed", missed);
                PlayersModels[i].SetActive(false);
            }
        }
    }
    public Transform Parent;
    public void SetLeaderboardPos()
    {
        // Fixed local offset for the leaderboard container.
        Parent.localPosition = new Vector2(0f,-981.5001f);
    }
}
