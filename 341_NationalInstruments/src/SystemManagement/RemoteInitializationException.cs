using System;
using System.Runtime.Serialization;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents an error that occurs while initializing a remote discovery back end.
    /// </summary>
    [Serializable]
    public class RemoteInitializationException : Exception
    {
        /// <summary>
        /// Thrown by a back end to mark a failed initialization that the factory tolerates; other
        /// exception types are not caught there.
        /// </summary>
        public RemoteInitializationException()
        {
        }

        public RemoteInitializationException(string message) : base(message)
        {
        }

        public RemoteInitializationException(string message, Exception exception) : base(message, exception)
        {
        }

        /// <summary>
        /// Serialization constructor required by the Serializable pattern on this .NET type.
        /// </summary>
        protected RemoteInitializationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
