/*
 * Runs the startup resource check and update loop. CheckResource stores the query URL and, after a
 * short timer, CheckResourceDownLoad either goes on to CheckClientAndRes when the local asset
 * bundle info file exists or asks the server for a full package and unpacks it. CheckClientAndRes
 * sends the binary and resource versions; CheckBack reads the returned ret code and either asks
 * Lua to show an update tip or calls CheckOrDownLoadNewVersion, which unpacks a waiting version
 * zip or downloads a newer one, and each success loops back into CheckClientAndRes. The loop ends
 * in ResourceCheckOK, which preloads resources and tells Lua. clientResVersion, serverResVersion
 * and serverUrl carry state between these asynchronous callbacks.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using LuaInterface;
using Assets.Scripts.Core.Utils.Text;
using Object = UnityEngine.Object;

/// <summary>
/// 资源更新相关
/// </summary>
public class UpdateManager:Singleton<UpdateManager>
{
	/// <summary>
	/// Query parameters are appended straight onto this value, so it must already end with the
	/// character that starts or continues a query string. When it is empty, CheckClientAndRes skips
	/// the server and finishes at once.
	/// </summary>
	private string UpdateResUrl = string.Empty;
    
    /// <summary>
    /// Set by the first UnZipResource call and never cleared here, so any later call returns
    /// without unpacking.
    /// </summary>
    private bool reUnzip = false;

    /// <summary>
    /// Zero means the version is not known yet, and CheckClientAndRes then asks GameToLuaInterface
    /// for it; after a successful download it takes the value of serverResVersion.
    /// </summary>
    private int clientResVersion = 0;
    private int clientRet = 0;

	/// <summary>
	/// Read from the version field of the check response. Zero, which ret code 4 forces, makes
	/// CheckOrDownLoadNewVersion skip any download.
	/// </summary>
	public int serverResVersion = 0;

    /// <summary>
    /// When set, ResourceCheckOK reloads the Lua bundle and clears the flag instead of notifying
    /// Lua through a timer.
    /// </summary>
    public static bool isRoadedLua = false;
    /// <summary>
    /// Static, so it lasts across checks in one process: the first ret 3 response shows the tip,
    /// and later ones go straight on to the version comparison.
    /// </summary>
    private static bool isShowSuggestUpdata = true;
    /// <summary>
    /// Holds name-to-hash pairs from the local info file, which stores them as name:hash entries
    /// joined by '#'.
    /// </summary>
    private Dictionary<string, string> localVersionData = new Dictionary<string, string>();
    
    /// <summary>
    /// Lets one failed unzip still continue into CheckClientAndRes so startup is not stuck.
    /// </summary>
    private bool isFifstUnZip = false;
    public void CheckResource(string url)
    {
		UpdateResUrl = url;
        
        TalkingDataManager.GetInstance().AddEvent(GlobalVariable.talkingdata_step_name,"1.启动客户端");
        TalkingDataManager.GetInstance().TDOnEvent(GlobalVariable.talkingdata_event_name);

		// The callback disposes its own timer, so the check runs once, half a second later.
		Singleton<TimerManager>.Instance.Schedule(0.5f,(Timer timer) =>
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
			CheckResourceDownLoad();
        },true);
    }
    

    private bool bcheckip = true;
    /// <summary>
    /// Download URL from the latest server response; it keeps its old value when a response lacks a
    /// url field, because that read is wrapped in a catch.
    /// </summary>
    private string serverUrl = string.Empty;
    private void CheckResourceDownLoad()
    {
        string tmpOutFile = FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Info_Name);
        // The info file marks an installed full package; without it the client asks for a full
        // package with res_version 0.
        if (FileUtils.FileExists(tmpOutFile))
        {
            CheckClientAndRes();
            return;
        }

        int bin_version = SvnVersion.SvnVersionID;
        // With bin_version 1234 the appended part reads
        // bin_version=1234&res_version=0&platform=ad.
        string str = UpdateResUrl + "bin_version=" + bin_version + "&res_version=" + 0;
		str += "&platform=ad";
        Debug.LogError("CheckResourceDownLoad=" + str);
        HttpHelpMono.GetInstance().HttpRequest(str, new StringGetBack(this.CheckResourceUnZip), new StringGetBack(this.checkErrorBack));
    }
    void CheckResourceUnZip(string info)
    {
        Debug.LogError("CheckResourceUnZip info=" + info);
       
        Dictionary<string, object> dic = Json.Deserialize(info) as Dictionary<string, object>;
        // The number is unboxed as Int64 before narrowing to int, so the parser must hand numbers
        // back as long; the ret key has to be present.
        clientRet = (System.Int32)((System.Int64)dic["ret"]);
        try
        {
            serverUrl = (string)dic["url"];
        }
        catch (Exception)
        {
        }
        Debug.LogError("serverUrl=" + serverUrl);
        string tmpZipFile = FilePath.GetDataFilePath("Resource.zip");
        string outFilePath = FilePath.GetDataFilePath(String.Empty);
        // Creates the folder of the target zip path so the download has somewhere to write.
        FileUtils.ensureFolder(tmpZipFile);
        CyritecInterface.GetInstance().ToSdkEvent(31, string.Empty);
        DownLoadHelper.GetInstance().StartDownload(serverUrl, tmpZipFile, outFilePath, (status) =>
        {
            if (status)
            {
                // This response's version field is never read, so serverResVersion is still 0 on a
                // first run, which makes CheckClientAndRes fetch the version from
                // GameToLuaInterface.
                this.clientResVersion = this.serverResVersion;
                // If the unpacked package supplied the info file, the delayed re-check goes on to
                // the version query; otherwise it loops back into CheckResourceDownLoad.
                Singleton<TimerManager>.Instance.Schedule(0.5f, (Timer timer) =>
                {
                    Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                    this.CheckClientAndRes();
                },true);
                CyritecInterface.GetInstance().ToSdkEvent(32, string.Empty);
            }
            else
            {
                Singleton<GameToLuaInterface>.Instance.CheckHttpError("通信エラーが確認されました。恐れ入りますが通信環境をご確認頂けます様、お願い申し上げます。");
                Debug.LogError("CheckAssetBundleResourceFromServer   server data error " + serverUrl);
            }
        }, sendLoadingEvent, bcheckip);
    }

    public void CheckClientAndRes()
    {
        string tmpOutFile = FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Info_Name);
	    // Guards the loop: without the info file, control returns to the full package download.
	    if (!FileUtils.FileExists(tmpOutFile))
	    {
	        CheckResourceDownLoad();
	        return;
	    }
        if (string.IsNullOrEmpty(this.UpdateResUrl))
        {
           ResourceCheckOK();
        }
        else
        {
            if (clientResVersion == 0)
            {
                clientResVersion = Singleton<GameToLuaInterface>.Instance.GetResVersion();
            }
            int bin_version = SvnVersion.SvnVersionID;
            Debug.LogError("clientResVersion=" + this.clientResVersion);
            String str = UpdateResUrl + "bin_version=" + bin_version + "&res_version=" + this.clientResVersion;
			str += "&platform=ad";
            Debug.LogError("url=" + str);
            HttpHelpMono.GetInstance().HttpRequest(str, new StringGetBack(this.CheckBack),new StringGetBack(this.checkErrorBack));
        }
    }
    /// <summary>
    /// Shared failure callback for both server queries; it hands a message to Lua through
    /// CheckHttpError and does not retry.
    /// </summary>
    private void checkErrorBack(string info)
    {
        Debug.LogError("checkErrorBack=" + info);
        Singleton<GameToLuaInterface>.Instance.CheckHttpError("ネットワークに接続されていません。");
    }
    void CheckBack(string info)
    {
        TalkingDataManager.GetInstance().AddEvent(GlobalVariable.talkingdata_step_name, "4.版本校验");
        TalkingDataManager.GetInstance().TDOnEvent(GlobalVariable.talkingdata_event_name);

        Debug.LogError("checkBack info=" + info);
       
        Dictionary<string, object> dic = Json.Deserialize(info) as Dictionary<string, object>;
        clientRet = (System.Int32)((System.Int64)dic["ret"]);

        try
        {
            // Both fields are optional: whichever read fails first leaves it and every later field
            // at the previous value.
            serverResVersion = (System.Int32)((System.Int64)dic["version"]);
            serverUrl = (string)dic["url"];
        }
        catch (Exception)
        {
        }
        Debug.LogError("clientRet=" + clientRet);
        // Ret 2 always shows the Lua update tip with the code. Ret 3 shows it only the first time
        // and afterwards continues with CheckOrDownLoadNewVersion. Ret 4 zeroes serverResVersion
        // so only a waiting local zip is unpacked, and any other code compares versions directly.
        if (clientRet == 2 || clientRet == 3)
        {
            if (clientRet == 3)
            {
                if (isShowSuggestUpdata == true)
                {
                    isShowSuggestUpdata = false;
                }
                else
                {
                    CheckOrDownLoadNewVersion();
                    return;
                }
            }
            Singleton<GameToLuaInterface>.Instance.ShowClientUpTip(clientRet);
        }
		else if(clientRet==4)
		{
			serverResVersion = 0;
			CheckOrDownLoadNewVersion();
		}
        else
        {
            CheckOrDownLoadNewVersion();
        }
    }
    /// <summary>
    /// 相同版本，检查是否有待解压的更新包，有则解压 
    /// 不相同则下载更新
    /// </summary>
    public void CheckOrDownLoadNewVersion()
    {
        // With equal versions or a server version of 0 nothing is downloaded; a client version of
        // 57 looks for a waiting 57.zip.
        if (clientResVersion == serverResVersion||serverResVersion==0)
        {
            //没有增加的版本,检查是否要解压资源
            string versionPath = FilePath.GetDataFilePath(clientResVersion+".zip");
            if (!FileUtils.FileExists(versionPath))
            {
                ResourceCheckOK();
            }
            else
            {
                TalkingDataManager.GetInstance().AddEvent(GlobalVariable.talkingdata_step_name,"5.下载更新资源");
                TalkingDataManager.GetInstance().TDOnEvent(GlobalVariable.talkingdata_event_name);
                DownLoadHelper.GetInstance().StartUnZip(FilePath.GetDataFilePath(clientResVersion+".zip"), FilePath.GetDataFilePath(string.Empty), (status) =>
                {
                    if (status)
                    {
                        TalkingDataManager.GetInstance().AddEvent(GlobalVariable.talkingdata_step_name,"6.解压更新资源");
                        TalkingDataManager.GetInstance().TDOnEvent(GlobalVariable.talkingdata_event_name);
                        this.CheckClientAndRes();
                    }
                    else
                    {
                        // Deleting a zip that failed to unpack means the next pass finds nothing
                        // and ends in ResourceCheckOK instead of trying it again.
                        File.Delete(versionPath);
                        this.CheckClientAndRes();
                    }
                }, sendLoadingEvent, true);
            }

        }
        else
        {
            // A server version of 58 saves 58.zip; after success clientResVersion becomes 58 too,
            // so the following check compares equal.
            string outFile = FilePath.GetDataFilePath(serverResVersion + ".zip");
            string outFilePath = FilePath.GetDataFilePath(String.Empty);
            CyritecInterface.GetInstance().ToSdkEvent(31, string.Empty);
            DownLoadHelper.GetInstance().StartDownload(serverUrl, outFile, outFilePath, (status) =>
            {
                if (status)
                {
                    
                    this.clientResVersion = this.serverResVersion;
                    Singleton<TimerManager>.Instance.Schedule(0.5f, (Timer timer) =>
                    {
                        Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                        // The Lua version is reloaded before the re-check so the new resources are
                        // picked up first.
                        AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr").ReloadVersion();
                        this.CheckClientAndRes();
                    },true);
                    CyritecInterface.GetInstance().ToSdkEvent(32, string.Empty);
                }
                else
                {
                    Singleton<GameToLuaInterface>.Instance.CheckHttpError("通信エラーが確認されました。恐れ入りますが通信環境をご確認頂けます様、お願い申し上げます。");
                    Debug.LogError("CheckAssetBundleResourceFromServer   server data error " + serverUrl);
                }

            }, sendLoadingEvent, bcheckip);

        }
    }
    void CheckAssetBundleResourceFromServer()
    {
        // Downloads the compressed server copy of the info file and unpacks it to a separate path,
        // so the local copy stays available for the comparison.
        string url = UpdateResUrl + "/" + GlobalVariable.Resource_AssetBundle_Info_Name + ".gz";
        string tmpOutFile = FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Info_Name + ".gz");

        string tmpOutFilePath = FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Info_Name + "server");
        DownLoadHelper.GetInstance().StartDownload(url, tmpOutFile, tmpOutFilePath, (status) =>
        {
            if (status)
            {
                CheckClientWithServerAssetBundle(tmpOutFilePath);
            }
            else
            {
                Debug.LogError("CheckAssetBundleResourceFromServer   server data error " + url);
            }
        }, sendLoadingEvent, bcheckip);
    }

     void sendLoadingEvent(string tip, float progress)
    {
        Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_LoadingUITip, tip);
        Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_LoadingProgressbar, progress);
    }
    void CheckClientWithServerAssetBundle(string serverPath)
    {
        String vserion = FileUtils.LoadStringFile(serverPath);
        String c_version = FileUtils.LoadStringFile(FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Info_Name));
        
        // Entries without a colon, such as an empty string after a trailing '#', are skipped;
        // names must be unique, since Dictionary.Add throws on a repeated key.
        string[] localData = c_version.Split('#');
        localVersionData.Clear();
        for(int i=0;i<localData.Length;i++)
        {
            string[] vererrData = localData[i].Split(':');
            if (vererrData.Length < 2) continue;
            localVersionData.Add(vererrData[0], vererrData[1]);
        }
        Dictionary<string, string> checkData = new Dictionary<string, string>();
        string[] dataArray = vserion.Split('#');
        for (int i = 0; i < dataArray.Length; i++)
        {
            string[] data = dataArray[i].Split(':');
            if (data.Length < 2) continue;
            // A server entry is queued when its file is missing locally, when its local hash
            // differs, or when the local info file does not list it at all.
            if(!FileUtils.FileExists(FilePath.GetDataFilePath(data[0])))
            {
                checkData.Add(data[0], data[1]);
            }
            else if (localVersionData.ContainsKey(data[0]))
            {
                if (!localVersionData[data[0]].Equals(data[1]))
                {
                    checkData.Add(data[0], data[1]);
                }
            }
            else
            {
                checkData.Add(data[0], data[1]);
            }
        }
        DownLoadGZFile(checkData);
    }

    /// <summary>
    /// Downloads one queued file per call and recurses from the completion callback, so files come
    /// one after another. The queue ends in ResourceCheckOK once it is empty, and a failed download
    /// logs the error and stops the chain with the rest still queued.
    /// </summary>
    private void DownLoadGZFile(Dictionary<string, string> data)
    {
        if (data.Count == 0)
        {
            ResourceCheckOK();
            return;
        }
        string fileName = string.Empty;
        string Md5 = string.Empty;
        // Takes only the first entry in enumeration order; the rest wait for later calls.
        foreach (KeyValuePair<string, string> kvp in data)
        {
            fileName = kvp.Key;
            Md5 = kvp.Value;
            break;
        }
        string url = UpdateResUrl + "/" + fileName + ".gz";
        string tmpOutFile = FilePath.GetDataFilePath(fileName + ".gz");
        string tmpOutFilePath = FilePath.GetDataFilePath(fileName);
        DownLoadHelper.GetInstance().StartDownload(url, tmpOutFile, tmpOutFilePath, (status) =>
        {
            if (status)
            {
                // Recording each file as soon as it arrives keeps finished downloads from being
                // fetched again if the chain stops part way.
                saveLocalVersion(fileName, Md5);
                data.Remove(fileName);
                DownLoadGZFile(data);
            }
            else
            {
                Debug.LogError("CheckAssetBundleResourceFromServer   server data error " + url);
            }
        }, sendLoadingEvent, bcheckip);
    }
    /// <summary>
    /// Updates the name's hash and rewrites the whole info file in the name:hash format it was read
    /// in.
    /// </summary>
    private void saveLocalVersion(string name,string md5)
    {
        if (localVersionData.ContainsKey(name))
        {
           localVersionData[name]= md5; 
        }
        else
        {
            localVersionData.Add(name, md5);
        }
        string allData = string.Empty;
        foreach (KeyValuePair<string, string> kvp in localVersionData)
        {
            allData += kvp.Key + ":" + kvp.Value + "#";
        }
        // Drops the trailing separator, so entries a:1 and b:2 are saved as a:1#b:2; the map
        // always holds at least the entry just added.
        allData=allData.Substring(0, allData.Length - 1);
        string path = FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Info_Name);
        FileUtils.SaveStringFile(path, allData);
    }
    
     void CheckClientResourceUnZip()
    {
        string tmpOutFile = FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Info_Name);
        // With the info file present, resources are preloaded and the check is repeated after one
        // second; otherwise the data folder is made and Android pre-decompression is started.
        if (FileUtils.FileExists(tmpOutFile))
        {
            preLoadResource();
            Singleton<TimerManager>.Instance.Schedule(1.0f, (Timer timer) =>
                {
                   Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                   CheckClientAndRes();
                },true);
       
        }
        else
        {
            TalkingDataManager.GetInstance().AddEvent(GlobalVariable.talkingdata_step_name,"2.解压文件");
            TalkingDataManager.GetInstance().TDOnEvent(GlobalVariable.talkingdata_event_name);
            FileUtils.ensureFolder(FilePath.GetDataFilePath(string.Empty));
            DownLoadHelper.GetInstance().DoAndroidPreDeCompression();
        }
    }

    private bool bPreLoad = false;

    /// <summary>
    /// The reUnzip guard allows a single unpack per instance. On success the loop continues before
    /// the zip is deleted, and on failure only the first attempt continues into CheckClientAndRes.
    /// </summary>
    public void UnZipResource(bool isStringAssets=true)
    {
        if (reUnzip)
        {
            return;
        }
        isFifstUnZip = true;
        reUnzip = true;
            DownLoadHelper.GetInstance().StartUnZip(FilePath.GetDataFilePath("Resource.zip", isStringAssets),
                FilePath.GetDataFilePath(string.Empty), (status) =>
                {
                    if (status)
                    {
                        TalkingDataManager.GetInstance().AddEvent(GlobalVariable.talkingdata_step_name,"3.安装文件");
                        TalkingDataManager.GetInstance().TDOnEvent(GlobalVariable.talkingdata_event_name);
                        CheckClientAndRes();
                        FileUtils.DeleteFile(FilePath.GetDataFilePath("Resource.zip"));
                    }
                    else
                    {
                        if (isFifstUnZip)
                        {
                            isFifstUnZip = false;
                            CheckClientAndRes();
                        }
                    }
                }, sendLoadingEvent, false);
    }
    private void preLoadResource()
    {
        // Runs once per instance: the named bundles are created only in bundle mode, while
        // dependency info is always initialised.
        if (!bPreLoad)
        {
            bPreLoad = true;
            if (ResourceManager.isUseBundle)
            {
                Singleton<ResourceManager>.Instance.CreateResource("BlairMdITC_num_fontpkg");
                Singleton<ResourceManager>.Instance.CreateResource("bbbbb_atlaspkg");
                Singleton<ResourceManager>.Instance.CreateResource("aaaaa_atlaspkg");
                Singleton<ResourceManager>.Instance.CreateResource("Chinese_fontpkg");
                Singleton<ResourceManager>.Instance.CreateResource("SystemUseRender_texpkg");
            }
            Singleton<DependResourceManager>.Instance.InitDependInfo();
        }
    }
    /// <summary>
    /// Endpoint of the check loop: it preloads, then either reloads the Lua bundle with
    /// luaReloadBack as the callback or tells Lua after a one-second one-shot timer.
    /// </summary>
    private void ResourceCheckOK()
    {
        preLoadResource();
        if (isRoadedLua)
        {
            isRoadedLua = false;
            AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr").ReLoadLuabundle(luaReloadBack);
        }
        else
        {
            Singleton<TimerManager>.Instance.Schedule(1f, (Timer timer) =>
           {
               Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
               Singleton<GameToLuaInterface>.Instance.CheckResourceOK();
           },true);
        }
    }
    
    /// <summary>
    /// Tells Lua only after the bundle reload has finished.
    /// </summary>
    void luaReloadBack()
    {
		Singleton<GameToLuaInterface>.Instance.CheckResourceOK();
    }
   
}
