/*
 * Keeps downloaded resources in sync with a server by comparing the server's name:md5 list with a
 * copy saved under ResTxt/. StartCheckDataUpdate fetches the server list synchronously, and
 * CheckUpdataFile builds the set of entries to download. DownLoadData then fetches those files one
 * at a time, each success starting the next. After each download, saveLocalVersion rewrites the
 * local list, so progress survives between runs. Once nothing is pending, updated Lua files are
 * reloaded and Lua is told the data is ready.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Net;
using System.IO;
using System.Text;
using LuaFramework;


/// <summary>
/// 补丁管理
/// 
/// 
/// </summary>
public class UpdataDataManger : Singleton<UpdataDataManger>
{
    /// <summary>
    /// Base address set by StartCheckDataUpdate; both the list URL and every file URL are built
    /// from it.
    /// </summary>
    private string UpdateURL;

    /// <summary>
    /// Mirrors the local md5 file. saveLocalVersion writes the whole dictionary back to disk after
    /// each change.
    /// </summary>
    private Dictionary<string, string> localVersionData = new Dictionary<string, string>();
    /// <summary>
    /// Pending downloads, name to server md5. DownLoadData removes entries from this same instance,
    /// so Count is the number still left.
    /// </summary>
    private Dictionary<string, string> updateVersionData = new Dictionary<string, string>();
    private List<string> updateDataNameList = new List<string>();

    /// <summary>
    /// Total files at the start of this update. With the remaining count it gives the progress
    /// numbers.
    /// </summary>
    private int maxDataNum;

    //资源存放路径
    private string localres = "ResTxt/";
    /// <summary>
    /// The list holds entries like "a.lua:x#b.bytes:y", where each name is relative to localres.
    /// </summary>
    private string md5File = "md5_list.txt";


    /// <summary>
    /// 开始对比检测更新包
    /// </summary>
    /// <param name="URL">更新地址.</param>
    public void StartCheckDataUpdate(string URL)
    {
		Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_LoadingUITip, "リソースを更新しています...");
		Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_LoadingProgressbar, 0.2f);
        UpdateURL = URL;
        //设置local资源的路径
        string localpath = FilePath.GetDataFilePath(localres + md5File);
        // The list is fetched with a blocking request before any comparison is made.
        string url = UpdateURL + "/" + md5File;
        string Serdata = GetServerMd5file(url);
        string localdata = string.Empty;

        if (FileUtils.FileExists(localpath))
        {
            localdata = FileUtils.LoadStringFile(localpath);
        }
        else
        {
            // With no local list, the folder is created first so that later writes can succeed.
            FileUtils.ensureFolder(localpath); 
        }
        CheckUpdataFile(Serdata, localdata);
    }

    public void CheckUpdataFile(string serverdata, string localdata)
    {
        // An empty string means GetServerMd5file failed and already sent Event_HttpError. The
        // update stops here and no completion call is made.
        if (string.IsNullOrEmpty(serverdata))
        {
            Debug.LogError(" httperror   url=" + UpdateURL);
            return;
        }
        // Drops a trailing separator so that Split does not yield an empty last entry.
        if (serverdata.EndsWith("#"))
        {
            serverdata = serverdata.Substring(0, serverdata.Length - 1);
        }
        updateVersionData.Clear();
        localVersionData.Clear();
        
        if (String.IsNullOrEmpty(localdata))
        {
            // With no local list, every well-formed entry inside ResTxt/ is downloaded, and the
            // .bytes name filter is not applied.
            string[] serverlist = serverdata.Split('#');
            for (int i = 0; i < serverlist.Length; i++)
            {
                string[] temparr = serverlist[i].Split(':');
                if (temparr.Length == 2 && IsInsideResFolder(temparr[0]))
                    updateVersionData.Add(temparr[0], temparr[1]);
            }
        }
        else
        {
            string[] localArr = localdata.Split('#');
            for (int i = 0; i < localArr.Length; i++)
            {
                string[] temparr = localArr[i].Split(':');
                localVersionData.Add(temparr[0], temparr[1]);
            }
            string[] serverArr = serverdata.Split('#');
            for (int i = 0; i < serverArr.Length; i++)
            {
				
                string[] temparr = serverArr[i].Split(':');
                // Skips malformed entries, such as empty ones between separators.
                if (temparr.Length < 2)
                {
                    continue;
                }
                if (!IsInsideResFolder(temparr[0]))
                {
                    continue;
                }
                //如果是表格文件就判断是不是在列表里面，不在的话就跳过
                if (temparr[0].Contains(".bytes"))
                {
                    // Only the part before the first dot is compared. For example, "item.bytes" is
                    // checked against the name "item".
                    string[] tempStr = temparr[0].Split('.');
                    bool isHave = false;
                    for (int j = 0; j < ContantVariable.TXT_NAME_ARRAY.Length; j++)
                    {
                        if (tempStr[0].Equals(ContantVariable.TXT_NAME_ARRAY[j]))
                        {
                            isHave = true;
                            break;
                        }
                    }
                    if (!isHave)
                    {
                        continue;
                    }
                }
				/////////文件不存在
				if(!FileUtils.FileExists(FilePath.GetDataFilePath(localres + temparr[0])))
				{
					updateVersionData.Add(temparr[0], temparr[1]);
					continue;
				}
                if (localVersionData.ContainsKey(temparr[0]))
                {
                    if (!localVersionData[temparr[0]].Equals(temparr[1]))
                    {
                        updateVersionData.Add(temparr[0], temparr[1]);
                    }
                }
                else
                {
                    updateVersionData.Add(temparr[0], temparr[1]);
                }
            }
        }

        // Captured before downloading starts, because updateVersionData shrinks as files finish.
        maxDataNum = updateVersionData.Count;

        updateDataNameList.Clear();
        foreach (KeyValuePair<string, string> kvp in updateVersionData)
        {
            if (kvp.Key.EndsWith(".lua"))
            {
                // Replace removes every ".lua" in the key, not just the suffix.
                updateDataNameList.Add(kvp.Key.Replace(".lua", string.Empty));
            }
        }
        DownLoadData(updateVersionData);
    }

    private void DownLoadData(Dictionary<string, string> fileList)
    {
        // Completion also goes through this path when nothing needs updating.
        if (fileList.Count == 0)
        {
            UpdataDataOK();
            return;
        }
        string resname = string.Empty;
        string Md5 = string.Empty;
        // Takes the first remaining entry; only one download is in progress at a time.
        foreach (KeyValuePair<string, string> kvp in fileList)
        {
            resname = kvp.Key;
            Md5 = kvp.Value;
            break;
        }
        string url = UpdateURL +"/"+ resname;
        // The local record is overwritten before the download. It is set to the server md5 only
        // once the download succeeds.
        saveLocalVersion(resname, "12121211");
        string path = FilePath.GetDataFilePath(localres+ resname);
        // Deletes the old copy, so a failed download leaves the file missing, and the next check
        // then picks it up again.
        FileUtils.DeleteFile(path);
		DownLoadHelper.GetInstance().StartDownload(url, path, path, (bool status) => {
			if(status) {
				saveLocalVersion(resname, Md5);
				// Removing the entry from fileList, which is updateVersionData, advances the
				// progress count before the recursive call starts the next file.
				fileList.Remove(resname);
				DownLoadData(fileList);
			} else {
				Debug.LogError("DownLoadData   error " + url);
                // On failure the chain stops, and the remaining entries are neither downloaded nor
                // completed.
                Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_HttpError, url);
			}
		}, sendLoadingEvent, true);
    }
    /// <summary>
    /// 保存本地版本
    /// </summary>
    /// <param name="name"></param>
    /// <param name="md5"></param>
    private void saveLocalVersion(string name, string md5)
    {
        if (localVersionData.ContainsKey(name))
        {
            // Updates the entry if it exists, otherwise adds it, so repeated calls for one name
            // never duplicate it.
            localVersionData[name] = md5;
        }
        else
        {
            localVersionData.Add(name, md5);
        }
        string datastr = string.Empty;
        foreach (KeyValuePair<string, string> kvp in localVersionData)
        {
            datastr += kvp.Key + ":" + kvp.Value + "#";
        }
        // Removes the trailing '#'. For example, {a.lua:x, b.lua:y} becomes "a.lua:x#b.lua:y". The
        // dictionary always has at least one entry here, so the string is not empty.
        datastr = datastr.Substring(0, datastr.Length - 1);
        string path = FilePath.GetDataFilePath(localres + md5File);
        FileUtils.SaveStringFile(path, datastr);
    }

    private bool IsInsideResFolder(string name)
    {
        try
        {
            string basePath = Path.GetFullPath(FilePath.GetDataFilePath(localres));
            // The trailing separator stops a sibling folder such as "ResTxt2" from passing the
            // prefix test.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves "..", so a name like "../x" resolves outside the base folder
            // and is rejected.
            string fullPath = Path.GetFullPath(FilePath.GetDataFilePath(localres + name));
            return fullPath.StartsWith(basePath, StringComparison.Ordinal);
        }
        catch (Exception e)
        {
            Debug.LogError("invalid resource name " + name + " " + e);
            // Any error while resolving the path rejects the name instead of stopping the scan.
            return false;
        }
    }

    private void sendLoadingEvent(string tip, float progress) {
        // The tip and progress arguments are ignored and the count is worked out instead. For
        // example, with maxDataNum 10 and 4 left, this shows "6/10" and sends 0.6.
        Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_LoadingUITip, "リソースを更新しています..." + (maxDataNum - updateVersionData.Count) + "/" + maxDataNum);
        Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_LoadingProgressbar, (maxDataNum - updateVersionData.Count) * 1.0f / maxDataNum);
    }

    /// <summary>
    /// 更新lua数据
    /// </summary>
    private void UpdataDataOK()
    {
        for (int i = 0; i < updateDataNameList.Count; i++)
        {
            // Only updated Lua files that LuaManager lists are reloaded, before CheckDataOK is
            // called.
            if (LuaManager.LuadataList.Contains(updateDataNameList[i]))
            {
                Singleton<GameToLuaInterface>.Instance.LuaLoadedFile(updateDataNameList[i]);
            }
        }
        Singleton<GameToLuaInterface>.Instance.CheckDataOK();
    }


    private string GetServerMd5file(string url)
    {
        try
        {
            // The address passes through ClientSession.FinalUrl before the request is made.
            url = Singleton<ClientSession>.Instance.FinalUrl(url);
            HttpWebRequest httpWebRequest = WebRequest.Create(new Uri(url)) as HttpWebRequest;
            httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
            httpWebRequest.Timeout = 5000; //设置Timeout属性，允许的最大值为Int32.MaxValue，单位为ms
            httpWebRequest.ReadWriteTimeout = 10000; //设置ReadWriteTimeout属性，所允许的最大值为Int32.MaxValue，单位为ms
			// A blocking call that holds the calling thread until the response arrives or the 5000
			// ms timeout passes.
			var httpWebResponse = httpWebRequest.GetResponse();
            return new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8).ReadToEnd();
        }
        catch(UriFormatException e)
        {
            Debug.LogError(string.Format("1get request {0} fail." , url) + e);
            // Only URI format and web errors are caught here; any other exception reaches the
            // caller.
            Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_HttpError, null);
        }
        catch (WebException e)
        {
            Debug.LogError(string.Format("2get request {0} fail.", url) + e);
            Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_HttpError, null);
        }
        return string.Empty;
    }
}
