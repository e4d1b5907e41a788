using System;
using System.Runtime.Serialization;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The exception that is thrown when an attempt to deploy a project fails.
    /// </summary>
    [Serializable]
    [StableApi]
    public class DeploymentException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentException"/> class.
        /// </summary>
        public DeploymentException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">Error message describing the exception.</param>
        public DeploymentException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentException"/> class with a specified error message
        /// and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="exception">The exception that is the cause of the current exception.</param>
        public DeploymentException(string message, Exception exception) : base(message, exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentException"/> class with serialized data.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information about the source or destination.
        /// </param>
        protected DeploymentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentException"/> class.
        /// </summary>
        /// <remarks>
        /// This constructor is used for internal purposes within the System Management infrastructure code. 
        /// To reduce the number of public constructors to maintain, it remains public, hidden to intellisense.
        /// </remarks>
        /// <param name="result">The result holding the error details.</param>
        public DeploymentException(DeploymentResult result) : base(result.Message)
        {
            // Stored so callers can act on the specific failure reason; the other constructors
            // leave it at 0. A null result throws before this line, when its message is read for
            // the base constructor.
            StatusCode = result.StatusCode;
        }

        /// <summary>
        /// Gets the status code indicating reason for the exception.
        /// </summary>
        public int StatusCode { get; }
    }
}
