/*
 * Exception type for writes attempted on a buffer that only allows reading, with no members beyond
 * ApplicationException.
 */
using System;
using System.Runtime.Serialization;

namespace BranoVex.Network.Buffer.Exception
{
	[Serializable]
	public class ReadOnlyBufferException : ApplicationException
	{
		public ReadOnlyBufferException() : base()
		{
		}

		public ReadOnlyBufferException(string message) : base(message)
		{
		}

		public ReadOnlyBufferException(string message, System.Exception inner) : base(message, inner)
		{
		}

		/// <summary>
		/// Called by the serializer to rebuild the exception.
		/// </summary>
		protected ReadOnlyBufferException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
