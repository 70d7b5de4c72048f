/*
 * Downloads a file over HTTP, resuming a partial copy where possible, then unpacks it as gzip or
 * zip according to the URL's ending, and reports progress and outcome through callbacks.
 * StartDownload starts the FPointDownload coroutine, which hands off to the UnGZ or UnZip
 * coroutines once the file is complete. Each read loop yields between chunks, so the work is
 * spread over frames. The runFram counter is shared by the download and gzip loops to throttle
 * progress reports. When isAndroidCompress is set on Android, UnZip does not read the archive
 * itself; instead it polls the Percent field, which only mStaPercentAndroid writes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Net;
using System.IO;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;

public class DownLoadHelper : MonoBehaviour
{
    /// <summary>
    /// Written by GetInstance and by Awake. Because GetInstance assigns it after AddComponent
    /// returns, the component created most recently ends up here.
    /// </summary>
    private static DownLoadHelper _instance = null;
    /// <summary>
    /// Frame counter that runs from 0 up to updateFram and then resets; it is shared by the
    /// FPointDownload and UnGZ loops.
    /// </summary>
    public int runFram = 0;
    public int updateFram = 2;//每隔几帧显示下载量
    /// <summary>
    /// Incremented by UnGZ on every other throttle cycle; nothing in this class reads it.
    /// </summary>
    public int runIndex = 0;
    /// <summary>
    /// Chunk size of 1 MiB for network reads and decompression reads.
    /// </summary>
    public const int BUFF_SIZE = 1024 * 1024;
    private const int Buffer = 2048;
    /// <summary>
    /// Chooses the Android polling branch in UnZip instead of reading the zip in C#.
    /// </summary>
    public bool isAndroidCompress = true;

    public enum IEError
    {
        IEError_None = 0,
        IEError_DownError = 1,
        IEError_UnZipError = 2
    }
    public IEError iEErrorId;

    /// <summary>
    /// Every call attaches another DownLoadHelper to the scene object named "AppMain" and returns
    /// it. If no active object has that name, GameObject.Find returns null and AddComponent throws.
    /// </summary>
    public static DownLoadHelper GetInstance()
    {
        _instance = GameObject.Find("AppMain").AddComponent<DownLoadHelper>();
        return _instance;
    }

    #region Action_Update 热更新调用
    /// <summary>
    /// 开始下载热更新文件
    /// </summary>
    /// <param name="url"></param>
    /// <param name="saveFile"></param>
    /// <param name="onCompleteCallback"></param>
    public void StartDownload(string url, string saveFile,string outFile, Action<bool> onCompleteCallback = null,Action<string,float> onProgressCallback = null, bool bCheckip = true)
    {
        if (bCheckip)
        {
            // The URL is passed through ClientSession.FinalUrl before use unless the caller sets
            // bCheckip to false.
            url = Singleton<ClientSession>.Instance.FinalUrl(url);
        }
        StartCoroutine(FPointDownload(url, saveFile, outFile, onCompleteCallback, onProgressCallback));
    }

    public IEnumerator FPointDownload(string url, string saveFile,string outFile, Action<bool> onCompleteCallback = null, Action<string, float> onProgressCallback = null)
    {
        onCompleteCallback = onCompleteCallback ?? delegate { };
        onProgressCallback = onProgressCallback ?? delegate { };
        Stream ns = null;
        HttpWebRequest request = null;
        HttpWebRequest requestGetCount = null;

        String sizeText = System.String.Empty;
        String aProgress = System.String.Empty;

        var countLength = 0L;
        FileStream fs = null;
        try
        {
            // Two requests are made to the same URL. The first is opened only to read
            // ContentLength and is then aborted. The second, which may get a Range header, carries
            // the actual data.
            request = WebRequest.Create(url) as HttpWebRequest;
            requestGetCount = WebRequest.Create(url) as HttpWebRequest;
            countLength = requestGetCount.GetResponse().ContentLength;
            requestGetCount.Abort();
            requestGetCount = null;
            request.Timeout = 10000;
            var lStartPos = 0L;
            if (File.Exists(saveFile) && !saveFile.Contains("_txtpkg"))// _txtpkg不要续传
            {
                // OpenWrite keeps the existing bytes, so fs.Length is the number already
                // downloaded.
                fs = File.OpenWrite(saveFile);

                lStartPos = fs.Length;
                // A local file at least as long as the server's size counts as finished. For
                // example, 5,000,000 bytes on disk against 5,000,000 reported gives 0, so the
                // download is skipped and the file goes straight to unpacking.
                if (countLength - lStartPos <= 0)
                {
                    fs.Close();
                    request.Abort();
                    request = null;
                    if (url.EndsWith(".gz"))
                    {
                        StartCoroutine(UnGZ(saveFile, outFile, onCompleteCallback,onProgressCallback));
                    }
                    else if (url.EndsWith(".zip"))
                    {
                        StartCoroutine(UnZip(saveFile, outFile, onCompleteCallback,onProgressCallback));
                    }
                    else
                    {
                        onCompleteCallback(true);
                        onProgressCallback("ダウンロード完了", 1);
                    }
                    yield break;
                }
                // OpenWrite leaves the position at 0, so seeking lStartPos from Current lands at
                // the end and new bytes are appended.
                fs.Seek(lStartPos, System.IO.SeekOrigin.Current); //移动文件流中的当前指针
                if (lStartPos > 0)
                {
                    // Asks the server for bytes from lStartPos onward. For example, with 3,145,728
                    // bytes already on disk, the response starts at byte 3,145,728.
                    request.AddRange((int)lStartPos); //设置Range值
                }
            }
            else
            {
                fs = new FileStream(saveFile, System.IO.FileMode.Create); 
            }
        }
        catch (Exception ex)
        {
            string info = ex.ToString();
            // The size request failed: report it and keep a partial file for the next try.
            if (requestGetCount != null)
            {
                onCompleteCallback(false);
                yield break;
            }
            // This point is reached only when the failure came after the size request was cleared,
            // so any partial file is discarded and the download restarts from byte 0 into a new
            // empty file.
            if (File.Exists(saveFile))
            {
                System.IO.File.Delete(saveFile);
            }
            fs = new FileStream(saveFile, System.IO.FileMode.Create);
        }

        try
        {
            ns = request.GetResponse().GetResponseStream(); //向服务器请求，获得服务器回应数据流
        }
        catch (Exception ex)
        {
            Debug.Log("Exception url=" + url + " e=" + ex.ToString());
            fs.Close();
            onCompleteCallback( false);
            yield break;

        }

        int len = BUFF_SIZE;
        byte[] nbytes = new byte[len];
        int nReadSize = 0;
        decimal flProgress=0;
        // The first chunk is read before the loop. Each pass then writes the current chunk and
        // reads the next, stopping when Read returns 0.
        nReadSize = ns.Read(nbytes, 0, len);
        while (nReadSize > 0)//创建本地文件写入流
        {
            try
            {
                fs.Write(nbytes, 0, nReadSize);
                nReadSize = ns.Read(nbytes, 0, len);
                // Progress is reported on every (updateFram + 1)th chunk. With updateFram = 2,
                // runFram goes 0, 1, 2 and a report fires every third chunk.
                if (runFram == updateFram)
                {
                    runFram = 0;

                    // Percentage of the reported size, rounded to two decimals. For example,
                    // 1,572,864 of 4,194,304 bytes gives 37.5, and the callback receives 0.375.
                    flProgress = Math.Round(System.Convert.ToDecimal((System.Convert.ToDouble(fs.Length ) / System.Convert.ToDouble(countLength)) * 100), 2);
                    sizeText = "ダウンロード:" + fs.Length / 1024 + "kb /" + countLength / 1024 + "kb";
                    aProgress = "ダウンロード中です:" + flProgress.ToString() + "%";
                    onProgressCallback(sizeText+ aProgress, 1f * fs.Length / countLength);
                }
                else
                {
                    runFram++;
                }


            }
            catch (Exception ex)
            {
                string info = ex.ToString();
                onCompleteCallback(false);
                ns.Close();
                fs.Close();
                yield break;
            }
            // Yields one frame per chunk of up to 1 MiB.
            yield return false;
        }
        ns.Close();
        request.Abort();
        request = null;

        // Cleared so that a following UnGZ starts its throttle count from zero.
        runFram = 0;
        // Success requires a known positive size that exactly matches the file on disk. On a
        // mismatch the partial file is left in place, so the next call can resume from it.
        if (countLength>0 && countLength == fs.Length)
        {
            fs.Close();
            // The unpack step is chosen from the URL's suffix, not from saveFile.
            if (url.EndsWith(".gz"))
            {
                 StartCoroutine(UnGZ(saveFile, outFile, onCompleteCallback, onProgressCallback));
            }
            else if(url.EndsWith(".zip"))
            {
                onProgressCallback("ダウンロード完了、インストール準備をしています", 1);
                StartCoroutine(UnZip(saveFile, outFile, onCompleteCallback, onProgressCallback));
            }
            else
            {
                onCompleteCallback(true);
                onProgressCallback("ダウンロード完了", 1);
            }
        }
        else
        {
          
            Debug.Log(" serverlength="+ countLength + "  clientLength="+ fs.Length);
            onCompleteCallback(false);
            fs.Close();
        }

        Refresh();
    }
    
    /// <summary>
    /// UnGZ 专门用于解压_txt.acb.gz打出来的acb.gz包
    /// </summary>
    /// <param name="ZipFile"></param>
    /// <param name="outFile"></param>
    /// <param name="onCompleteCallback"></param>
    /// <param name="onProgressCallback"></param>
    public IEnumerator UnGZ(string ZipFile, string outFile, Action<bool> onCompleteCallback = null, Action<string, float> onProgressCallback = null)
    {
        // Decompresses the whole gzip stream into a single file at outFile. The archive is deleted
        // after success, and both files are deleted after a read error.
        onCompleteCallback = onCompleteCallback ?? delegate { };
        onProgressCallback = onProgressCallback ?? delegate { };
        string strZipPath = ZipFile;

        int size = BUFF_SIZE;
        byte[] data = new byte[BUFF_SIZE];
        bool failed = false;

        using (GZipInputStream s = new GZipInputStream(File.OpenRead(strZipPath)))
        {
            using (FileStream streamWriter = File.Create(outFile))
            {
                while (true)
                {
                    // The threshold is updateFram / 2 in integer division, so with updateFram = 2
                    // runIndex is incremented on every other read.
                    if (runFram == updateFram/2)
                    {
                        runFram = 0;
                        //显示动画
                        runIndex++;
                    }
                    else
                    {
                        runFram++;
                    }

                    try
                    {
                        size = s.Read(data, 0, data.Length);
                    }
                    catch (Exception e)
                    {
                        // Both the archive and the partial output are removed, so a later attempt
                        // has to download again from the beginning.
                        if (File.Exists(strZipPath))
                        {
                            System.IO.File.Delete(strZipPath);
                        }
                        if (File.Exists(outFile))
                        {
                            System.IO.File.Delete(outFile);
                        }
                        Debug.LogException(e);
                        onProgressCallback("エラー", 1);
                        onCompleteCallback(false);
                        // Execution cannot leave the coroutine from inside the using blocks here,
                        // so the flag carries the failure past them. This closes both streams
                        // before the success path is skipped.
                        failed = true;
                        break;
                    }
                    if (size > 0)
                    {
                        // Yields before writing; data is not touched again in this coroutine until
                        // the write finishes.
                        yield return false;
                        streamWriter.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        if (failed)
        {
            yield break;
        }
        // Success is reported before the archive is deleted and before Refresh runs.
        onCompleteCallback(true);
        if (File.Exists(strZipPath))
        {
            System.IO.File.Delete(strZipPath);
        }
        Refresh();
    }

    public void StartUnZip(string ZipFile, string outFile, Action<bool> onCompleteCallback = null, Action<string, float> onProgressCallback = null, bool isUnZipOverRelease=true)
    {
        Debug.Log("StartUnZip ZipFile==  " + ZipFile + "    outFile  ="+outFile);
        
        StartCoroutine(UnZip(ZipFile, outFile, onCompleteCallback, onProgressCallback,isUnZipOverRelease));
    }
    
    /// <summary>
    /// Extracts every zip entry under outFile, reporting progress as the count of entries handled
    /// over the total. On Android with isAndroidCompress set, it waits instead for the native
    /// side's percentage to reach 100.
    /// </summary>
    public IEnumerator UnZip(string ZipFile, string outFile, Action<bool> onCompleteCallback = null, Action<string, float> onProgressCallback = null, bool isUnZipOverRelease=true)
    {
        onCompleteCallback = onCompleteCallback ?? delegate { };
        onProgressCallback = onProgressCallback ?? delegate { };
        string strZipPath = ZipFile;
        int curFile = 0;
        // A full pass over the archive counts its entries, directories included, to serve as the
        // progress denominator.
        int dirCounts = DownLoadHelper.GetDecompressedFileSize(strZipPath, outFile); ;
        int size = BUFF_SIZE;
        int percent = 0;
        int num = 0;

        float tmpPercent;
        float ProgessPercent;

        byte[] data = new byte[BUFF_SIZE];

        FileStream streamWriter = null;

        ZipInputStream s = null;
        bool isDone = false;
        ZipEntry theEntry;

        if (isAndroidCompress && Application.platform == RuntimePlatform.Android && !isDone)
        {
            tmpPercent = 0.1f;
            // Waits until Percent equals exactly 100, polling once per frame. Progress maps 0–100
            // onto 0.1–1.0; for example, Percent 50 gives 0.1 + 0.5 × 0.9 = 0.55. This branch
            // neither opens nor deletes the zip.
            while (Percent != 100)
            {
                Debug.Log("Percent=" + Percent);
                if (Percent != 0)
                {
                    percent = (int)(Percent);
                    ProgessPercent = tmpPercent + (1f * (float)percent / 100 * (1 - tmpPercent));
                    onProgressCallback("インストール中です 0%", ProgessPercent);
                }
                else
                {
                    onProgressCallback("インストール中です 0%", tmpPercent);
                }
                yield return null;
            }
            onProgressCallback("インストール中です 100%", 1);
            isDone = true;
            onCompleteCallback(true);
        }
        else
        {
            Debug.Log($"not comporess,strZipPath = {strZipPath},outFile ={outFile} ");
            tmpPercent = 0f;
            s = new ZipInputStream(File.OpenRead(strZipPath));
            while (!isDone)
            {
                if (s == null)
                {
                    isDone = true;
                    onCompleteCallback(true);
                    break;
                }

                // A null entry means the archive is exhausted. The completion callback fires, the
                // streams are closed, and setting isDone ends the loop.
                theEntry = s.GetNextEntry();
                if (theEntry == null)
                {
                    isDone = true;
                    onCompleteCallback(true);
                    try
                    {
                        if (s != null)
                        {

                            s.Close();
                            s.Dispose();
                        }
                        if (streamWriter != null)
                        {

                            streamWriter.Close();
                        }
                    }
                    catch(Exception e)
                    {
                        Debug.LogError("s.Close() "+e.Message);
                    }
                    continue;
                }

                num += 1;
                string fileName = Path.GetFileName(theEntry.Name);

                string outputFileName = Path.Combine(outFile, theEntry.Name);
                // For example, on the 30th of 120 entries the value is 30 / 120 = 0.25. Entries
                // skipped by the folder check below still count.
                ProgessPercent = tmpPercent + (1f * (float)num / dirCounts * (1 - tmpPercent));
                curFile++;

                onProgressCallback("インストール:" + "(" + curFile.ToString() + "件/" + dirCounts.ToString() + ")件 :  ", ProgessPercent);
                // Entries whose path resolves outside outFile, such as "../x", are logged and not
                // written.
                if (!IsInsideFolder(outputFileName, outFile))
                {
                    Debug.LogError("UnZip skip entry outside target: " + theEntry.Name);
                    continue;
                }
                // Directory entries have names ending in a separator, so their file name is empty.
                if (fileName == string.Empty)//文件夹为空时
                {
                    Directory.CreateDirectory(outputFileName);
                    continue;
                }

                if (true)
                {
                    // The first chunk is read before the output file is created; an entry with no
                    // data still produces an empty file.
                    size = s.Read(data, 0, data.Length);

                    if (size < 0) //文件结束
                    {
                        isDone = true;
                        onCompleteCallback(true);
                        continue;
                    }
                    //判断并创建文件夹
                    string directoryName = Path.GetDirectoryName(outputFileName);
                    if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    //zip后的文件转换为文件流写入
                    streamWriter = File.Create(outputFileName);
                    if (size > 0)
                    {
                        streamWriter.Write(data, 0, size);
                    }

                    // Reads the rest of the current entry until Read returns 0, yielding one frame
                    // per non-empty chunk.
                    while (true)
                    {
                        size = s.Read(data, 0, data.Length);

                        if (size > 0)
                        {
                            yield return false;

                            streamWriter.Write(data, 0, size);
                        }
                        else if (size == 0)
                            break;
                    }
                    streamWriter.Close();
                }

                // Yields once per entry, so even directories and empty files cost a frame.
                yield return null;
            }
            //null：检索为 null，这意味着没有更多的项
            if (s != null)
            {
                s.Close();
                s.Dispose();
            }
            // When isUnZipOverRelease is set, the archive is deleted once the entry loop has
            // finished.
            if (isUnZipOverRelease)
            {
                if (File.Exists(strZipPath))
                {
                    System.IO.File.Delete(strZipPath);
                }
            }
        }

        Debug.Log("UnZip end 1");
        Refresh();
    }

    /// <summary>
    /// It has no body, so the Refresh calls at the end of each coroutine have no effect.
    /// </summary>
    private void Refresh()
    {
    }

    /// <summary>
    /// Resolves both paths to full form and checks the prefix. The separator is appended first so
    /// that a folder "/data/out" does not match "/data/outside". For example, "/data/out/../secret"
    /// resolves to "/data/secret" and returns false. The comparison is ordinal and case-sensitive.
    /// </summary>
    private static bool IsInsideFolder(string path, string folder)
    {
        string baseDir = Path.GetFullPath(folder);
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        string fullPath = Path.GetFullPath(path);
        return fullPath.StartsWith(baseDir, StringComparison.Ordinal);
    }

    /// <summary>
    /// Returns the number of entries in the archive, not a byte size. A null or empty path gives 0,
    /// and a read error partway through is logged and the count so far is returned.
    /// </summary>
    public static int GetDecompressedFileSize(string zipPath, string directoryPath)
    {
        int num = 0;
        if (!string.IsNullOrEmpty(zipPath))
        {
            ZipEntry theEntry;
            ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipPath));
            if (zipInputStream == null)
            {
                return 0;
            }
            try
            {
                while ((theEntry = zipInputStream.GetNextEntry()) != null)
                {
                    num++;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            zipInputStream.Close();
        }
        return num;
    }
    #endregion

    #region Action_UpdateResource Android 加密压缩包的下载后解压的临时解决方案

    private bool isUnzipped =false;
    void Awake()
    {
        // Keeps the first instance that wakes. GetInstance then overwrites it with the component
        // it created.
        if (_instance == null)
        { 
            _instance = this;
        }
    }

    string docPath;

    /// <summary>
    /// Created only in OnInitAndroid. The mStaPercentAndroid getter calls through it, so
    /// DoAndroidPreDeCompression must run first.
    /// </summary>
    AndroidJavaClass jc;

    /// <summary>
    /// The field the Android branch of UnZip polls. Only the mStaPercentAndroid accessor writes it.
    /// </summary>
    Single Percent;

    private void OnInitAndroid()
    {
        Debug.Log("OnInitAndroid ~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        jc = new AndroidJavaClass("com.kill.tool.AssetCopy");
    }
    
    #region 接受Android那边的回传
    //调用Android代码获取到的解压进度
    public float mStaPercentAndroid
    {
        get
        {
            // Each read fetches the current value from the static Java method GetPercent and
            // caches it in Percent.
            Percent = jc.CallStatic<float>("GetPercent");
            return Percent;
        }
        set
        {
            Percent = value;
        }
    }
   
    /// <summary>
    /// Takes a single string, the shape UnitySendMessage can invoke by name. The argument is
    /// ignored, and UpdateManager.UnZipResource is called with false.
    /// </summary>
    public void startUnZip(string data)
    {
        Singleton<UpdateManager>.Instance.UnZipResource(false);
    }

    #endregion


    #region 调用Android代码进行预解压

    public void DoAndroidPreDeCompression()
    {
        // Sets up jc before the Java static copyFile is called.
        OnInitAndroid();
        Debug.Log("DoAndroidPreDeCompression in");
        FileUtils.ensureFolder(Application.persistentDataPath + "/android/Resource.zip");
        // Copies the "Resource.zip" asset into persistentDataPath/android/Resource.zip; the
        // returned bool is not checked.
        jc.CallStatic<bool>("copyFile", "Resource.zip", Application.persistentDataPath + "/android/Resource.zip");
        Debug.Log("DoAndroidPreDeCompression end");
    }


    #endregion

    #endregion
}
