/*
 * Defines the exception type raised for a buffer overflow, with constructors for no detail, a
 * message, a message plus inner exception, and serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace BranoVex.Network.Buffer.Exception
{
	/// <summary>
	/// Signals that a BufferOverflowException has occurred.
	/// </summary>
	[Serializable]
	public class BufferOverflowException : ApplicationException
	{
		public BufferOverflowException() : base()
		{
		}

		public BufferOverflowException(string message) : base(message)
		{
		}

		public BufferOverflowException(string message, System.Exception inner) : base(message, inner)
		{
		}

		protected BufferOverflowException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
