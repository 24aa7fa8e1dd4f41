// Stand-in for UnityEngine.Debug (Unity 4 API): log lines go to the console ("[Log] ...") and to onLog.
using System;

namespace UnityEngine
{
    public sealed class Debug
    {
        // Stand-in host hook: receives every line written, with its "[Log] "/"[Warning] "/"[Error] " prefix.
        public static Action<string> onLog;

        public static void Log(object message)
        {
            Write("[Log] ", message);
        }

        public static void LogError(object message)
        {
            Write("[Error] ", message);
        }

        private static void Write(string prefix, object message)
        {
            string line = prefix + (message == null ? "Null" : message.ToString());
            Console.WriteLine(line);
            if (onLog != null)
            {
                onLog(line);
            }
        }
    }
}
