using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Indicates that SegmentFileReader encountered a file with a version it doesn't understand 
	/// </summary>
	[Serializable]
	public sealed class UnsupportedVersionException : Exception
	{
		/// <summary>
		/// Constructs a new Exception
		/// </summary>
		public UnsupportedVersionException()
		{
		}

		/// <summary>
		/// Constructs a new Exception with the specified message
		/// </summary>
		/// <param name="message">The message to associate with this exception</param>
		public UnsupportedVersionException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructs a new Exception with the specified message and innerException
		/// </summary>
		/// <param name="message">The message to associate with this exception</param>
		/// <param name="innerException">The inner exception</param>
		public UnsupportedVersionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serializes an object of this class from serialization data
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
		UnsupportedVersionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
