// Stand-in for DG.Tweening.Tween: delay, loops, step and complete callbacks, advanced by the runner.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object Target;
        internal float Duration;
        internal float Delay;
        internal int Loops = 1;
        internal LoopType LoopType = LoopType.Restart;
        internal TweenCallback StepCallback;
        internal TweenCallback CompleteCallback;
        internal bool IsPaused;
        internal bool IsKilled;

        private bool _started;
        private float _elapsed;
        private int _loopsDone;

        /// <summary>Reads the start value, once the delay is over.</summary>
        internal abstract void Startup();

        /// <summary>Sets the target at a factor of the way from start to end (beyond 1 for Incremental loops).</summary>
        internal abstract void Set(float factor);

        internal void Advance(float deltaTime)
        {
            if (IsKilled || IsPaused)
            {
                return;
            }
            if (Target is UnityEngine.Object unityObject && unityObject == null)
            {
                IsKilled = true;
                return;
            }
            if (Delay > 0f)
            {
                Delay -= deltaTime;
                if (Delay > 0f)
                {
                    return;
                }
                deltaTime = -Delay;
                Delay = 0f;
            }
            if (!_started)
            {
                _started = true;
                Startup();
            }
            _elapsed += deltaTime;
            while (!IsKilled)
            {
                if (_elapsed < Duration)
                {
                    Set(Factor(_elapsed / Duration));
                    return;
                }
                Set(Factor(1f));
                _elapsed -= Duration;
                _loopsDone++;
                Call(StepCallback);
                if (IsKilled)
                {
                    return;
                }
                if (Loops >= 0 && _loopsDone >= Loops)
                {
                    IsKilled = true;
                    Call(CompleteCallback);
                    return;
                }
                if (Duration <= 0f)
                {
                    // An endless tween of no length takes one loop a frame.
                    return;
                }
            }
        }

        private float Factor(float t)
        {
            switch (LoopType)
            {
                case LoopType.Yoyo:
                    return _loopsDone % 2 == 1 ? 1f - t : t;
                case LoopType.Incremental:
                    return _loopsDone + t;
                default:
                    return t;
            }
        }

        private static void Call(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            // As DOTween's safe mode does, an exception in a callback is logged and play goes on.
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween callback error: " + e);
            }
        }
    }

    /// <summary>A tween of one value read and written through delegates.</summary>
    internal sealed class ValueTween<T> : Tween
    {
        private readonly Func<T> _getter;
        private readonly Action<T> _setter;
        private readonly T _end;
        private readonly Func<T, T, float, T> _lerp;
        private T _start;

        internal ValueTween(object target, float duration, Func<T> getter, Action<T> setter, T end,
            Func<T, T, float, T> lerp)
        {
            Target = target;
            Duration = duration;
            _getter = getter;
            _setter = setter;
            _end = end;
            _lerp = lerp;
        }

        internal override void Startup()
        {
            _start = _getter();
        }

        internal override void Set(float factor)
        {
            _setter(_lerp(_start, _end, factor));
        }
    }
}
