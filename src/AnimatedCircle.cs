using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class AnimatedCircle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        UnitySingletonPersistent<EventManager>.Instance.OnTonaSuccess.AddListener(() =>
        {
            // Incremental loops add 40 degrees of yaw every second with no end; only the
            // turn-start pause stops the spin, and the next toss kills it before a new one starts.
            DOTween.Kill(transform);
            transform.DORotate(new Vector3(0, 40, 0), 1, RotateMode.Fast).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
        });
        UnitySingletonPersistent<EventManager>.Instance.OnTurnStart.AddListener((a) =>
        {
            transform.DOPause();
        });
    }
}
