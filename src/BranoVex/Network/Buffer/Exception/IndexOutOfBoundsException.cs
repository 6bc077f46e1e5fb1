/*
 * Exception type for an index outside allowed bounds, carrying only what ApplicationException
 * holds.
 */
using System;
using System.Runtime.Serialization;

namespace BranoVex.Network.Buffer.Exception
{
	/// <summary>
	/// Marked serializable and given the protected constructor so instances survive serialization.
	/// </summary>
	[Serializable]
	public class IndexOutOfBoundsException : ApplicationException
	{
		public IndexOutOfBoundsException() : base()
		{
		}

		public IndexOutOfBoundsException(string message) : base(message)
		{
		}

		public IndexOutOfBoundsException(string message, System.Exception inner) : base(message, inner)
		{
		}

		protected IndexOutOfBoundsException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
