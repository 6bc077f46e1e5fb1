using System;

namespace BranoVex.AndroidPlugin
{
    /// <summary>
    /// The device plugin's part of BranoVexConfig.
    /// </summary>
    [Serializable]
    public class CallezaAndroidConfig
    {
        public string GcmSenderId;
    }
}
