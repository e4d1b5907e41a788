using System;
using System.Runtime.Serialization;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Represents the exception thrown to inform Moc compile target failures during build.
    /// </summary>
    [Serializable]
    public class ComponentTargetCompileFailedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTargetCompileFailedException" /> class.
        /// </summary>
        public ComponentTargetCompileFailedException() : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTargetCompileFailedException" /> class with a specified error
        /// message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">
        /// The error message that explains the reason for the exception.
        /// </param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception. If the innerException parameter
        /// is not a null reference, the current exception is raised in a catch block that handles the inner exception.
        /// </param>
        public ComponentTargetCompileFailedException(string message, Exception innerException) : base(message, innerException)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTargetCompileFailedException" /> class with a specified error
        /// message.
        /// </summary>
        /// <param name="message">
        /// The message that describes the error.
        /// </param>
        public ComponentTargetCompileFailedException(string message) : base(message)
        {

        }

        /// <inheritdoc />
        protected ComponentTargetCompileFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            
        }
    }
}
