using UnityEngine;

public class DeviceChecking
{
    /// <summary>
    /// True when the GPU can run the high quality level: enough video memory and shader model 3.
    /// </summary>
    public static bool GPUCapability()
    {
        return SystemInfo.graphicsMemorySize >= 256 && SystemInfo.graphicsShaderLevel >= 30;
    }
}
