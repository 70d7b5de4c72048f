// Stand-in for ToLua's LuaFileUtils: finds and reads .lua files in added bundles (zip mode) and on disk in its search paths.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        protected static LuaFileUtils instance = null;
        public bool beZip = false;
        private readonly List<string> searchPaths = new List<string>();
        private readonly Dictionary<string, AssetBundle> zipMap = new Dictionary<string, AssetBundle>();

        public LuaFileUtils()
        {
            instance = this;
        }

        public static LuaFileUtils Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LuaFileUtils();
                }
                return instance;
            }
        }

        public void AddSearchPath(string path)
        {
            if (!searchPaths.Contains(path))
            {
                searchPaths.Add(path);
            }
        }

        public void AddSearchBundle(string name, AssetBundle bundle)
        {
            zipMap[name] = bundle;
        }

        // In zip mode a bundle whose main text asset is named after the file serves it first.
        public virtual byte[] ReadFile(string fileName)
        {
            if (beZip)
            {
                string assetName = fileName.EndsWith(".lua") ? fileName.Substring(0, fileName.Length - 4) : fileName;
                assetName = assetName.Substring(assetName.LastIndexOfAny(new char[] { '.', '/' }) + 1);
                foreach (AssetBundle bundle in zipMap.Values)
                {
                    TextAsset text = bundle.mainAsset as TextAsset;
                    if (text != null && (text.name == assetName || text.name == assetName + ".lua"))
                    {
                        return text.bytes;
                    }
                }
            }
            string path = FindFile(fileName);
            return path == null ? null : File.ReadAllBytes(path);
        }

        // "a.b" and "a.b.lua" both mean a/b.lua under one of the search paths.
        internal string FindFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            if (Path.IsPathRooted(fileName) && File.Exists(fileName))
            {
                return fileName;
            }
            if (fileName.EndsWith(".lua"))
            {
                fileName = fileName.Substring(0, fileName.Length - 4);
            }
            fileName = fileName.Replace('.', '/') + ".lua";
            foreach (string dir in searchPaths)
            {
                string path = Path.Combine(dir, fileName);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return null;
        }
    }
}
