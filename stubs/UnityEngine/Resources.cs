// Stand-in for UnityEngine.Resources: Load<T>(path) reads Resources/<path>.json beside the program into a
// new asset made as ScriptableObject.CreateInstance makes one, fields set by name and named after the file;
// every later load returns that same object until EngineHost.Reset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (_cache.TryGetValue(path, out Object cached))
            {
                return cached as T;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            Serializer.FillDefaults(asset);
            asset.name = Path.GetFileName(path);
            using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file)))
            {
                foreach (JsonProperty property in document.RootElement.EnumerateObject())
                {
                    FieldInfo field = typeof(T).GetField(property.Name, FieldFlags);
                    if (field != null)
                    {
                        field.SetValue(asset, property.Value.Deserialize(field.FieldType));
                    }
                }
            }
            _cache[path] = asset;
            return asset;
        }

        // Called by EngineHost.Reset.
        internal static void ClearCache()
        {
            _cache.Clear();
        }
    }
}
