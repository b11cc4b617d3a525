// Stand-in for UnityEngine.Mathf: the float math helpers the scripts use.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;

        public static float Sin(float f) => MathF.Sin(f);

        public static float Atan(float f) => MathF.Atan(f);

        public static float Atan2(float y, float x) => MathF.Atan2(y, x);

        public static float Sqrt(float f) => MathF.Sqrt(f);

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        public static float Clamp01(float value) => Clamp(value, 0f, 1f);

        public static float PingPong(float t, float length)
        {
            float period = length * 2f;
            t -= MathF.Floor(t / period) * period;
            return length - Math.Abs(t - length);
        }
    }
}
