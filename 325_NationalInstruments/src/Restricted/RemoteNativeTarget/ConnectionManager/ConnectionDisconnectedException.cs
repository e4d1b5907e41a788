using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    /// <summary>
    /// When the connection to the cRIO fails randomly, this exception is thrown.
    /// </summary>
    [Serializable]
    public class ConnectionDisconnectedException : Exception
    {
        /// <summary>
        /// Constructor of ConnectionDisconnectedException class, which provides default exception message.
        /// </summary>
        public ConnectionDisconnectedException() : this("The Connection has been disconnected.") { }

        /// <summary>
        /// Constructor of ConnectionDisconnectedException class.
        /// </summary>
        /// <param name="message">Exception message</param>
        public ConnectionDisconnectedException(string message) : base(message) { }

        /// <summary>
        /// Constructor of ConnectionDisconnectedException class, which allows an inner exception is contained.
        /// </summary>
        /// <param name="message">Top exception message</param>
        /// <param name="innerException">Inner exception</param>
        public ConnectionDisconnectedException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Constructor of ConnectionDisconnectedException class, which allows serialization.
        /// </summary>
        /// <param name="info">Info to serialize</param>
        /// <param name="context">Context to serialize</param>
        protected ConnectionDisconnectedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
