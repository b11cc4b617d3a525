/*
 * Keeps three in-world text boards current: the score is polled from GameManager every frame,
 * while tries and coins change only through events.
 */
using UnityEngine;
using Events;

public class ScoreBord : BroadcasterAndReciever
{
    public GameObject bordScore;
    TextMesh score;
    public GameObject bordTries;
    public GameObject bordGoldenGilli;
    
    int tries;
    int goldenGilli;
    // Start is called before the first frame update
    void Start()
    {
            score = bordScore.GetComponent<TextMesh>();
        
        tries = 3;
        bordTries.GetComponent<TextMesh>().text = "Tries: " + tries.ToString();
        // The saved balance is cast to int, dropping any fraction; each OnUpdateGoldenGillis then
        // adds 10 to this displayed count only.
        goldenGilli = (int)GameDataManager.Instance.Gamedata.GolodenGillis;
        bordGoldenGilli.GetComponent<TextMesh>().text = "Coins: " + goldenGilli.ToString();


        EventSys.OnUpdateGoldenGillis.AddListener(() =>
        {
            goldenGilli +=10;
            bordGoldenGilli.GetComponent<TextMesh>().text = "Coins: " + goldenGilli.ToString();
        });
        EventSys.OnSuccessfullHit.AddListener(() =>
        {
            // Tries refill to 3 on each successful hit and drop by one per missed turn, so three
            // misses in a row show 0.
            tries = 3;

            bordTries.GetComponent<TextMesh>().text = "Tries: " + tries.ToString();
        });
        EventSys.OnTurnMiss.AddListener((a) =>
        {
            tries--;

            bordTries.GetComponent<TextMesh>().text = "Tries: " + tries.ToString();
        });

    }


    void Update()
    {

            score.text = "Score: " + GameManager.Instance.Score.ToString();

    }
}
