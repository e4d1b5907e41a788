using System;
using System.Runtime.Serialization;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Represents errors that occur during Remote Target execution
    /// </summary>
    [Serializable]
    public class RemoteTargetPackageManagerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteTargetPackageManagerException"/> class.
        /// </summary>
        public RemoteTargetPackageManagerException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteTargetPackageManagerException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public RemoteTargetPackageManagerException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteTargetPackageManagerException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public RemoteTargetPackageManagerException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteTargetPackageManagerException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected RemoteTargetPackageManagerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
