using System;
using System.Runtime.Serialization;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Exception that is thrown when a kind is exported in an invalid way.
    /// </summary>
    [Serializable]
    public class InvalidExportException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidExportException"/> class.
        /// Initializes a new instance of <see cref="InvalidExportException"/>.
        /// </summary>
        public InvalidExportException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidExportException"/> class.
        /// Initializes a new instance of <see cref="InvalidExportException"/> exception with supplied message.
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        public InvalidExportException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidExportException"/> class.
        /// Initializes a new instance of <see cref="InvalidExportException"/> with supplied message and inner exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public InvalidExportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidExportException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
        protected InvalidExportException(
          SerializationInfo info,
          StreamingContext context)
          : base(info, context)
        {
        }
    }
}
