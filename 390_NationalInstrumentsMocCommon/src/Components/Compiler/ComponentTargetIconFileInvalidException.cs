using System;
using System.Runtime.Serialization;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The exception that is thrown when the icon file is invalid.
    /// </summary>
    [Serializable]
    public class ComponentTargetIconFileInvalidException : InvalidOperationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTargetIconFileInvalidException"/> class.
        /// </summary>
        public ComponentTargetIconFileInvalidException() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTargetIconFileInvalidException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ComponentTargetIconFileInvalidException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTargetIconFileInvalidException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the exception.</param>
        public ComponentTargetIconFileInvalidException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTargetIconFileInvalidException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected ComponentTargetIconFileInvalidException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
