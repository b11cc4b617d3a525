// Stand-in for UnityEngine.Events: UnityEvent with no, one or four arguments and the UnityAction delegates.
// As in Unity, a listener whose target object has been destroyed is skipped.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    public abstract class UnityEventBase
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly List<Delegate> _listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            _listeners.Clear();
        }

        protected void AddDelegate(Delegate listener)
        {
            _listeners.Add(listener);
        }

        // A copy of the listeners whose targets still live, so listeners added during Invoke are safe.
        protected List<T> LiveListeners<T>() where T : Delegate
        {
            List<T> live = new List<T>();
            foreach (Delegate listener in _listeners.ToArray())
            {
                if (IsAlive(listener.Target))
                {
                    live.Add((T)listener);
                }
            }
            return live;
        }

        // A target is dead when it is a destroyed Object, or a compiler closure whose captured `this`
        // (directly or through an enclosing closure) is a destroyed Object.
        private static bool IsAlive(object target)
        {
            if (target is Object unityObject)
            {
                return unityObject != null;
            }
            if (target == null)
            {
                return true;
            }
            foreach (FieldInfo field in target.GetType().GetFields(FieldFlags))
            {
                if (field.Name == "<>4__this" && field.GetValue(target) is Object owner && owner == null)
                {
                    return false;
                }
                if (field.Name.StartsWith("CS$<>8__locals") && !IsAlive(field.GetValue(target)))
                {
                    return false;
                }
            }
            return true;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddDelegate(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in LiveListeners<UnityAction>())
            {
                listener();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddDelegate(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in LiveListeners<UnityAction<T0>>())
            {
                listener(arg0);
            }
        }
    }

    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call)
        {
            AddDelegate(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            foreach (UnityAction<T0, T1, T2, T3> listener in LiveListeners<UnityAction<T0, T1, T2, T3>>())
            {
                listener(arg0, arg1, arg2, arg3);
            }
        }
    }
}
