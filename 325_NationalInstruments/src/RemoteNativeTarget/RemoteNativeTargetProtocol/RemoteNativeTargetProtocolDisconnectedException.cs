using System;
using System.Runtime.Serialization;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Exception that is thrown when the Remote Native Target Protocol disconnects unexpectedly.
    /// </summary>
    [Serializable]
    public class RemoteNativeTargetProtocolDisconnectedException : RemoteNativeTargetProtocolException
    {
        /// <summary>
        /// Constructs a RemoteNativeTargetProtocolDisconnectedException
        /// </summary>
        public RemoteNativeTargetProtocolDisconnectedException()
            : this("Unable to connect to the remote target.")
        {
        }

        /// <summary>
        /// Constructs a RemoteNativeTargetProtocolDisconnectedException
        /// </summary>
        /// <param name="message">The exception message</param>
        public RemoteNativeTargetProtocolDisconnectedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a RemoteNativeTargetProtocolDisconnectedException
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="innerException">innerException</param>
        public RemoteNativeTargetProtocolDisconnectedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructs a RemoteNativeTargetProtocolDisconnectedException
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">The streaming context</param>
        protected RemoteNativeTargetProtocolDisconnectedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
