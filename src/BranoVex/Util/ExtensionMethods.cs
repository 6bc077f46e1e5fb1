using System.Collections.Generic;
using System.Linq;

namespace BranoVex.Util
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Names the range between the ascending limits that holds the value: with limits 10, 30,
        /// 5 gives "&lt;10 Percent", 10 gives "10-30 Percent" and 30 gives "30+ Percent".
        /// </summary>
        public static string ToRangedValue(this int value, string unit, params int[] limits)
        {
            if (value < limits[0])
            {
                return "<" + limits[0] + " " + unit;
            }
            for (var i = 1; i < limits.Length; i++)
            {
                if (value < limits[i])
                {
                    return limits[i - 1] + "-" + limits[i] + " " + unit;
                }
            }
            return limits[limits.Length - 1] + "+ " + unit;
        }

        /// <summary>
        /// "[1, 2, 3]".
        /// </summary>
        public static string PrintToString<T>(this IEnumerable<T> items)
        {
            return "[" + string.Join(", ", items.Select(item => item == null ? "null" : item.ToString()).ToArray()) + "]";
        }
    }
}
