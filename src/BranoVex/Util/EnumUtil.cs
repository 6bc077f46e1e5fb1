namespace BranoVex.Util
{
    public static class EnumUtil
    {
        /// <summary>
        /// Throws when the text names no member of T.
        /// </summary>
        public static T ParseEnum<T>(string value)
        {
            return (T)System.Enum.Parse(typeof(T), value);
        }
    }
}
