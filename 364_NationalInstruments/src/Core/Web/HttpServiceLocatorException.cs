using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Core.Web
{
    /// <summary>
    ///  Represents an exception raised from the <see cref="IHttpServiceLocator"/>.
    /// </summary>
    [Serializable]
    public class HttpServiceLocatorException : Exception
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="HttpServiceLocatorException"/> class.
        /// </summary>
        public HttpServiceLocatorException()
        {
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="HttpServiceLocatorException"/> class
        ///  with a specified error message.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public HttpServiceLocatorException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="HttpServiceLocatorException"/> class
        ///  with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public HttpServiceLocatorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

#pragma warning disable CA1032 // Implement standard exception constructors
        /// <summary>
        ///  Initializes a new instance of the <see cref="HttpServiceLocatorException"/> class
        ///  with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected HttpServiceLocatorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
#pragma warning restore CA1032
    }
}
