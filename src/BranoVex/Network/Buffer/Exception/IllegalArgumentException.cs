/*
 * Exception type for a rejected argument, thrown with or without a message or inner cause; every
 * constructor passes its arguments unchanged to ApplicationException and adds no state.
 */
using System;
using System.Runtime.Serialization;

namespace BranoVex.Network.Buffer.Exception
{
	/// <summary>
	/// Signals that IllegalArgumentException has occurred.
	/// </summary>
	[Serializable]
	public class IllegalArgumentException : ApplicationException
	{
		public IllegalArgumentException() : base()
		{
		}

		public IllegalArgumentException(string message) : base(message)
		{
		}

		public IllegalArgumentException(string message, System.Exception inner) : base(message, inner)
		{
		}

		protected IllegalArgumentException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
