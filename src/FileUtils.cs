using System.IO;
using System.Text;

/// <summary>
/// 本地文件读写工具
/// </summary>
public static class FileUtils
{
    public static bool FileExists(string path)
    {
        return File.Exists(path);
    }

    /// <summary>
    /// The file's text, or null when it does not exist.
    /// </summary>
    public static string LoadStringFile(string path)
    {
        if (!File.Exists(path))
        {
            return null;
        }
        return File.ReadAllText(path, Encoding.UTF8);
    }

    public static void SaveStringFile(string path, string text)
    {
        ensureFolder(path);
        File.WriteAllText(path, text, new UTF8Encoding(false));
    }

    /// <summary>
    /// Creates the folder that holds the given file path.
    /// </summary>
    public static void ensureFolder(string path)
    {
        string folder = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
    }

    public static void DeleteFile(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
}
