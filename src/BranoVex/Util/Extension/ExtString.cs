using System;

namespace BranoVex.Util.Extension
{
    public static class ExtString
    {
        /// <summary>
        /// Runs the action only when the text has something other than white space.
        /// </summary>
        public static void IfNotEmpty(this string text, Action action)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                action();
            }
        }

        /// <summary>
        /// Percent-encodes the text for a URL query part, spaces as %20.
        /// </summary>
        public static string EscapeURL(this string text)
        {
            return Uri.EscapeDataString(text);
        }
    }
}
