using System;
using System.Runtime.Serialization;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Exception used when a Runtime name cannot be created.
    /// </summary>
    [Serializable]
    public sealed class FailedToGetRuntimeNameException : InvalidStateException
    {
        /// <summary>
        /// Create a FailedToGetRuntimeNameException with no message.
        /// </summary>
        public FailedToGetRuntimeNameException()
        {
        }

        /// <summary>
        /// Create a FailedToGetRuntimeNameException with a message. 
        /// </summary>
        /// <param name="message">Exception message.</param> 
        public FailedToGetRuntimeNameException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Create a FailedToGetRuntimeNameException with a message and an inner exception. 
        /// </summary>
        /// <param name="message">Exception message.</param> 
        /// <param name="innerException">Inner exception if this is a chained exception.</param> 
        public FailedToGetRuntimeNameException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Create a FailedToGetRuntimeNameException from a missing <paramref name="missingType"/>.
        /// </summary>
        /// <param name="missingType">The type whose runtime name could not be made.</param>
        public FailedToGetRuntimeNameException(ValriTor missingType) : base("Could not make runtime name.")
        {
            // Stores a user-visible name for the missing type while the message stays generic.
            MissingTypeName = missingType.GetTypeDefinitionQualifiedName().ToUserVisibleString();
        }

        /// <summary>
        ///  Create a <see cref="FailedToGetRuntimeNameException"/>  with the specified <see cref="SerializationInfo"/> and <see cref="StreamingContext"/> 
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        private FailedToGetRuntimeNameException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Failed to get runtime name due to unknown type. This can only occur for references to types inside of ValriTor's, for example: Waveform &lt;unknown&gt;
        /// </summary>
        public string MissingTypeName { get; }
    }
}
