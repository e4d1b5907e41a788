using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Exception indicating that a specified SegmentedFile contains invalid
	/// or erroneous data
	/// </summary>
	[Serializable]
	public sealed class IllegallyFormattedSegmentedFileException : Exception
	{
		/// <summary>
		/// Constructs a new Exception
		/// </summary>
		public IllegallyFormattedSegmentedFileException()
		{
		}

		/// <summary>
		/// Constructs a new Exception with the specified message
		/// </summary>
		/// <param name="message">The message to associate with this exception</param>
		public IllegallyFormattedSegmentedFileException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructs a new Exception with the specified message and innerException
		/// </summary>
		/// <param name="message">The message to associate with this exception</param>
		/// <param name="innerException">The inner exception</param>
		public IllegallyFormattedSegmentedFileException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serializes an object of this class from serialization data
		/// </summary>
		IllegallyFormattedSegmentedFileException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
