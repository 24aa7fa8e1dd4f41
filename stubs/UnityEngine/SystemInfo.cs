// Stand-in for UnityEngine.SystemInfo (Unity 4 API): device facts, settable by the host.
namespace UnityEngine
{
    public sealed class SystemInfo
    {
        public static string operatingSystem { get; set; }
        public static int graphicsMemorySize { get; set; }
        public static int graphicsShaderLevel { get; set; }

        static SystemInfo()
        {
            Reset();
        }

        // Called by Engine.Reset.
        internal static void Reset()
        {
            operatingSystem = "Android OS 4.4.2 / API-19";
            graphicsMemorySize = 512;
            graphicsShaderLevel = 30;
        }
    }
}
