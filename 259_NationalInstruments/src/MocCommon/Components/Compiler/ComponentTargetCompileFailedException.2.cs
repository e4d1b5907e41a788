using System;
using System.Runtime.Serialization;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An exception type thrown when the target compile step of a component build fails.
    /// </summary>
    [Serializable]
    public class ComponentTargetCompileFailedException : Exception
    {
        #region Constructors

        /// <summary>
        /// Returns an instance of the <see cref="ComponentTargetCompileFailedException"/> class.
        /// </summary>
        public ComponentTargetCompileFailedException()
        {
        }

        /// <summary>
        /// Returns an instance of the <see cref="ComponentTargetCompileFailedException"/> class.
        /// </summary>
        /// <param name="message">The description of the exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public ComponentTargetCompileFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Returns an instance of the <see cref="ComponentTargetCompileFailedException"/> class.
        /// </summary>
        /// <param name="message">The description of the exception.</param>
        public ComponentTargetCompileFailedException(string message)
            : base(message)
        {
        }
        #endregion

        #region ISerializable members

        /// <summary>
        /// Initializes a new instance of the ComponentTargetCompileFailedException class with serialized data.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object
        /// data about the exception being thrown.</param>
        /// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information
        /// about the source or destination.</param>
        protected ComponentTargetCompileFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
