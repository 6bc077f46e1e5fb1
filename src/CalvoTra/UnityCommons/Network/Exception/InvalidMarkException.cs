using System;
using System.Runtime.Serialization;

namespace CalvoTra.UnityCommons.Network.Exception
{
	/// <summary>
	/// Signals that a reset was requested for a mark that does not exist.
	/// </summary>
	[Serializable]
	public class InvalidMarkException : System.ApplicationException
	{
		public InvalidMarkException() : base()
		{
		}

		public InvalidMarkException(string message) : base(message)
		{
		}

		/// <summary>
		/// Written as System.Exception because in this namespace Exception alone names a namespace.
		/// </summary>
		public InvalidMarkException(string message, System.Exception inner) : base(message, inner)
		{
		}

		/// <summary>
		/// Rebuilds the exception from serialized data, which the [Serializable] attribute above
		/// relies on.
		/// </summary>
		protected InvalidMarkException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
