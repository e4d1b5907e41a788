using System;
using System.Runtime.Serialization;

namespace NationalInstruments
{
    /// <summary>
    /// Thrown when an object is in a state that the operation does not allow.
    /// </summary>
    [Serializable]
    public class InvalidStateException : InvalidOperationException
    {
        public InvalidStateException()
        {
        }

        public InvalidStateException(string message)
            : base(message)
        {
        }

        public InvalidStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected InvalidStateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
