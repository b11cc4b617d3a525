using DG.Tweening;
using UnityEngine;

public class BubbleEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        BullbleEffect();
    }
    private void OnEnable()
    {
       
    }
    public void BullbleEffect()
    {
         // Scales to a uniform 1.02 and back every 0.6 s, endlessly.
         transform.DOScale(1.02f, 0.3f).SetLoops(-1, LoopType.Yoyo);
       


    }
}
