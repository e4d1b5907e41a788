using System;
using NationalInstruments.MocCommon.Execution;
using System.Runtime.Serialization;

namespace NationalInstruments.MocCommon.Components.Execution
{
    /// <summary>
    /// Exception for use when the attempt at debugging a <see cref="IExecutionOption"/> via <see cref="ICLRProcessExecution.DebugApplcation"/> fails.
    /// </summary>
    [Serializable]
    public class FailedToDebugApplicationException : Exception
    {
        /// <summary>
        /// Instantiates a new instance of a <see cref="FailedToDebugApplicationException"/>.
        /// </summary>
        public FailedToDebugApplicationException()
        {
        }

        /// <summary>
        /// Instantiates a new instance of a <see cref="FailedToDebugApplicationException"/>.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public FailedToDebugApplicationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Instantiates a new instance of a <see cref="FailedToDebugApplicationException"/>.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception that was the original cause of this one.</param>
        public FailedToDebugApplicationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToDebugApplicationException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo object that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The System.Runtime.Serialization.StreamingContext structure that contains contextual information about the source or destination.</param>
        protected FailedToDebugApplicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
