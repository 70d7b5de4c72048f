/*
 * Tests the client update path end to end. A local UpdateServer serves a temp folder, the game is
 * started and update.lua is loaded into its Lua VM, and the Lua entry points
 * (UpdateTest.CheckResource, CheckData, LoadData, GoOn) are called through Util.CallMethod.
 * PumpUntil alternates engine steps with short sleeps until a Lua flag or a C# condition holds,
 * for at most ten seconds. FreshClient resets the installed files and UpdateManager's version
 * fields so each version check starts from nothing. DownLoadHelper is also driven directly for
 * unzip and download cases, and each test deletes its temp folder, and ResTxt/ where it writes
 * there, in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using LuaFramework;
using Servers;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class UpdateTests
{
    // The game start (once per run, shared with StartTests), then the test's Lua script on its VM.
    internal static LuaManager StartGame(string script)
    {
        StartTests.StartGame();
        LuaManager lua = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // The script is read from the test binary's folder, not from the working directory.
        lua.DoString(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Lua", script)));
        return lua;
    }

    // Frames until the Lua expression holds (HTTP runs on other threads, so real time passes too).
    internal static bool PumpUntil(LuaManager lua, string condition)
    {
        // The limit is ten seconds of wall-clock time, not a number of frames.
        DateTime end = DateTime.Now.AddSeconds(10);
        while (DateTime.Now < end)
        {
            // The condition is run as "return <expr>"; only a Lua true counts, so nil or any other
            // value keeps pumping.
            if (true.Equals(lua.DoString("return " + condition)[0]))
            {
                return true;
            }
            EngineLoop.Step();
            Thread.Sleep(1);
        }
        // Returns false on timeout so callers can assert on the result.
        return false;
    }

    internal static bool PumpUntil(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (DateTime.Now < end && !condition())
        {
            EngineLoop.Step();
            Thread.Sleep(1);
        }
        // Checked once more after the loop, so a condition that turns true right at the deadline
        // still passes.
        return condition();
    }

    internal static string NewFolder()
    {
        // The "N" format gives 32 hex digits without hyphens, so no two tests share a folder.
        string folder = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    internal static void Zip(string file, Dictionary<string, string> entries)
    {
        using (ZipOutputStream zip = new ZipOutputStream(File.Create(file)))
        {
            foreach (KeyValuePair<string, string> entry in entries)
            {
                // Each key becomes an entry path inside the archive and each value its UTF-8 text;
                // disposing the stream finishes the archive.
                zip.PutNextEntry(new ZipEntry(entry.Key));
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(entry.Value);
                zip.Write(bytes, 0, bytes.Length);
            }
        }
    }

    // A client as it first starts: nothing installed, no versions known yet.
    internal static void FreshClient()
    {
        // Removes the installed-info file and any leftover downloaded zip.
        FileUtils.DeleteFile(FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Info_Name));
        FileUtils.DeleteFile(FilePath.GetDataFilePath("Resource.zip"));
        // What the resource check's preload reads (once per run); no names other tests add.
        FileUtils.SaveStringFile(FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Depends_Name), "update_uipkg:update_atlaspkg");
        Type type = typeof(UpdateManager);
        // Reflection resets the private instance field and the private static flag; if either name
        // stops matching, GetField returns null and SetValue throws.
        type.GetField("clientResVersion", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Singleton<UpdateManager>.Instance, 0);
        type.GetField("isShowSuggestUpdata", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        Singleton<UpdateManager>.Instance.serverResVersion = 0;
    }

    private static string Md5(byte[] bytes)
    {
        // Lowercase hex MD5, 32 characters, the form the md5 lists below use.
        return BitConverter.ToString(System.Security.Cryptography.MD5.HashData(bytes)).Replace("-", string.Empty).ToLowerInvariant();
    }

    [Fact]
    public void LuaUpdateInstallsTheZipWhereTheCodeReadsItAndPatchesOneTableByMd5List()
    {
        string folder = NewFolder();
        // Server version file: one key=value per line, res 1.
        File.WriteAllText(Path.Combine(folder, "version.txt"), "bin=1\nmin_bin=1\nres=1\n");
        Zip(Path.Combine(folder, "Resource.zip"), new Dictionary<string, string>
        {
            { "Version/ResourceData.bytes", "update_uipkg:0a1b" },
            { "ResBundle/Depends.assetBundle", "update_uipkg:update_atlaspkg" },
        });
        byte[] plot = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets/Resources/ResTxt/plotconfig_txtpkg.bytes"));
        byte[] constTable = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets/Resources/ResTxt/constconfig_txtpkg.bytes"));
        Directory.CreateDirectory(Path.Combine(folder, "data"));
        File.WriteAllBytes(Path.Combine(folder, "data/plotconfig_txtpkg.bytes"), plot);
        File.WriteAllBytes(Path.Combine(folder, "data/constconfig_txtpkg.bytes"), constTable);
        // The server list is name:md5 pairs, each ended by #.
        File.WriteAllText(Path.Combine(folder, "data/md5_list.txt"), "plotconfig_txtpkg.bytes:" + Md5(plot) + "#constconfig_txtpkg.bytes:" + Md5(constTable) + "#");
        string resTxt = FilePath.GetDataFilePath("ResTxt/");
        Directory.CreateDirectory(resTxt);
        // The local plot table differs from the server's, and its listed md5 (of one zero byte)
        // differs as well.
        File.WriteAllText(resTxt + "plotconfig_txtpkg.bytes", "old plot table");
        // The local const table and its listed md5 match the server, so it must be left alone.
        File.WriteAllBytes(resTxt + "constconfig_txtpkg.bytes", constTable);
        // Its write time is kept to prove later that the file was not rewritten.
        DateTime constWritten = File.GetLastWriteTimeUtc(resTxt + "constconfig_txtpkg.bytes");
        File.WriteAllText(resTxt + "md5_list.txt", "plotconfig_txtpkg.bytes:" + Md5(new byte[1]) + "#constconfig_txtpkg.bytes:" + Md5(constTable));
        FreshClient();
        try
        {
            using (UpdateServer server = UpdateServer.Start(folder))
            {
                LuaManager lua = StartGame("update.lua");
                Util.CallMethod("UpdateTest", "CheckResource", server.Url + "?");
                Assert.True(PumpUntil(lua, "UpdateTest.resourceOK"));
                // The zip's entries land under the data path, not relative to the working
                // directory.
                Assert.Equal("update_uipkg:0a1b", File.ReadAllText(FilePath.GetDataFilePath("Version/ResourceData.bytes")));
                Assert.Equal("update_uipkg:update_atlaspkg", File.ReadAllText(FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Depends_Name)));
                Assert.False(File.Exists("Version/ResourceData.bytes"));
                Assert.Equal(0.0, Convert.ToDouble(lua.DoString("return #UpdateTest.httpErrors")[0]));
                // The last tip counts both zip entries installed, and progress ends at 1.0.
                Assert.Equal("インストール:(2件/2)件 :  ", lua.DoString("return UpdateTest.tips[#UpdateTest.tips]")[0]);
                Assert.Equal(1.0, Convert.ToDouble(lua.DoString("return UpdateTest.progress[#UpdateTest.progress]")[0]));

                // The data check reads its list from the server's data/ folder.
                Util.CallMethod("UpdateTest", "CheckData", server.Url + "data");
                Assert.True(PumpUntil(lua, "UpdateTest.dataOK"));
                // Only one of the two listed tables was fetched.
                Assert.Equal("リソースを更新しています...1/1", lua.DoString("return UpdateTest.tips[#UpdateTest.tips]")[0]);
                Assert.Equal(plot, File.ReadAllBytes(resTxt + "plotconfig_txtpkg.bytes"));
                Assert.Equal(constWritten, File.GetLastWriteTimeUtc(resTxt + "constconfig_txtpkg.bytes"));
                // The local list is rewritten with the server's md5 for both tables, without a
                // trailing #.
                Assert.Equal("plotconfig_txtpkg.bytes:" + Md5(plot) + "#constconfig_txtpkg.bytes:" + Md5(constTable), File.ReadAllText(resTxt + "md5_list.txt"));
            }
        }
        finally
        {
            Directory.Delete(resTxt, true);
            Directory.Delete(folder, true);
        }
    }

    // Bundle mode (as AppMain.Start leaves it) reads the tables CheckDataUpdate keeps in ResTxt/; the
    // second LoadAllData reads the language table patched after the first one.
    [Fact]
    public void SecondLoadAllDataReadsTheTablePatchedByCheckDataUpdate()
    {
        string folder = NewFolder();
        // Every shipped .bytes table is copied into the served folder.
        foreach (string table in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Assets/Resources/ResTxt"), "*.bytes"))
        {
            File.Copy(table, Path.Combine(folder, Path.GetFileName(table)));
        }
        string language = Path.Combine(folder, "changelanguageconfig_txtpkg.bytes");
        // Rebuilds the server list from the .bytes files as they are now, so it must run again
        // after any edit.
        Action md5List = () => File.WriteAllText(Path.Combine(folder, "md5_list.txt"), string.Concat(Array.ConvertAll(Directory.GetFiles(folder, "*.bytes"), f => Path.GetFileName(f) + ":" + Md5(File.ReadAllBytes(f)) + "#")));
        md5List();
        string resTxt = FilePath.GetDataFilePath("ResTxt/");
        // The bundle flag is a static, so it is saved here and restored in finally.
        bool useBundle = ResourceManager.isUseBundle;
        try
        {
            using (UpdateServer server = UpdateServer.Start(folder))
            {
                LuaManager lua = StartGame("update.lua");
                ResourceManager.isUseBundle = true;
                Util.CallMethod("UpdateTest", "CheckData", server.Url);
                Assert.True(PumpUntil(lua, "UpdateTest.dataOK"));
                Util.CallMethod("UpdateTest", "LoadData");
                Assert.True(PumpUntil(lua, "UpdateTest.dataLoaded"));
                // The first load gives this translation for the row.
                Assert.Equal("決定", Singleton<DataManager>.Instance.GetJaLanguageByCN("确定"));

                ChangeLanguageConfigTable table = new ChangeLanguageConfigTable();
                // Reads the served language table with Thrift, changes the Ja text of the row
                // whose Cn matches, and writes it back in the binary protocol.
                Communication.ThriftSerialize.DeSerialize(table, File.ReadAllBytes(language));
                table.Data.Find(row => row.Cn == "确定").Ja = "決定する";
                TMemoryBuffer buffer = new TMemoryBuffer();
                table.Write(new TBinaryProtocol(buffer));
                File.WriteAllBytes(language, buffer.GetBuffer());
                // With the list rebuilt, only the language table's md5 differs from what the
                // client holds.
                md5List();
                Util.CallMethod("UpdateTest", "CheckData", server.Url);
                Assert.True(PumpUntil(lua, "UpdateTest.dataOK"));
                Util.CallMethod("UpdateTest", "LoadData");
                Assert.True(PumpUntil(lua, "UpdateTest.dataLoaded"));
                // The second load reads the patched row.
                Assert.Equal("決定する", Singleton<DataManager>.Instance.GetJaLanguageByCN("确定"));
            }
        }
        finally
        {
            ResourceManager.isUseBundle = useBundle;
            Directory.Delete(resTxt, true);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void VersionAnswersShowTheClientTipDownloadTheNewResourcesOrGoOn()
    {
        string folder = NewFolder();
        string installed = FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Info_Name);
        try
        {
            using (UpdateServer server = UpdateServer.Start(folder))
            {
                LuaManager lua = StartGame("update.lua");

                // 2: this client is too old; Lua shows the tip and nothing goes on.
                File.WriteAllText(Path.Combine(folder, "version.txt"), "bin=3\nmin_bin=2\nres=1\n");
                // Each case starts with reset versions and the info file present.
                FreshClient();
                FileUtils.SaveStringFile(installed, "installed");
                Util.CallMethod("UpdateTest", "CheckResource", server.Url);
                // Lua receives the tip code 2.
                Assert.True(PumpUntil(lua, "UpdateTest.clientTips[1] == 2"));

                // 3: the tip first; when Lua goes on, the newer resources are fetched and unzipped.
                File.WriteAllText(Path.Combine(folder, "version.txt"), "bin=2\nres=3\n");
                // The zip is named after the server's res value.
                Zip(Path.Combine(folder, "3.zip"), new Dictionary<string, string> { { "ResTxt/update_note.txt", "version 3" } });
                FreshClient();
                FileUtils.SaveStringFile(installed, "installed");
                lua.DoString("UpdateTest.clientTips = {}");
                Util.CallMethod("UpdateTest", "CheckResource", server.Url);
                Assert.True(PumpUntil(lua, "UpdateTest.clientTips[1] == 3"));
                // Nothing is unzipped until Lua calls GoOn.
                Assert.False(File.Exists(FilePath.GetDataFilePath("ResTxt/update_note.txt")));
                Util.CallMethod("UpdateTest", "GoOn");
                Assert.True(PumpUntil(lua, "UpdateTest.resourceOK"));
                Assert.Equal("version 3", File.ReadAllText(FilePath.GetDataFilePath("ResTxt/update_note.txt")));
                // The server's res value is kept as the server resource version.
                Assert.Equal(3, Singleton<UpdateManager>.Instance.serverResVersion);

                // 4: no resource update on the server; the client goes on with what it has.
                File.WriteAllText(Path.Combine(folder, "version.txt"), "bin=1\n");
                FreshClient();
                FileUtils.SaveStringFile(installed, "installed");
                Util.CallMethod("UpdateTest", "CheckResource", server.Url);
                Assert.True(PumpUntil(lua, "UpdateTest.resourceOK"));
                // With no res line the server version stays 0.
                Assert.Equal(0, Singleton<UpdateManager>.Instance.serverResVersion);
                Assert.Equal(0.0, Convert.ToDouble(lua.DoString("return #UpdateTest.httpErrors")[0]));
            }

            // A failed version query reaches Lua as CheckHttpError.
            LuaManager vm = StartGame("update.lua");
            FreshClient();
            FileUtils.SaveStringFile(installed, "installed");
            Util.CallMethod("UpdateTest", "CheckResource", "http://127.0.0.1:1/?");
            Assert.True(PumpUntil(vm, "#UpdateTest.httpErrors > 0"));
            // The check does not report resources as ready.
            Assert.False(true.Equals(vm.DoString("return UpdateTest.resourceOK")[0]));
        }
        finally
        {
            FileUtils.DeleteFile(installed);
            FileUtils.DeleteFile(FilePath.GetDataFilePath("ResTxt/update_note.txt"));
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void UnzipWritesUnderItsOutputFolderAndSkipsEntriesLeavingIt()
    {
        StartGame("update.lua");
        string folder = NewFolder();
        string zip = Path.Combine(folder, "pack.zip");
        // The second entry points outside the output folder.
        Zip(zip, new Dictionary<string, string> { { "a/b.txt", "b" }, { "../escape.txt", "x" } });
        string output = Path.Combine(folder, "out") + "/";
        bool? status = null;
        DownLoadHelper.GetInstance().StartUnZip(zip, output, ok => status = ok, (tip, progress) => { });
        Assert.True(PumpUntil(() => status != null));

        Assert.True(status);
        Assert.Equal("b", File.ReadAllText(output + "a/b.txt"));
        // Nothing was written above the output folder.
        Assert.False(File.Exists(Path.Combine(folder, "escape.txt")));
        // The zip itself is deleted after unpacking.
        Assert.False(File.Exists(zip));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void DownloadResumesAPartialFileUnpacksGzAndReportsAFailedRequest()
    {
        StartGame("update.lua");
        string folder = NewFolder();
        byte[] table = new byte[300000];
        // 300000 bytes from a fixed seed give the same data on each run, and random bytes barely
        // compress, so the .gz is large enough to split.
        new System.Random(7).NextBytes(table);
        MemoryStream packed = new MemoryStream();
        using (ICSharpCode.SharpZipLib.GZip.GZipOutputStream gz = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(packed))
        {
            gz.Write(table, 0, table.Length);
        }
        byte[] gzBytes = packed.ToArray();
        File.WriteAllBytes(Path.Combine(folder, "table.bytes.gz"), gzBytes);
        string saveFile = Path.Combine(folder, "local", "table.bytes.gz");
        string outFile = Path.Combine(folder, "local", "table.bytes");
        Directory.CreateDirectory(Path.GetDirectoryName(saveFile));
        // The first half of the .gz is saved locally as a partly fetched download.
        File.WriteAllBytes(saveFile, gzBytes.AsSpan(0, gzBytes.Length / 2).ToArray());
        try
        {
            using (UpdateServer server = UpdateServer.Start(folder))
            {
                bool? status = null;
                DownLoadHelper.GetInstance().StartDownload(server.Url + "table.bytes.gz", saveFile, outFile, ok => status = ok, (tip, progress) => { });
                Assert.True(PumpUntil(() => status != null));
                Assert.True(status);
                // The resumed download unpacks into exactly the original bytes.
                Assert.Equal(table, File.ReadAllBytes(outFile));
                // The .gz is removed once it has been unpacked.
                Assert.False(File.Exists(saveFile));

                // A file the server lacks fails and keeps the part already fetched; once it is there
                // the same download resumes and goes through, and again finds it complete.
                string missing = Path.Combine(folder, "local", "later.txt");
                File.WriteAllText(missing, "here");
                status = null;
                DownLoadHelper.GetInstance().StartDownload(server.Url + "later.txt", missing, missing, ok => status = ok, (tip, progress) => { });
                Assert.True(PumpUntil(() => status != null));
                Assert.False(status);
                Assert.Equal("here", File.ReadAllText(missing));
                File.WriteAllText(Path.Combine(folder, "later.txt"), "here now");
                status = null;
                DownLoadHelper.GetInstance().StartDownload(server.Url + "later.txt", missing, missing, ok => status = ok, (tip, progress) => { });
                Assert.True(PumpUntil(() => status != null));
                Assert.True(status);
                Assert.Equal("here now", File.ReadAllText(missing));
                status = null;
                // A third run on the now-complete file also reports success.
                DownLoadHelper.GetInstance().StartDownload(server.Url + "later.txt", missing, missing, ok => status = ok, (tip, progress) => { });
                Assert.True(PumpUntil(() => status != null));
                Assert.True(status);

                // Without callbacks the .gz is still fetched, unpacked and cleared.
                File.Delete(outFile);
                // The overload without callbacks; completion is judged from the files alone.
                DownLoadHelper.GetInstance().StartDownload(server.Url + "table.bytes.gz", saveFile, outFile);
                Assert.True(PumpUntil(() => File.Exists(outFile) && !File.Exists(saveFile)));
                Assert.Equal(table, File.ReadAllBytes(outFile));
            }
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void DataUpdateFetchesMissingAndChangedListedFilesOnlyInsideResTxt()
    {
        string folder = NewFolder();
        byte[] skill = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets/Resources/ResTxt/skillconfig_txtpkg.bytes"));
        File.WriteAllBytes(Path.Combine(folder, "skillconfig_txtpkg.bytes"), skill);
        File.WriteAllText(Path.Combine(folder, "update_rule.lua"), "-- new");
        File.WriteAllText(Path.Combine(folder, "notatable.bytes"), "x");
        // The server list names a real table, a file with a bogus md5, a path leaving the folder,
        // and a Lua file.
        File.WriteAllText(Path.Combine(folder, "md5_list.txt"), "skillconfig_txtpkg.bytes:" + Md5(skill) + "#notatable.bytes:aa#../escape.lua:bb#update_rule.lua:cc#");
        string resTxt = FilePath.GetDataFilePath("ResTxt/");
        Directory.CreateDirectory(resTxt);
        // Listed with the server's md5, but the file is gone: fetched all the same.
        File.WriteAllText(resTxt + "md5_list.txt", "skillconfig_txtpkg.bytes:" + Md5(skill));
        try
        {
            using (UpdateServer server = UpdateServer.Start(folder))
            {
                LuaManager lua = StartGame("update.lua");
                Util.CallMethod("UpdateTest", "CheckData", server.Url);
                Assert.True(PumpUntil(lua, "UpdateTest.dataOK"));
                Assert.Equal(skill, File.ReadAllBytes(resTxt + "skillconfig_txtpkg.bytes"));
                Assert.Equal("-- new", File.ReadAllText(resTxt + "update_rule.lua"));
                // The listed notatable.bytes is not fetched.
                Assert.False(File.Exists(resTxt + "notatable.bytes"));
                // The ../ entry writes nothing above ResTxt/.
                Assert.False(File.Exists(FilePath.GetDataFilePath("escape.lua")));
                // The rewritten list keeps only the two fetched entries, without a trailing #.
                Assert.Equal("skillconfig_txtpkg.bytes:" + Md5(skill) + "#update_rule.lua:cc", File.ReadAllText(resTxt + "md5_list.txt"));
            }

            // An unreachable list reaches Lua as the HTTP error event and stops there.
            LuaManager vm = StartGame("update.lua");
            Util.CallMethod("UpdateTest", "CheckData", "http://127.0.0.1:1");
            // Read without pumping, so the error event reaches Lua within the CheckData call.
            Assert.Equal(true, vm.DoString("return UpdateTest.httpEvent")[0]);
            // The data check does not report success.
            Assert.False(true.Equals(vm.DoString("return UpdateTest.dataOK")[0]));
        }
        finally
        {
            Directory.Delete(resTxt, true);
            Directory.Delete(folder, true);
        }
    }
}
