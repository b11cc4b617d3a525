// Stand-in for DG.Tweening.TweenSettingsExtensions: the chained settings the scripts use.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.Delay = delay;
            return t;
        }

        /// <summary>-1 (any negative) loops forever; 0 counts as 1.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            // DOTween ignores SetLoops once a tween has started; this stub changes the loop count
            // at any time.
            t.Loops = loops < 0 ? -1 : loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.LoopType = loopType;
            return t.SetLoops(loops);
        }

        /// <summary>Every ease runs linear here.</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.StepCallback = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.CompleteCallback = action;
            return t;
        }
    }
}
