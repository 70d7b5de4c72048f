/*
 * Starts a Lua virtual machine inside a Unity component and runs the Lua game entry point once its
 * scripts are reachable. Awake creates the state and the native libraries, Start sets the search
 * paths and then queues the script bundles. Each finished bundle calls back to bump a shared
 * counter, and when all ten have arrived the VM starts, a looper component is attached and the
 * "Game" script runs. A relogin path reloads two bundles with the same counter, and Close tears
 * down the looper and the state.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaFramework;

namespace LuaFramework {
    public class LuaManager : Manager
    {
        LuaInterface.LuaState lua;
        private LuaLoader loader;
        private LuaLooper loop = null;
        /// <summary>
        /// Counts finished bundle loads and is shared by the startup and relogin paths; each path
        /// resets it to 0 before queuing its bundles.
        /// </summary>
        private int LualoadIndex = 0;
        private System.Action reloadback = null;
        public LuaManager()
        {
            
        }
        public static List<string> LuadataList = new List<string>();

        public LuaInterface.LuaState GetLuaState()
        {
            return lua;
        }
        void Awake() {
            loader = new LuaLoader();
            lua = new LuaInterface.LuaState();
            this.OpenLibs();
            // OpenCJson leaves the _LOADED table on the stack, so the stack is cleared here before
            // the bindings are registered.
            lua.LuaSetTop(0);
            LuaBinder.Bind(lua);
            LuaCoroutine.Register(lua, this);
        }

        void Start()
        {
            OnResourceInited();
        }

        /// <summary>
        /// 资源初始化结束
        /// </summary>
        public void OnResourceInited() {
            this.LuaManager.InitStart();

        }
        public void InitStart() {
            InitLuaPath();
            InitLuaBundle();
        }
        public void InitLuaBundleOK()
        {
            try
            {
                     // The order matters: the VM starts, the looper is attached, and only then
                     // does Game run and receive OnInitOK.
                     lua.Start();    //启动LUAVM
                     this.StartLooper();
                     this.LuaManager.DoFile("Game");          //加载游戏
                     Util.CallMethod("Game", "OnInitOK");     //初始化完成
              
            }
            catch (System.Exception e)
            {
                // A failure is only logged, so the manager stays alive with a half-started VM.
                UnityEngine.Debug.LogError("InitLuaBundleOK error "+e);
            }
        }
        void StartLooper() {
            loop = gameObject.AddComponent<LuaLooper>();
            loop.luaState = lua;
        }
        protected void OpenCJson()
        {
            // Pushes the registry's _LOADED table, which then sits at index -2 below each opened
            // module.
            lua.LuaGetField(LuaInterface.LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");

            lua.OpenLibs(LuaInterface.LuaDLL.luaopen_cjson);
            // Stores the value on top of the stack into _LOADED under "cjson" and pops it, so a
            // require of that name finds it.
            lua.LuaSetField(-2, "cjson");

            lua.OpenLibs(LuaInterface.LuaDLL.luaopen_cjson_safe);
            lua.LuaSetField(-2, "cjson.safe");
        }
        void StartMain()
        {
        }
        void OpenLibs()
        {
            lua.OpenLibs(LuaInterface.LuaDLL.luaopen_pb);
            lua.OpenLibs(LuaInterface.LuaDLL.luaopen_sproto_core);
            lua.OpenLibs(LuaInterface.LuaDLL.luaopen_protobuf_c);
            lua.OpenLibs(LuaInterface.LuaDLL.luaopen_lpeg);
            lua.OpenLibs(LuaInterface.LuaDLL.luaopen_bit);
            lua.OpenLibs(LuaInterface.LuaDLL.luaopen_socket_core);
            this.OpenCJson();
        }
        /// <summary>
        /// 初始化Lua代码加载路径
        /// </summary>
        void InitLuaPath()
        {
            
                  string rootPath = AppConst.FrameworkRoot;
                  lua.AddSearchPath(rootPath + "/ToLua/Lua");
                  lua.AddSearchPath(rootPath + "/ToLua/protobuf");

                  lua.AddSearchPath(Application.dataPath + "/BuildResData/ResLua/message");
                  lua.AddSearchPath(Application.dataPath + "/BuildResData/ResLua/UILogic");
                  lua.AddSearchPath(Application.dataPath + "/BuildResData/ResLua/SvnVersion");
                  lua.AddSearchPath(FilePath.GetDataFilePath("ResTxt"));
            

        }

        /// <summary>
        /// 加载Lua资源包
        /// </summary>
        void InitLuaBundle()
        {
            // When bundles are not zipped, nothing needs loading and the VM starts at once.
            if (loader.beZip)
            {
                // Ten bundles are queued below, and each completion calls loadLuaIndex, which
                // waits for a count of 10.
                LualoadIndex = 0;
                loader.AddBundle("lua_message_luapkg", this.loadLuaIndex);
                loader.AddBundle("lua_uilogic_luapkg", this.loadLuaIndex);
                loader.AddBundle("lua_luapkg", this.loadLuaIndex);
                loader.AddBundle("lua_lpeg_luapkg", this.loadLuaIndex);
                loader.AddBundle("lua_system_luapkg", this.loadLuaIndex);
                loader.AddBundle("lua_system_reflection_luapkg", this.loadLuaIndex);
                loader.AddBundle("lua_unityengine_luapkg", this.loadLuaIndex);
                loader.AddBundle("lua_misc_luapkg", this.loadLuaIndex);
                loader.AddBundle("lua_cjson_luapkg", this.loadLuaIndex);
                loader.AddBundle("lua_svnversion_luapkg", this.loadLuaIndex);

            }
            else {
                this.InitLuaBundleOK();
            }
        }


        /// <summary>
        /// 重登录
        /// </summary>
        public void ReLoadLuabundle(System.Action back)
        {
            this.reloadback = back;
            // Two bundles are reloaded below, matching the threshold of 2 in reLoadIndex.
            LualoadIndex = 0;
            //删除资源
            ResourceManager.Instance.ReleaseResource("lua_message_luapkg");
            ResourceManager.Instance.ReleaseResource("lua_uilogic_luapkg");
            // Both managers drop the old bundle before it is queued again, so a fresh copy is
            // loaded.
            AssetManager.Instance.ForceRemoveResource("lua_message_luapkg");
            AssetManager.Instance.ForceRemoveResource("lua_uilogic_luapkg");

            //加载资源包
            loader.AddBundle("lua_message_luapkg", this.reLoadIndex);
            loader.AddBundle("lua_uilogic_luapkg", this.reLoadIndex);
        }

        /// <summary>
        /// 重加载版本号
        /// </summary>
        public void ReloadVersion() {
            ResourceManager.Instance.ReleaseResource("lua_svnversion_luapkg");
            AssetManager.Instance.ForceRemoveResource("lua_svnversion_luapkg");
            // The null callback keeps this load out of the shared counter.
            loader.AddBundle("lua_svnversion_luapkg", null);
        }

        /// <summary>
        /// Relogin
        /// </summary>
        private void reLoadIndex()
        {
            LualoadIndex++;
            // Example: after ReLoadLuabundle sets the count to 0, the second completion makes it 2
            // and the stored callback runs.
            if (LualoadIndex >= 2)
            {
                Debug.LogError("lua 重启");
                reloadback();
            }
        }

        public void loadLuaIndex()
        {
            LualoadIndex++;
            // Reaching 10 means every bundle queued in InitLuaBundle has reported back.
            if (LualoadIndex >= 10)
            {
                this.InitLuaBundleOK();
            }
        }
        /// <summary>
        /// 加载Lua文件
        /// </summary>
        public object[] DoFile(string filename)
        {
            return lua.DoFile(filename);
        }

        /// <summary>
        /// 执行Lua方法
        /// </summary>
        public object[] DoString(string str)
        {
            return lua.DoString(str, "LuaState.DoString");
        }

        /// <summary>
        /// 执行Lua方法
        /// </summary>
        public object[] CallFunction(string funcName, params object[] args)
        {
            LuaInterface.LuaFunction luafunc = lua.GetFunction(funcName, true);
            // A missing function gives null rather than an empty array, so callers must check for
            // it.
            if (luafunc != null)
            {
                return luafunc.Call(args);
            }
            return null;
        }

        /// <summary>
        /// 执行垃圾回收
        /// </summary>
        public void LuaGC()
        {
            // Requests a full collection cycle; the 0 is the unused data argument.
            lua.LuaGC(LuaInterface.LuaGCOptions.LUA_GCCOLLECT, 0);
        }


        /// <summary>
        /// 关闭资源
        /// </summary>
        public void Close()
        {
            if (loop != null) {
                loop.Destroy();
            }
            // The fields are cleared even when they were already null, so calling Close twice does
            // not dispose anything twice.
            loop = null;

            if (lua != null) {
                lua.Dispose();
            }
            lua = null;
            loader = null;
        }

        void OnDestroy()
        {
            // Closing through the LuaManager member releases the VM when the component is
            // destroyed.
            if (LuaManager != null)
            {
                LuaManager.Close();
            }
            Debug.Log("~GameManager was destroyed");
        }
    }
}
