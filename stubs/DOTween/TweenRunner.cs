// Stand-in for DOTween's hidden DOTweenComponent: the kept "[DOTween]" object's behaviour that advances every tween each frame.
using UnityEngine;

namespace DG.Tweening
{
    internal sealed class TweenRunner : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime * DOTween.timeScale);
        }
    }
}
