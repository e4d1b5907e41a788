using System;
using System.Runtime.Serialization;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Exception that is enables the ability to distinguish all exceptions explicitly
    /// thrown from RemoteNativeTargetProtocol/LvRt from many considerably more likely
    /// exceptions due to usage errors. For recovery reasons, it is critical that LabVIEW
    /// distinguish the difference between these.
    /// </summary>
    [Serializable]
    public class RemoteNativeTargetProtocolException : Exception
    {
        /// <summary>
        /// Constructs a RemoteNativeTargetProtocolException
        /// </summary>
        public RemoteNativeTargetProtocolException()
            : this("Generic RT protocol error")
        {
        }

        /// <summary>
        /// Constructs a RemoteNativeTargetProtocolException
        /// </summary>
        /// <param name="message">The exception message</param>
        public RemoteNativeTargetProtocolException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a RemoteNativeTargetProtocolException
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="innerException">innerException</param>
        public RemoteNativeTargetProtocolException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructs a RemoteNativeTargetProtocolException
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">The streaming context</param>
        protected RemoteNativeTargetProtocolException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
