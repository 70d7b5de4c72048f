// Stand-in for UnityEngine's Debug and LogType (plain .NET, no engine; logs go to standard output).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static partial class Debug
    {
        public static bool isDebugBuild
        {
            // Fixed at true here; Unity returns false in release player builds.
            get { return true; }
        }

        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        /// <summary>
        /// The context is ignored; Unity uses it to highlight that object from the Console entry.
        /// </summary>
        public static void Log(object message, Object context)
        {
            Log(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message);
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            LogWarning(string.Format(format, args));
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            LogError(string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            string condition = exception.GetType().Name + ": " + exception.Message;
            Console.WriteLine("Exception: " + exception);
            Application.RaiseLogMessage(condition, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        // Lines drawn so far (start, end), kept as state; nothing is rendered.
        public static readonly List<KeyValuePair<Vector3, Vector3>> DrawnLines = new List<KeyValuePair<Vector3, Vector3>>();

        public static void DrawLine(Vector3 start, Vector3 end)
        {
            DrawnLines.Add(new KeyValuePair<Vector3, Vector3>(start, end));
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
            DrawLine(start, end);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
            DrawLine(start, end);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
        {
            DrawLine(start, end);
        }

        /// <summary>
        /// Every DrawRay overload is empty and records nothing in DrawnLines; Unity draws the ray
        /// in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
        {
        }

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            switch (type)
            {
                case LogType.Warning:
                    Console.WriteLine("Warning: " + text);
                    break;
                case LogType.Error:
                    Console.WriteLine("Error: " + text);
                    break;
                default:
                    Console.WriteLine(text);
                    break;
            }
            if (Application.HasLogListeners)
            {
                // Only errors carry a stack trace here; Unity's log listeners usually get one for
                // logs and warnings too.
                string stackTrace = type == LogType.Error ? Environment.StackTrace : string.Empty;
                Application.RaiseLogMessage(text, stackTrace, type);
            }
        }
    }
}
