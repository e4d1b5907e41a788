using System;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// Thrown when a code dependency cannot be loaded.
	/// </summary>
	[Serializable]
	public class CodeDependencyLoadException : Exception
	{
		/// <summary>
		/// Initializes a new instance with no message.
		/// </summary>
		public CodeDependencyLoadException(){}

		/// <summary>
		/// Initializes a new instance with the given message.
		/// </summary>
		/// <param name="message">The error message.</param>
		public CodeDependencyLoadException(string message) : base(message) {}

		/// <summary>
		/// Initializes a new instance with the given message and inner exception.
		/// </summary>
		/// <param name="message">The error message.</param>
		/// <param name="innerException">The exception that caused this one.</param>
		public CodeDependencyLoadException(string message, Exception innerException) : base(message, innerException){}
	}
}
