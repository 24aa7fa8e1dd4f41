// Stand-in for UnityEngine.SystemInfo (Unity 4 API): device facts, settable by the host.
namespace UnityEngine
{
    public sealed class SystemInfo
    {
        public static string operatingSystem { get; set; }
        public static string deviceModel { get; set; }
        public static string graphicsDeviceName { get; set; }
        public static int graphicsMemorySize { get; set; }
        public static int graphicsShaderLevel { get; set; }
        public static int systemMemorySize { get; set; }
        public static int processorCount { get; set; }

        static SystemInfo()
        {
            Reset();
        }

        // Called by Engine.Reset.
        internal static void Reset()
        {
            operatingSystem = "Android OS 4.4.2 / API-19";
            deviceModel = "StandIn";
            graphicsDeviceName = "StandIn GPU";
            graphicsMemorySize = 512;
            graphicsShaderLevel = 30;
            systemMemorySize = 2048;
            processorCount = 4;
        }
    }
}
