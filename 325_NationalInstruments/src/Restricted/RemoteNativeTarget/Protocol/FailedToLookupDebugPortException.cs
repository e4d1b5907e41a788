using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Protocol
{
    /// <summary>
    /// An exception to indicate that an attempt to find a debug port failed.
    /// </summary>
    [Serializable]
    public class FailedToLookupDebugPortException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToLookupDebugPortException"/> class.
        /// </summary>
        public FailedToLookupDebugPortException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToLookupDebugPortException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public FailedToLookupDebugPortException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToLookupDebugPortException"/> class with a specified error message and
        /// a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message"> The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public FailedToLookupDebugPortException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToLookupDebugPortException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected FailedToLookupDebugPortException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
