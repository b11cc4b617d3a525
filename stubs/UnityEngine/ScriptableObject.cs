// Stand-in for UnityEngine.ScriptableObject: data assets made by CreateInstance with serializer defaults.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            Serializer.FillDefaults(asset);
            return asset;
        }
    }
}
