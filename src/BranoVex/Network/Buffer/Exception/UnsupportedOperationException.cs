/*
 * Exception type for an operation the receiving object does not support; it adds no fields, so its
 * message and inner exception are all it carries, and the serialization constructor restores them.
 */
using System;
using System.Runtime.Serialization;

namespace BranoVex.Network.Buffer.Exception
{
	/// <summary>
	/// Signals that UnsupportedOperationException has occurred.
	/// </summary>
	[Serializable]
	public class UnsupportedOperationException : ApplicationException
	{
		public UnsupportedOperationException() : base()
		{
		}

		public UnsupportedOperationException(string message) : base(message)
		{
		}

		public UnsupportedOperationException(string message, System.Exception inner) : base(message, inner)
		{
		}

		protected UnsupportedOperationException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
