/*
 * Shows the tries board only when ChallengeMode is none of SingleWicket, Time, Hit or Points,
 * which among the Mode values leaves only Arcade.
 */
using UnityEngine;

public class SetStadiumScoreBoard : MonoBehaviour
{

    public GameObject TriesScoreboard;
    void Start()
    {
       if (GameDataManager.Instance.GameSetting.ChallengeMode==Singleton.Mode.SingleWicket.ToString()
       ||GameDataManager.Instance.GameSetting.ChallengeMode==Singleton.Mode.Time.ToString()
       ||GameDataManager.Instance.GameSetting.ChallengeMode==Singleton.Mode.Hit.ToString()
       ||GameDataManager.Instance.GameSetting.ChallengeMode==Singleton.Mode.Points.ToString())
            {TriesScoreboard.SetActive(false);}
       else
            {TriesScoreboard.SetActive(true);}
    }    
    
    
}
