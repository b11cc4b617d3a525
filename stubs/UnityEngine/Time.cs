// Stand-in for UnityEngine.Time: scaled and real time of the player loop run by EngineHost.
namespace UnityEngine
{
    public static class Time
    {
        internal static double _time;
        internal static double _fixedTime;
        internal static double _realtime;
        internal static float _deltaTime;
        internal static bool _inFixedStep;

        public static float time => (float)timeAsDouble;

        internal static double timeAsDouble => _inFixedStep ? _fixedTime : _time;

        public static float deltaTime => _inFixedStep ? fixedDeltaTime : _deltaTime;

        /// <summary>
        /// Fixed at 0.02 and read-only in this stub, whereas Unity's fixedDeltaTime can be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;

        public static float timeScale { get; set; } = 1f;

        internal static double realtimeSinceStartupAsDouble => _realtime;

        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            _time = 0;
            _fixedTime = 0;
            _realtime = 0;
            _deltaTime = 0f;
            frameCount = 0;
            _inFixedStep = false;
            timeScale = 1f;
        }
    }
}
