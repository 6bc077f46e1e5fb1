namespace Toolbox.Util
{
    /// <summary>
    /// Logs through Unity's console. Log prints only while LogDebugEnabled (set from the logger
    /// config); warnings and errors always print.
    /// </summary>
    public static class Debug
    {
        public enum Tag
        {
            NONE
        }

        public static bool LogDebugEnabled = true;

        public static void Log(object message, Tag tag = Tag.NONE)
        {
            if (LogDebugEnabled)
            {
                UnityEngine.Debug.Log(message);
            }
        }

        public static void LogWarning(object message)
        {
            UnityEngine.Debug.LogWarning(message);
        }

        public static void LogError(object message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
