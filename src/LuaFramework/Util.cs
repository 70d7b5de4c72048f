/*
 * Static helpers shared by game code and scripts: calling a script function through the LuaManager
 * registered as "LuaScriptMgr", freeing memory on the managed, engine and script sides, converting
 * values, checking that script sources exist, and hashing strings.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// 框架工具：调用脚本函数、内存清理、类型转换、环境检查和 md5
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Calls module.func in the script VM; null when the VM is not up or the function is
        /// missing.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            if (manager == null)
            {
                return null;
            }
            // The names are joined with a dot, so ("Game", "Start") calls "Game.Start".
            return manager.CallFunction(module + "." + func, args);
        }

        public static void ClearMemory()
        {
            GC.Collect();
            // UnloadUnusedAssets starts an asynchronous unload, and this method does not wait for
            // it.
            Resources.UnloadUnusedAssets();
            LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            if (manager != null)
            {
                manager.LuaGC();
            }
        }

        public static int Int(object o)
        {
            // Convert.ToInt32 rounds a double to the nearest integer with halves to even (2.5
            // gives 2, 3.5 gives 4), returns 0 for null and throws on text that is not a number.
            return Convert.ToInt32(o);
        }

        /// <summary>
        /// Outside the bundle mode the script sources must be on disk.
        /// </summary>
        public static bool CheckEnvironment()
        {
            string luaPath = Application.dataPath + "/BuildResData/ResLua";
            // In bundle mode the folder is not checked.
            if (!AppConst.LuaBundleMode && !Directory.Exists(luaPath))
            {
                Debug.LogError("Lua scripts not found: " + luaPath);
                return false;
            }
            return true;
        }

        public static string md5(string source)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(source));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits, so the 16-byte MD5 hash
                    // becomes 32 characters.
                    sb.Append(hash[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
