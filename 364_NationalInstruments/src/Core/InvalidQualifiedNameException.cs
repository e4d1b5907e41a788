using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Exception to be thrown when an invalid qualified name is parsed.
	/// </summary>
	[Serializable]
	public class InvalidQualifiedNameException : Exception
	{
	    /// <summary>
		/// Constructs an instance of an <see cref="System.Exception"/> with default parameters.
		/// </summary>
		public InvalidQualifiedNameException()
		{		
		}

		/// <summary>
		/// Constructs an instance of a InvalidQualifiedNameException class.
		/// </summary>
		/// <param name="message">
		/// The message that describes the error.
		/// </param>
		public InvalidQualifiedNameException(string message) : base(message)
		{
		}

		/// <summary>
		/// Constructs an instance of an <see cref="System.Exception"/> class with a specified error message
		/// and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="inner">
		/// The exception that is the cause of the current exception. If the <see paramref="inner"/> is not a null reference,
		/// the current exception is raised in a catch block that handles the inner exception.
		/// </param>
		public InvalidQualifiedNameException(string message, Exception inner) : base(message, inner)
		{
		}

		/// <summary>
		/// Constructs an instance of an <see cref="System.Exception"/> class with serialized data.
		/// </summary>
		/// <param name="info">
		/// The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object
		/// data for the exception being thrown.
		/// </param>
		/// <param name="context">
		/// The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual information
		/// about the source or destination.
		/// </param>
		protected InvalidQualifiedNameException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
