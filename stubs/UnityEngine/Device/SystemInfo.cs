// Stand-in for the engine (UnityEngine): the device's description, plain values of a handheld device
using System;

namespace UnityEngine
{
    public enum DeviceType { Unknown, Handheld }

    /// <summary>
    /// Every value is fixed here except processorCount, which is the host's real count; Unity
    /// reports the running device's actual hardware.
    /// </summary>
    public static class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in device"; } }
        public static string deviceName { get { return "Stand-in device"; } }
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static string graphicsDeviceName { get { return "Stand-in graphics"; } }
        public static string graphicsDeviceVendor { get { return "Stand-in"; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static int graphicsPixelFillrate { get { return -1; } }
        public static int graphicsShaderLevel { get { return 30; } }
        public static string operatingSystem { get { return "Android OS"; } }
        public static string processorType { get { return "Stand-in processor"; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int supportedRenderTargetCount { get { return 1; } }
        public static bool supports3DTextures { get { return true; } }
        public static bool supportsComputeShaders { get { return false; } }
        public static bool supportsShadows { get { return true; } }
    }
}
