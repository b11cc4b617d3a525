// Stand-in for UnityEngine.YieldInstruction, WaitForSeconds, WaitForSecondsRealtime, WaitForFixedUpdate and
// Coroutine: a coroutine is a stack of enumerators stepped by the player loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// Derives from YieldInstruction here and is not an IEnumerator, whereas Unity's
    /// WaitForSecondsRealtime is a CustomYieldInstruction driven by keepWaiting.
    /// </summary>
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSecondsRealtime(float time)
        {
            Seconds = time;
        }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Root;
        internal bool Done;
        internal bool WaitsForFixedUpdate;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private int _resumeFrame;
        private double _resumeTime;
        private double _resumeRealtime;
        private Coroutine _waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Root = routine;
            _stack.Push(routine);
        }

        internal bool Ready => !Done && !WaitsForFixedUpdate && Time.frameCount >= _resumeFrame
            && Time.timeAsDouble >= _resumeTime && Time.realtimeSinceStartupAsDouble >= _resumeRealtime
            && (_waitFor == null || _waitFor.Done);

        internal void Stop()
        {
            Done = true;
            Owner._coroutines.Remove(this);
        }

        // A coroutine that yielded this one goes on in the same frame, as in Unity.
        private void ResumeWaiters()
        {
            foreach (Coroutine waiter in EngineHost.Coroutines.ToArray())
            {
                if (waiter._waitFor == this && !waiter.Done)
                {
                    waiter.Step();
                }
            }
        }

        internal void Step()
        {
            WaitsForFixedUpdate = false;
            _waitFor = null;
            _resumeTime = 0;
            _resumeRealtime = 0;
            while (!Done)
            {
                IEnumerator top = _stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (System.Exception e)
                {
                    EngineHost.LogException(e);
                    Stop();
                    return;
                }
                if (!moved)
                {
                    _stack.Pop();
                    if (_stack.Count == 0)
                    {
                        Stop();
                        ResumeWaiters();
                    }
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        _stack.Push(nested);
                        continue;
                    case Coroutine other when other.Done:
                        continue;
                    case Coroutine other:
                        _waitFor = other;
                        break;
                    case WaitForSeconds wait:
                        _resumeTime = Time.timeAsDouble + wait.Seconds;
                        break;
                    case WaitForSecondsRealtime wait:
                        _resumeRealtime = Time.realtimeSinceStartupAsDouble + wait.Seconds;
                        break;
                    case WaitForFixedUpdate _:
                        WaitsForFixedUpdate = true;
                        break;
                }
                _resumeFrame = Time.frameCount + 1;
                return;
            }
        }
    }
}
