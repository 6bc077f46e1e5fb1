/*
 * Guard helpers that throw when a condition fails: ArgumentException for a false expression and
 * NullReferenceException for a null reference.
 */
using System;

namespace BranoVex.Util.Precondition
{
    public static class Preconditions
    {
        /// <summary>
        /// The message becomes the exception's message unchanged; a true expression returns with no
        /// effect.
        /// </summary>
        public static void CheckArgument(bool expression, string errorMessage)
        {
            if (!expression)
            {
                throw new ArgumentException(errorMessage);
            }
        }

        /// <summary>
        /// A destroyed Unity object counts as null.
        /// </summary>
        public static void CheckNotNullCondition(object reference, string errorMessage)
        {
            if (reference == null || reference.Equals(null))
            {
                throw new NullReferenceException(errorMessage);
            }
        }
    }
}
