/*
 * Exception type for buffer underflow; its constructors forward unchanged to ApplicationException,
 * and the protected one lets the serializer rebuild an instance from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace BranoVex.Network.Buffer.Exception
{
	/// <summary>
	/// Signals that BufferUnderflow has occurred.
	/// </summary>
	[Serializable]
	public class BufferUnderflowException : ApplicationException
	{
		public BufferUnderflowException() : base()
		{
		}

		public BufferUnderflowException(string message) : base(message)
		{
		}

		public BufferUnderflowException(string message, System.Exception inner) : base(message, inner)
		{
		}

		protected BufferUnderflowException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
