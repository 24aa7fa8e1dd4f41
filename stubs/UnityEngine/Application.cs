// Stand-in for UnityEngine.Application (Unity 4 API): platform facts and level loading (applied at the end of the frame).
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        private static readonly string DefaultDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        // Settable by the host.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static string persistentDataPath { get; set; } = DefaultDataPath;

        public static string loadedLevelName { get; internal set; } = "";

        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            Engine.RequestLevel(name);
        }

        internal static void Reset()
        {
            platform = RuntimePlatform.WindowsEditor;
            systemLanguage = SystemLanguage.English;
            persistentDataPath = DefaultDataPath;
            loadedLevelName = "";
            loadedLevel = 0;
        }
    }
}
