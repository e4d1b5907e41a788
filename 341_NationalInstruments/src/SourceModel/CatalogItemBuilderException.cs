using System;
using System.Runtime.Serialization;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Thrown when an exception occurs while building a catalog item.
	/// </summary>
	[Serializable]
	public class CatalogItemBuilderException : InvalidOperationException
	{
		/// <summary>
		/// Initializes a new instance of <see cref="CatalogItemBuilderException"/>.
		/// </summary>
		public CatalogItemBuilderException()
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="CatalogItemBuilderException"/>.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public CatalogItemBuilderException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="CatalogItemBuilderException"/>.
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="innerException">Inner exception.</param>
		public CatalogItemBuilderException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CatalogItemBuilderException"/> class.
		/// This constructor is used during deserialization to reconstitute the exception object
		/// transmitted over a stream.
		/// </summary>
		/// <param name="serializationInfo">The object that holds the serialized object data.</param>
		/// <param name="streamingContext">The contextual information about the source or destination.</param>
		protected CatalogItemBuilderException(SerializationInfo serializationInfo, StreamingContext streamingContext)
			: base(serializationInfo, streamingContext)
		{
		}
	}
}
