// Stand-in for the engine (UnityEngine): the log, written to the host's sink; drawing calls do nothing.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            if (Engine.LogSink != null) Engine.LogSink(type, text);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }

        // As the engine prints a script's exception: its type and message, then where it was thrown.
        public static void LogException(Exception exception)
        {
            string where = string.Join("\n", (exception.StackTrace ?? "").Split('\n').Select(l => l.TrimEnd()).Where(l => l.Length > 0 && !l.Contains(" System.Reflection.")).Take(4));
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message + (where.Length > 0 ? "\n" + where : ""));
        }

        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
