/*
 * Holds the framework's compile-time switches and names, and builds the framework root path from
 * the Unity data path plus the application name.
 */
using UnityEngine;

namespace LuaFramework {
    public class AppConst 
    {
        public const bool LuaByteMode = false;                       //Lua字节码模式-默认关闭 
        public static bool LuaBundleMode = false;                    //Lua代码AssetBundle模式

        public const int TimerInterval = 1;
        public const string AppName = "LuaFramework";               //应用程序名称
        public const string LuaTempDir = "LuaTemp/";                //临时目录
        /// <summary>
        /// Evaluates to "LuaFramework_".
        /// </summary>
        public const string AppPrefix = AppName + "_";              //应用程序前缀
        
        /// <summary>
        /// 框架根目录
        /// </summary>
        public static string FrameworkRoot {
            get {
                // Appends "/LuaFramework" to Application.dataPath on each read.
                return Application.dataPath + "/" + AppName;
            }
        }
    }
}
