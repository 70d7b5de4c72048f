// Stand-in for UnityEngine's Resources (plain .NET: real files under Assets/Resources give TextAssets, missing art gives named placeholders).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static partial class Resources
    {
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        // Hears each blank prefab placeholder as it is made (the host gives it the parts the game
        // finds by name in the missing art).
        public static Action<GameObject> PlaceholderMade;

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            string key = systemTypeInstance.FullName + "|" + path;
            Object cached;
            if (cache.TryGetValue(key, out cached) && cached != null)
            {
                return cached;
            }
            Object asset = LoadFromDisk(path, systemTypeInstance);
            if (asset != null)
            {
                cache[key] = asset;
            }
            return asset;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.progress = 1f;
            operation.isDone = true;
            return operation;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(cache))
            {
                if (ReferenceEquals(pair.Value, assetToUnload))
                {
                    cache.Remove(pair.Key);
                }
            }
        }

        private static Object LoadFromDisk(string path, Type type)
        {
            string name = Path.GetFileName(path.TrimEnd('/'));
            string file = FindFile(Path.Combine(Application.dataPath, "Resources", path));
            if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
            {
                string extension = Path.GetExtension(file).ToLowerInvariant();
                if (extension == ".bytes" || extension == ".txt" || extension == ".lua")
                {
                    return new TextAsset(name, File.ReadAllBytes(file));
                }
            }
            // Tables, scripts and version files are not art: a missing one stays missing.
            string lower = name.ToLowerInvariant();
            if (lower.EndsWith("_txtpkg") || lower.EndsWith("_luapkg") || lower.EndsWith("_versionpkg"))
            {
                return null;
            }
            // A texture, icon or sound asked for without a type gets a placeholder of its kind.
            if (type == typeof(Object) && (lower.EndsWith("_texpkg") || lower.EndsWith("_iconpkg")))
            {
                return Placeholder(name, typeof(Texture2D));
            }
            if (type == typeof(Object) && (lower.EndsWith("_soundpkg") || lower.EndsWith("_musicpkg")))
            {
                return Placeholder(name, typeof(AudioClip));
            }
            return Placeholder(name, type);
        }

        private static string FindFile(string basePath)
        {
            string folder = Path.GetDirectoryName(basePath);
            string stem = Path.GetFileName(basePath);
            if (string.IsNullOrEmpty(stem) || !Directory.Exists(folder))
            {
                return null;
            }
            foreach (string candidate in Directory.GetFiles(folder, stem + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(candidate) == stem && !candidate.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                {
                    return candidate;
                }
            }
            return null;
        }

        internal static Object Placeholder(string name, Type type)
        {
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                GameObject prefab = new GameObject(name, false);
                if (PlaceholderMade != null)
                {
                    PlaceholderMade(prefab);
                }
                return prefab;
            }
            if (type == typeof(Texture) || type == typeof(Texture2D))
            {
                return new Texture2D(name);
            }
            if (type == typeof(Material))
            {
                Material material = new Material(Shader.Find("Standard"));
                material.name = name;
                return material;
            }
            if (type == typeof(TextAsset) || !typeof(Object).IsAssignableFrom(type) || type.IsAbstract || typeof(Component).IsAssignableFrom(type)
                || type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
