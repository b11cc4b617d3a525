// Stand-in for UnityEngine.MonoBehaviour: messages by name, coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        internal readonly List<Coroutine> _coroutines = new List<Coroutine>();
        internal readonly List<InvokeTimer> _invokes = new List<InvokeTimer>();
        internal bool _awoken;
        internal bool _live;
        internal bool _started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Console.WriteLine("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            _coroutines.Add(coroutine);
            EngineHost.Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine?.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            _coroutines.Find(c => c.Root == routine)?.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                coroutine.Stop();
            }
        }

        public void Invoke(string methodName, float time)
        {
            _invokes.Add(new InvokeTimer(this, methodName, Time.timeAsDouble + time));
        }

        public void CancelInvoke()
        {
            _invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            _invokes.RemoveAll(i => i.MethodName == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return _invokes.Exists(i => i.MethodName == methodName);
        }

        // Calls the named method of the runtime type (or a base), whatever its access; false when there is none.
        internal bool SendMessageByName(string methodName, params object[] args)
        {
            MethodInfo method = FindMethod(GetType(), methodName);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                EngineHost.LogException(e.InnerException);
            }
            return true;
        }

        internal static MethodInfo FindMethod(Type type, string methodName)
        {
            if (_methods.TryGetValue((type, methodName), out MethodInfo found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = Array.Find(t.GetMethods(flags), m => m.Name == methodName && m.GetParameters().Length <= 1);
            }
            _methods[(type, methodName)] = found;
            return found;
        }
    }

    internal sealed class InvokeTimer
    {
        public readonly MonoBehaviour Owner;
        public readonly string MethodName;
        public readonly double Due;

        public InvokeTimer(MonoBehaviour owner, string methodName, double due)
        {
            Owner = owner;
            MethodName = methodName;
            Due = due;
        }
    }
}
