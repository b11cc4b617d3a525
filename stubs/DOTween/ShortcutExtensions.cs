// Stand-in for DG.Tweening.ShortcutExtensions (and its UI module): the DO... shortcuts the scripts call on
// Transform, Image and Component. Every tween targets the object it was called on.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            return Vector(target, duration, () => target.localScale, v => target.localScale = v,
                new Vector3(endValue, endValue, endValue));
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, duration, () => target.position, v => target.position = v, endValue);
        }

        public static Tween DOMoveY(this Transform target, float endValue, float duration)
        {
            return Float(target, duration, () => target.position.y, y =>
            {
                Vector3 p = target.position;
                p.y = y;
                target.position = p;
            }, endValue);
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, duration, () => target.localPosition, v => target.localPosition = v, endValue);
        }

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Float(target, duration, () => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                p.x = x;
                target.localPosition = p;
            }, endValue);
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Float(target, duration, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue);
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration,
            RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Add(new ValueTween<Vector3>(target, duration, () => target.eulerAngles,
                v => target.eulerAngles = v, endValue, LerpAngles));
        }

        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration,
            RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Add(new ValueTween<Vector3>(target, duration, () => target.localEulerAngles,
                v => target.localEulerAngles = v, endValue, LerpAngles));
        }

        /// <summary>Shakes the rotation by up to strength degrees, fading out, and ends where it began.</summary>
        public static Tween DOShakeRotation(this Transform target, float duration, float strength, int vibrato,
            float randomness)
        {
            // The randomness argument is ignored. The shake follows a fixed sine on each axis,
            // phase-shifted per axis, where DOTween shakes in random directions.
            return DOTween.Add(new ValueTween<Vector3>(target, duration, () => target.localEulerAngles,
                v => target.localEulerAngles = v, Vector3.zero, (start, end, t) =>
                {
                    float wave = 2f * System.MathF.PI * vibrato * t;
                    float fade = strength * (1f - t);
                    return start + new Vector3(System.MathF.Sin(wave), System.MathF.Sin(wave + 2f), System.MathF.Sin(wave + 4f)) * fade;
                }));
        }

        /// <summary>Moves to endValue in numJumps hops of jumpPower height.</summary>
        public static Tween DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps,
            float duration, bool snapping)
        {
            // DOTween builds a Sequence of separate jumps here. This stub uses one tween, adding
            // 4·jumpPower·h·(1−h) for the fraction h of the current hop, so each hop peaks at
            // jumpPower when h = 0.5. Delays, loops and callbacks set on the result therefore act
            // on the whole jump.
            return DOTween.Add(new ValueTween<Vector3>(target, duration, () => target.localPosition,
                v => target.localPosition = v, endValue, (start, end, t) =>
                {
                    float hop = t * numJumps % 1f;
                    Vector3 v = start + (end - start) * t + Vector3.up * (4f * jumpPower * hop * (1f - hop));
                    return snapping ? new Vector3(System.MathF.Round(v.x), System.MathF.Round(v.y), System.MathF.Round(v.z)) : v;
                }));
        }

        public static Tween DOColor(this Image target, Color endValue, float duration)
        {
            return DOTween.Add(new ValueTween<Color>(target, duration, () => target.color, c => target.color = c,
                endValue, (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t,
                    a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t)));
        }

        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            return Float(target, duration, () => target.color.a, a =>
            {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue);
        }

        /// <summary>Pauses the tweens on this target; returns how many.</summary>
        public static int DOPause(this Component target)
        {
            return DOTween.Pause(target);
        }

        private static Tween Vector(object target, float duration, System.Func<Vector3> getter,
            System.Action<Vector3> setter, Vector3 endValue)
        {
            return DOTween.Add(new ValueTween<Vector3>(target, duration, getter, setter, endValue,
                (a, b, t) => a + (b - a) * t));
        }

        private static Tween Float(object target, float duration, System.Func<float> getter,
            System.Action<float> setter, float endValue)
        {
            return DOTween.Add(new ValueTween<float>(target, duration, getter, setter, endValue,
                (a, b, t) => a + (b - a) * t));
        }

        /// <summary>Turns each angle the short way round, as RotateMode.Fast does.</summary>
        private static Vector3 LerpAngles(Vector3 a, Vector3 b, float t)
        {
            return a + new Vector3(ShortAngle(a.x, b.x), ShortAngle(a.y, b.y), ShortAngle(a.z, b.z)) * t;
        }

        private static float ShortAngle(float from, float to)
        {
            float d = (to - from) % 360f;
            return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
        }
    }
}
