// Stands in for the Adjust SDK's AdjustUtil: the log levels a config may name.
namespace com.adjust.sdk
{
    public static class AdjustUtil
    {
        public enum LogLevel
        {
            Verbose,
            Debug,
            Info,
            Warn,
            Error,
            Assert
        }
    }
}
