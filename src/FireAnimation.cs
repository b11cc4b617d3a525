/*
 * Spins the object endlessly about its local Z axis with DOTween.
 */
using DG.Tweening;
using UnityEngine;

public class FireAnimation : MonoBehaviour
{
    void Start()
    {
        transform.DOLocalRotate(new Vector3(0, 0, -80), 0.5f).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
    }

}
