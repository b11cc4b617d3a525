// Stand-in for Unity's Instantiate: copies a GameObject tree with its components' field values, pointing
// references to objects inside the copied tree at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            // An original that is neither a GameObject nor a Component throws InvalidCastException
            // here, while Unity's Instantiate also copies other objects such as ScriptableObjects.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(source, map);
            root.name = source.name + "(Clone)";
            if (parent != null)
            {
                root.transform.SetParent(parent, worldPositionStays);
            }
            if (position.HasValue)
            {
                root.transform.position = position.Value;
                root.transform.rotation = rotation.Value;
            }
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map, pair.Key.GetType().Assembly == typeof(Object).Assembly);
                }
            }
            foreach (MonoBehaviour behaviour in root.GetComponentsInChildren<MonoBehaviour>(true))
            {
                EngineHost.ComponentAdded(behaviour);
            }
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            copy.SetActiveSilently(source.activeSelf);
            copy.tag = source.tag;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source._components.Skip(1))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.AttachClone(clone);
                if (component is Behaviour behaviour)
                {
                    ((Behaviour)clone).SetEnabledSilently(behaviour.enabled);
                }
                map[component] = clone;
            }
            foreach (Transform child in source.transform._children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        // Engine components keep their state in private fields, so all of theirs are copied; game scripts
        // get their serialized fields, as Unity's Instantiate does.
        private static void CopyFields(object source, object target, Dictionary<Object, Object> map, bool allFields)
        {
            IEnumerable<FieldInfo> fields = allFields ? EngineFields(source.GetType()) : Serializer.SerializedFields(source.GetType());
            foreach (FieldInfo field in fields)
            {
                field.SetValue(target, CopyValue(field.GetValue(source), map));
            }
        }

        private static IEnumerable<FieldInfo> EngineFields(Type type)
        {
            for (Type t = type; t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(Flags))
                {
                    if (!field.IsInitOnly)
                    {
                        yield return field;
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object unityObject:
                    return map.TryGetValue(unityObject, out Object mapped) ? mapped : unityObject;
                case UnityEventBase unityEvent:
                    // A UnityEvent field becomes a new empty event, so the clone gets none of the
                    // original's listeners; Unity copies the event's persistent listeners set in
                    // the inspector.
                    return Activator.CreateInstance(unityEvent.GetType());
                case Array array:
                    Array arrayCopy = (Array)array.Clone();
                    for (int i = 0; i < arrayCopy.Length; i++)
                    {
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
                    }
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        listCopy.Add(CopyValue(item, map));
                    }
                    return listCopy;
                default:
                    return value;
            }
        }
    }
}
