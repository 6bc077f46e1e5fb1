// Stand-in for the Adjust analytics SDK: the log level that AdjustConfig names.
namespace com.adjust.sdk
{
    public class AdjustUtil
    {
        public enum LogLevel
        {
            Info
        }
    }
}
