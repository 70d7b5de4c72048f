/*
 * Configures the Lua file loader and lets Lua code be read from AssetBundles: constructing it
 * registers the instance and takes bundle mode from AppConst.LuaBundleMode, and AddBundle loads a
 * bundle through ResourceManager and adds it to the loader's search list.
 */
using UnityEngine;
using LuaInterface;

namespace LuaFramework
{
    public class LuaLoader : LuaFileUtils
    {
        public LuaLoader()
        {
            instance = this;
            beZip = AppConst.LuaBundleMode;
        }

        /// <summary>
        /// Strips ".assetBundle" and lowercases the name before registering, e.g.
        /// "Lua_Main.assetBundle" becomes "lua_main"; createOK runs whether or not the bundle was
        /// found.
        /// </summary>
        public void AddBundle(string bundleName,System.Action createOK)
        {
            Singleton<ResourceManager>.Instance.CreateResource(bundleName, (id, param) =>
            {
                var theAssetBundle = Singleton<ResourceManager>.Instance.GetResourceBundle(bundleName);
                if (theAssetBundle != null)
                {
                    //因服务器自己创建的assetbundle  缺少Hash等参数  为让Assetbundle可以自动修改名字   之前自动资源处理时已经替换为ab结尾 且没有扩展名 导致错误
                    bundleName = bundleName.Replace(".assetBundle", string.Empty);
                    AddSearchBundle(bundleName.ToLower(), theAssetBundle);
                }
                else
                {
                    Debug.LogError("添加打入Lua代码的AssetBundle  error bundleName " + bundleName);
                }
                if(createOK != null)
                {
                    createOK();
                }
            });
        }

        public override byte[] ReadFile(string fileName)
        {
            return base.ReadFile(fileName);
        }

    }
}
