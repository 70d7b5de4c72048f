// Stand-in for UnityEngine's AssetBundle (plain .NET: a bundle over a real file's bytes; text files give a TextAsset, anything else named placeholders).
using System;
using System.IO;

namespace UnityEngine
{
    public partial class AssetBundle : Object
    {
        private readonly byte[] data;
        private readonly string assetName;
        private Object main;

        internal AssetBundle(string fileName, byte[] bytes)
        {
            name = fileName;
            assetName = Path.GetFileNameWithoutExtension(fileName);
            data = bytes ?? new byte[0];
        }

        public Object mainAsset
        {
            get
            {
                if (main == null && !destroyed)
                {
                    main = TextAsset.LooksLikeText(data) ? new TextAsset(assetName, data) : new GameObject(assetName, false);
                }
                return main;
            }
        }

        // Built art (UI, models, effects, scenes ...): not tables, scripts or version files.
        internal static bool IsArt(string path)
        {
            string extension = Path.GetExtension(path).ToLowerInvariant();
            string lower = Path.GetFileNameWithoutExtension(path).ToLowerInvariant();
            return (extension == ".assetbundle" || extension == ".unity3d")
                && !lower.EndsWith("_txtpkg") && !lower.EndsWith("_luapkg") && !lower.EndsWith("_versionpkg");
        }

        internal static AssetBundle Placeholder(string fileName)
        {
            AssetBundle placeholder = new AssetBundle(fileName, null);
            string lower = placeholder.assetName.ToLowerInvariant();
            // Of the same kind as the Resources placeholder for the name: a sound, a texture or a blank object.
            placeholder.main = Resources.Placeholder(placeholder.assetName, lower.EndsWith("_soundpkg") || lower.EndsWith("_musicpkg") ? typeof(AudioClip)
                : lower.EndsWith("_texpkg") || lower.EndsWith("_iconpkg") ? typeof(Texture2D) : typeof(GameObject));
            return placeholder;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects && main != null)
            {
                DestroyImmediate(main);
            }
            main = null;
            destroyed = true;
        }
    }
}
