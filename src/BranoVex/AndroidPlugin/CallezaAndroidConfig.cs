using System;

namespace BranoVex.AndroidPlugin
{
    /// <summary>
    /// The device plugin's part of BranoVexConfig. Nothing reads a setting of it.
    /// </summary>
    [Serializable]
    public class CallezaAndroidConfig
    {
    }
}
