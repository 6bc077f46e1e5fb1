using System;

namespace BranoVex.AndroidPlugin
{
    /// <summary>
    /// Settings of the native Android plugin.
    /// </summary>
    [Serializable]
    public class CallezaAndroidConfig
    {
        public string GcmSenderId;
    }
}
