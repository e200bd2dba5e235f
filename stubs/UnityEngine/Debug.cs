// Stand-in for UnityEngine.Debug: what the program logs goes to the console (and to Engine.LogLines); drawing is not shown.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(LogType type, object message)
        {
            string line = (type == LogType.Log ? "" : type + ": ") + message;
            Engine.Logged(type, line);
            Console.WriteLine(line);
        }

        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        /// <summary>
        /// Draws nothing; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0) { }
        /// <summary>
        /// Only logs a line; Unity pauses the editor.
        /// </summary>
        public static void Break() => Write(LogType.Log, "Debug.Break");
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }
}
