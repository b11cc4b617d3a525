/*
 * The challenge mode decides whether this arrow marker is used. In Arcade, SingleWicket and Time
 * it is activated, and its bob cycle is scheduled after `time` seconds. In Hit it is moved to
 * HitChallangePos but is hidden at the end of Start unless Isactive was already set. Only the
 * child whose name matches the last selected stick is shown, spinning endlessly.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Arrow : MonoBehaviour
{

    public List<GameObject> Gillis = new List<GameObject>();
    public float time;
    public float firstStop, SecondStop;
    Vector3 _startPos;
    public Vector3 HitChallangePos;
    public bool Isactive;
    void Start()
    {
        _startPos = transform.position;
        if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Arcade.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.SingleWicket.ToString() || GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Time.ToString())
        {
            Isactive = true;
            // RunAction reschedules itself, so this one call starts an endless cycle.
            Invoke("RunAction", time);
        }
        else if (GameDataManager.Instance.GameSetting.ChallengeMode == Singleton.Mode.Hit.ToString())
        {
            transform.position = HitChallangePos;
        }

        // Matching is by exact GameObject name. If no name matches, every child stays hidden.
        foreach (var a in Gillis)
        {
            if (a.name == GameDataManager.Instance.Gamedata.LastTimeSelectedStick)
            {
                a.SetActive(true);
                a.transform.DOLocalRotate(new Vector3(0f, 10f, 0), 0.1f).SetLoops(-1, LoopType.Incremental);
            }
            else
            {
                a.SetActive(false);
            }
        }

        if (!Isactive)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    void RunAction()
    {
        // One cycle rises to firstStop in 1 s, then bobs toward SecondStop for 10 yoyo loops of
        // 0.5 s each. An even loop count ends back at firstStop. It then returns to the start
        // height in 1 s, so about 7 s plus `time` pass between cycles.
        transform.DOMoveY(firstStop, 1).OnComplete(() =>
        {
            transform.DOMoveY(SecondStop, 0.5f).SetLoops(10, LoopType.Yoyo).OnComplete(() =>
            {
                transform.DOMoveY(_startPos.y, 1).OnComplete(() =>
                {
                    Invoke("RunAction", time);
                });
            });
        });
    }
}
