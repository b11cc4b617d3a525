// Stand-in for Unity's player loop: the host calls Frame/Run to run frames; it also tracks every object,
// the lifecycle messages, deferred destruction and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Each frame is exactly one sixtieth of a second, so deltaTime and the clocks advance by
        /// that fixed amount rather than by real elapsed time as in Unity. For example, Run(0.5f)
        /// runs Math.Round(30) = 30 frames, fewer if Quit is called first.
        /// </summary>
        internal const float FrameSeconds = 1f / 60f;

        internal static readonly List<GameObject> AllObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<(Object Target, double Due)> _destroys = new List<(Object, double)>();
        private static List<MonoBehaviour> _deferred;

        public static bool QuitRequested { get; internal set; }

        public static event Action OnReset;

        // Raised near the end of each frame (after LateUpdate); Input clears its one-frame state here.
        internal static event Action FrameEnded;

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time._realtime += FrameSeconds;
            Time._deltaTime = FrameSeconds * Time.timeScale;
            Time._time += Time._deltaTime;
            while (Time._fixedTime + Time.fixedDeltaTime <= Time._time + 1e-7)
            {
                Time._fixedTime += Time.fixedDeltaTime;
                Time._inFixedStep = true;
                RunStarts();
                Send("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                foreach (Coroutine coroutine in Coroutines.ToArray())
                {
                    if (coroutine.WaitsForFixedUpdate && !coroutine.Done)
                    {
                        coroutine.Step();
                    }
                }
                Time._inFixedStep = false;
            }
            RunStarts();
            Send("Update");
            foreach (Coroutine coroutine in Coroutines.ToArray())
            {
                if (coroutine.Ready)
                {
                    coroutine.Step();
                }
            }
            Coroutines.RemoveAll(c => c.Done);
            RunInvokes();
            Send("LateUpdate");
            FrameEnded?.Invoke();
            RunDestroys(false);
            SceneManager.LoadPending();
        }

        public static void Reset()
        {
            foreach (GameObject go in AllObjects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            AllObjects.Clear();
            Behaviours.Clear();
            Coroutines.Clear();
            _destroys.Clear();
            _deferred = null;
            SceneManager.ResetScenes();
            Time.Reset();
            FrameEnded?.Invoke();
            Resources.ClearCache();
            PlayerPrefs.Reload();
            QuitRequested = false;
            OnReset?.Invoke();
        }

        internal static void LogException(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // Scene loads: while the sceneLoaded handlers run, Awake/OnEnable wait; then all run in creation order.
        internal static void BeginDeferring()
        {
            _deferred = new List<MonoBehaviour>();
        }

        internal static void EndDeferring()
        {
            List<MonoBehaviour> deferred = _deferred;
            _deferred = null;
            foreach (MonoBehaviour behaviour in deferred)
            {
                Activate(behaviour);
            }
            RunDestroys(true);
        }

        internal static void ComponentAdded(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                Behaviours.Add(behaviour);
                if (component.gameObject.activeInHierarchy)
                {
                    Activate(behaviour);
                }
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            List<MonoBehaviour> affected = new List<MonoBehaviour>();
            CollectAffected(go, affected);
            foreach (MonoBehaviour behaviour in affected)
            {
                if (nowActive)
                {
                    Activate(behaviour);
                }
                else
                {
                    behaviour.StopAllCoroutines();
                    Deactivate(behaviour);
                }
            }
        }

        internal static void EnabledChanged(Behaviour component)
        {
            if (!(component is MonoBehaviour behaviour) || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (behaviour.enabled)
            {
                Activate(behaviour);
            }
            else
            {
                Deactivate(behaviour);
            }
        }

        private static void CollectAffected(GameObject go, List<MonoBehaviour> affected)
        {
            affected.AddRange(go._components.OfType<MonoBehaviour>());
            foreach (Transform child in go.transform._children)
            {
                if (child.gameObject.activeSelf)
                {
                    CollectAffected(child.gameObject, affected);
                }
            }
        }

        private static void Activate(MonoBehaviour behaviour)
        {
            if (behaviour._destroyed || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (_deferred != null)
            {
                _deferred.Add(behaviour);
                return;
            }
            if (!behaviour._awoken)
            {
                behaviour._awoken = true;
                behaviour.SendMessageByName("Awake");
            }
            if (behaviour.enabled && !behaviour._live && !behaviour._destroyed && behaviour.gameObject.activeInHierarchy)
            {
                behaviour._live = true;
                behaviour.SendMessageByName("OnEnable");
            }
        }

        private static void Deactivate(MonoBehaviour behaviour)
        {
            if (behaviour._live)
            {
                behaviour._live = false;
                behaviour.SendMessageByName("OnDisable");
            }
        }

        private static void RunStarts()
        {
            foreach (MonoBehaviour behaviour in Behaviours.ToArray())
            {
                if (behaviour._live && !behaviour._started && !behaviour._destroyPending)
                {
                    behaviour._started = true;
                    behaviour.SendMessageByName("Start");
                }
            }
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours.ToArray())
            {
                if (behaviour._live && behaviour._started)
                {
                    behaviour.SendMessageByName(message);
                }
            }
        }

        // Sends a message to every enabled behaviour of an active object (physics callbacks).
        internal static void SendToObject(GameObject go, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in go._components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour._live)
                {
                    behaviour.SendMessageByName(message, argument);
                }
            }
        }

        private static void RunInvokes()
        {
            foreach (MonoBehaviour behaviour in Behaviours.ToArray())
            {
                foreach (InvokeTimer timer in behaviour._invokes.ToArray())
                {
                    if (timer.Due <= Time.timeAsDouble && behaviour._invokes.Remove(timer) && !behaviour._destroyed)
                    {
                        CallInvoked(behaviour, timer.MethodName);
                    }
                }
            }
        }

        private static void CallInvoked(MonoBehaviour behaviour, string methodName)
        {
            if (!behaviour.SendMessageByName(methodName))
            {
                Console.WriteLine("Trying to Invoke method: " + behaviour.GetType().Name + "." + methodName + " couldn't be called.");
            }
        }

        // Destruction: Destroy waits until the end of the frame (or its delay); DestroyImmediate is at once.
        internal static void ScheduleDestroy(Object target, float delay)
        {
            if (target == null)
            {
                return;
            }
            if (delay <= 0f)
            {
                target._destroyPending = true;
                if (target is GameObject go)
                {
                    go.GetComponentsInChildren<MonoBehaviour>(true).ToList().ForEach(b => b._destroyPending = true);
                }
            }
            _destroys.Add((target, Time.timeAsDouble + delay));
        }

        private static void RunDestroys(bool onlyImmediate)
        {
            foreach ((Object target, double due) in _destroys.ToArray())
            {
                if (due <= Time.timeAsDouble && (!onlyImmediate || target._destroyPending))
                {
                    _destroys.Remove((target, due));
                    DestroyNow(target);
                }
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (target == null)
            {
                return;
            }
            if (target is GameObject go)
            {
                if (go.transform.parent != null)
                {
                    go.transform.parent._children.Remove(go.transform);
                }
                DestroyTree(go);
            }
            else if (target is Component component)
            {
                DestroyComponent(component);
                component.gameObject._components.Remove(component);
            }
            else
            {
                target._destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform._children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
            foreach (Component component in go._components.ToArray())
            {
                DestroyComponent(component);
            }
            go._destroyed = true;
            AllObjects.Remove(go);
        }

        private static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                Deactivate(behaviour);
                if (behaviour._awoken)
                {
                    behaviour.SendMessageByName("OnDestroy");
                }
                behaviour.StopAllCoroutines();
                behaviour.CancelInvoke();
                Behaviours.Remove(behaviour);
            }
            component._destroyed = true;
        }
    }
}
