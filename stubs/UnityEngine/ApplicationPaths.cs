// Stand-in for UnityEngine's Application paths, platform, version, frame rate, levels and OpenURL (plain .NET, no engine).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public static partial class Application
    {
        private static readonly Dictionary<string, int> levelIndices = new Dictionary<string, int>();
        private static readonly List<string> openedUrls = new List<string>();
        private static string pendingLevel;
        private static AsyncOperation pendingOperation;
        private static string currentLevelName = string.Empty;

        /// <summary>
        /// Fixed at LinuxPlayer whatever the host, unlike Unity.
        /// </summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static string dataPath
        {
            get { return Path.Combine(Directory.GetCurrentDirectory(), "Assets").Replace('\\', '/'); }
        }

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        /// <summary>
        /// A Persistent folder in the working directory, not Unity's per-platform user folder.
        /// </summary>
        public static string persistentDataPath
        {
            get { return EnsureFolder(Path.Combine(Directory.GetCurrentDirectory(), "Persistent")); }
        }

        public static string temporaryCachePath
        {
            get { return EnsureFolder(Path.Combine(Directory.GetCurrentDirectory(), "Temp")); }
        }

        public static string version
        {
            get { return "1.0"; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static bool isLoadingLevel
        {
            get { return pendingLevel != null; }
        }

        public static int loadedLevel { get; private set; }

        public static string loadedLevelName
        {
            get { return currentLevelName; }
        }

        internal static IList<string> OpenedUrls
        {
            get { return openedUrls; }
        }

        /// <summary>
        /// Only records the URL, where Unity opens it, such as in a browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            openedUrls.Add(url);
        }

        public static void LoadLevel(string name)
        {
            RequestLevel(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return RequestLevel(name);
        }

        /// <summary>
        /// Numbers names in first-seen order from 1 (first new name 1, next 2), not by Unity's
        /// Build Settings order.
        /// </summary>
        internal static int LevelIndex(string name)
        {
            int index;
            if (!levelIndices.TryGetValue(name, out index))
            {
                index = levelIndices.Count + 1;
                levelIndices[name] = index;
            }
            return index;
        }

        internal static AsyncOperation RequestLevel(string name)
        {
            LevelIndex(name);
            pendingLevel = name;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        internal static void FinishPendingLevel()
        {
            if (pendingLevel == null)
            {
                return;
            }
            AsyncOperation operation = pendingOperation;
            if (!operation.allowSceneActivation)
            {
                operation.progress = 0.9f;
                return;
            }
            string name = pendingLevel;
            pendingLevel = null;
            pendingOperation = null;
            foreach (GameObject root in GameObject.rootObjects.ToArray())
            {
                if (!root.dontDestroyOnLoad)
                {
                    Object.DestroyImmediate(root);
                }
            }
            currentLevelName = name;
            loadedLevel = LevelIndex(name);
            operation.progress = 1f;
            operation.isDone = true;
            EngineLoop.Broadcast("OnLevelWasLoaded", loadedLevel);
        }

        internal static void ResetLevels()
        {
            pendingLevel = null;
            pendingOperation = null;
            currentLevelName = string.Empty;
            loadedLevel = 0;
        }

        private static string EnsureFolder(string path)
        {
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }
    }
}
