using System;
using System.Runtime.Serialization;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.SkylineUtilities
{
	/// <summary>
	/// The serializable attribute and the protected serialization constructor together let this
	/// exception be serialized and rebuilt, and let derived types do the same.
	/// </summary>
	[Serializable]
	public class MigrationException : SkylineException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MigrationException"/> class.
		/// </summary>
		public MigrationException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MigrationException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public MigrationException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MigrationException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="inner">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
		public MigrationException(string message, Exception inner) : base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MigrationException"/> class.
		/// </summary>
		/// <param name="info">The data for serializing or deserializing the object.</param>
		/// <param name="context">The source and destination of the exception.</param>
		protected MigrationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
