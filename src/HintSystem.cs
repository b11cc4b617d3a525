/*
 * Shows gameplay hints in one text field. `Start` sets a power hint for the current scene, then a
 * coroutine changes the hint every five seconds. Each change picks one of five groups at random:
 * three groups depend on the scene name and two on the challenge mode. Scenes other than Village
 * and Stadium get the third wording in each scene group.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HintSystem : MonoBehaviour {
    public Text HintText;

	// Use this for initialization
	void Start ()
    {
        if (SceneManager.GetActiveScene().name == "Village")
        {
            HintText.text = "Needs 75% Power To Hit Truck";
        }
        else if(SceneManager.GetActiveScene().name == "Stadium")
        {
            HintText.text = "Needs 75% Power To Hit Target";
        }
        else
        {
            HintText.text = "Needs 75% Power To Hit Fountain";
        }
        StartCoroutine(ShowHint());
    }
	
    /// <summary>
    /// Restarts itself at the end instead of looping, so each run waits five scaled seconds and
    /// then starts a fresh one; under a 0.3 time scale that is about 16.7 s of real time.
    /// </summary>
    IEnumerator ShowHint()
    {
        yield return new WaitForSeconds(5);
        // The integer `Random.Range` excludes its upper bound, so this yields 0 to 4, each with a
        // chance of one in five; 4 lands in the final else.
        int rand = Random.Range(0, 5);
        if (rand == 0)
        {
            if (SceneManager.GetActiveScene().name == "Village")
            {
                HintText.text = "Needs 75% Power To Hit Truck";
            }
            else if (SceneManager.GetActiveScene().name == "Stadium")
            {
                HintText.text = "Needs 75% Power To Hit Target";
            }
            else
            {
                HintText.text = "Needs 75% Power To Hit Fountain";
            }
        }
        else if (rand == 1)
        {
            if (SceneManager.GetActiveScene().name == "Village")
            {
                HintText.text = "Needs 100% Power To Hit Cart";
            }
            else if (SceneManager.GetActiveScene().name == "Stadium")
            {
                HintText.text = "Needs 100% Power To Hit Target";
            }
            else
            {
                HintText.text = "Needs 100% Power To Hit Qingqi Rickshaw";
            }
        }
        else if(rand == 2)
        {
            if (SceneManager.GetActiveScene().name == "Village")
            {
                HintText.text = "Needs 100% Power To Hit Weaving Cot";
            }
            else if (SceneManager.GetActiveScene().name == "Stadium")
            {
                HintText.text = "Needs 100% Power To Hit Target";
            }
            else
            {
                HintText.text = "Needs 100% Power To Hit Fruit Cart";
            }
        }
        else if(rand == 3)
        {
            // Points, Time and Hit each get their own hint; SingleWicket and any other mode get
            // the general catch-out hint.
            if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Points.ToString())
            {
                HintText.text = "Long Swipe Gilli To Avoid Being Catch Out And Gain Maximum Points To Complete Challenge";
            }
            else if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Time.ToString())
            {
                HintText.text = "Hit The Targets In Given Time To Complete The Challenge";
            }
            else if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Hit.ToString())
            {
                HintText.text = "Hit The Pointed Targets In Given Tries To Complete The Challenge";
            }
            else
            {
                HintText.text = "Long Swipe Gilli To Avoid Being Catch Out";
            }
        }
        else
        {
            // Only SingleWicket omits the swipe-down pickup step.
            if(GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString())
            {
                HintText.text = "Wait For The Pointer To Blink And Then Swipe Up";
            }
            else
            {
                HintText.text = "Swipe Down To Pick Gilli Up And Wait For The Pointer To Blink And Then Swipe Up";
            }
        }
        StartCoroutine(ShowHint());
    }
	
}
