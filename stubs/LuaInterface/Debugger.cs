// Stand-in for ToLua's Debugger: logs to standard output through UnityEngine.Debug.
public static class Debugger
{
    public static void Log(string str)
    {
        UnityEngine.Debug.Log(str);
    }

    public static void Log(string format, params object[] args)
    {
        UnityEngine.Debug.Log(string.Format(format, args));
    }

    public static void LogWarning(string str)
    {
        UnityEngine.Debug.LogWarning(str);
    }

    public static void LogError(string str)
    {
        UnityEngine.Debug.LogError(str);
    }
}
