using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The exception thrown when the compile fails in component target.
    /// </summary>
    [Serializable]
    public class ComponentTargetCompileFailedException : Exception
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ComponentTargetCompileFailedException()
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The error message.</param> 
        /// <param name="innerException">The inner exception.</param>
        public ComponentTargetCompileFailedException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The error message.</param>
        public ComponentTargetCompileFailedException(string message)
            : base(message)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo" />.</param>
        /// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext" />.</param>
        protected ComponentTargetCompileFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
