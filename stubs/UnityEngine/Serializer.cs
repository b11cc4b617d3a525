// Stand-in for what Unity's serializer guarantees: serialized fields are never null after creation.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Serializer
    {
        private const BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Public or [SerializeField] fields of the type and its bases, as Unity serializes them.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(Flags))
                {
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute)))
                    {
                        yield return field;
                    }
                }
            }
        }

        internal static void FillDefaults(object target)
        {
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                if (field.GetValue(target) != null)
                {
                    continue;
                }
                Type type = field.FieldType;
                if (type == typeof(string))
                {
                    field.SetValue(target, "");
                }
                else if (type.IsArray)
                {
                    field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                }
                else if ((type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    || (typeof(UnityEventBase).IsAssignableFrom(type) && !type.IsAbstract))
                {
                    field.SetValue(target, Activator.CreateInstance(type));
                }
            }
        }
    }
}
