using System;
using System.Runtime.Serialization;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The compile failed exception. Throw this if anything goes badly wrong.
    /// </summary>
    [Serializable]
    public class ComponentTargetCompileFailedException : Exception
    {
        /// <summary>
        /// Creates a new instance of ComponentTargetCompileFailedException
        /// </summary>
        public ComponentTargetCompileFailedException() : base() { }

        /// <summary>
        /// Creates a new instance of ComponentTargetCompileFailedException with a message
        /// </summary>
        /// <param name="message">The message</param>
        /// <param name="innerException">The inner exception.</param>
        public ComponentTargetCompileFailedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Creates a new instance of ComponentTargetCompileFailedException with a message
        /// </summary>
        /// <param name="message">The message</param>
        public ComponentTargetCompileFailedException(string message) : base(message) { }

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        protected ComponentTargetCompileFailedException(
            SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
