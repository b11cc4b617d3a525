// Stand-in for DG.Tweening.DOTween: the global tween list, Kill by target and the global time scale.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static float timeScale = 1f;

        internal static readonly List<Tween> Tweens = new List<Tween>();

        private static TweenRunner _runner;

        static DOTween()
        {
            EngineHost.OnReset += () =>
            {
                Tweens.Clear();
                _runner = null;
                timeScale = 1f;
            };
        }

        public static int Kill(object targetOrId)
        {
            int count = 0;
            foreach (Tween tween in Tweens)
            {
                // Only each tween's target is compared here; DOTween also matches an id set with
                // SetId, but a tween here carries only a target.
                if (!tween.IsKilled && Equals(tween.Target, targetOrId))
                {
                    tween.IsKilled = true;
                    count++;
                }
            }
            return count;
        }

        internal static int Pause(object target)
        {
            int count = 0;
            foreach (Tween tween in Tweens)
            {
                if (!tween.IsKilled && !tween.IsPaused && Equals(tween.Target, target))
                {
                    tween.IsPaused = true;
                    count++;
                }
            }
            return count;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (_runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                _runner = go.AddComponent<TweenRunner>();
            }
            Tweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            // Tweens made during this pass (in callbacks) start on the next frame.
            foreach (Tween tween in Tweens.ToArray())
            {
                tween.Advance(deltaTime);
            }
            Tweens.RemoveAll(t => t.IsKilled);
        }
    }
}
