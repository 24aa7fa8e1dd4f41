// Stand-in for UnityEngine.Application (Unity 4 API): platform facts and level loading (applied at the end of the frame).
namespace UnityEngine
{
    public sealed class Application
    {
        // Settable by the host.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name)
        {
            Engine.RequestLevel(name);
        }

        internal static void Reset()
        {
            platform = RuntimePlatform.WindowsEditor;
            systemLanguage = SystemLanguage.English;
            loadedLevelName = "";
        }
    }
}
