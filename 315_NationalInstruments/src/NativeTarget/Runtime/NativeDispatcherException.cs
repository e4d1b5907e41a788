using System;
using System.Runtime.Serialization;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Exception thrown from native invokes
    /// </summary>
    [Serializable]
    public class NativeDispatcherException : Exception
    {
        private const string CaughtExceptionMessage = "An exception was thrown while invoking a method on a native dispatcher.";
        /// <summary>
        /// Not part of the serialization constructor, so a deserialized instance falls back to the
        /// base stack trace.
        /// </summary>
        private readonly string _outerStackTrace;

        /// <summary>
        /// Creates a new instance of <see cref="NativeDispatcherException"/>.  
        /// </summary>
        public NativeDispatcherException()
            : base(CaughtExceptionMessage)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="NativeDispatcherException"/>.  
        /// </summary>
        public NativeDispatcherException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="NativeDispatcherException"/>.  
        /// </summary>
        public NativeDispatcherException(Exception innerException)
            : base(CaughtExceptionMessage, innerException)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="NativeDispatcherException"/>.  
        /// </summary>
        public NativeDispatcherException(string outerStackTrace, Exception innerException)
            : base(CaughtExceptionMessage, innerException)
        {
            _outerStackTrace = outerStackTrace;
        }

        /// <summary>
        /// Deserialization exception constructor.
        /// </summary>
        protected NativeDispatcherException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Gets the outer stack trace of this exception (if available)
        /// </summary>
        public override string StackTrace
        {
            get
            {
                // Reports the caller's stack captured before dispatch, when there is one, in place
                // of the unhelpful dispatcher frames.
                return _outerStackTrace ?? base.StackTrace;
            }
        }
    }
}
