/*
 * Wraps a structured Error in an exception so that a caller gets both a normal exception message
 * and an error code. Constructors that take no error code fall back to
 * SkylineErrorCodes.GenericError. Serialization writes the Error under the key "Error" and reads
 * it back from that same key.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments.Skyline.MessageBus.Errors;

namespace NationalInstruments.Skyline.MessageBus
{
    [Serializable]
    public class SkylineException : Exception
    {
        public Error Error { get; }

        /// <summary>
        /// With no arguments the Error gets the generic code and no message text.
        /// </summary>
        public SkylineException() : base()
        {
            Error = new Error(SkylineErrorCodes.GenericError);
        }
        public SkylineException(string message) : base(message)
        {
            Error = new Error(SkylineErrorCodes.GenericError, message);
        }
        /// <summary>
        /// The inner exception is passed only to the base class; the Error records just the generic
        /// code and the message.
        /// </summary>
        public SkylineException(string message, Exception inner) : base(message, inner)
        {
            Error = new Error(SkylineErrorCodes.GenericError, message);
        }
        public SkylineException(string message, ErrorCode errorCode) : base(message)
        {
            Error = new Error(errorCode, message);
        }
        public SkylineException(string message, ErrorCode errorCode, Exception inner) : base(message, inner)
        {
            Error = new Error(errorCode, message);

        }

        /// <summary>
        /// The exception message is taken from error.Info, so Message and Error.Info match.
        /// </summary>
        public SkylineException(Error error) : base(error.Info)
        {
            this.Error = error;
        }

        public SkylineException(Error error, Exception inner) : base(error.Info, inner)
        {
            Error = error;
        }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client.
        protected SkylineException(SerializationInfo info, StreamingContext context) : base(info, context) 
        {
            // The key must match the one written in GetObjectData, or deserialization fails.
            Error = (Error)info.GetValue("Error", typeof(Error));
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call stores the standard exception fields, and the Error is then added
            // under its own key.
            base.GetObjectData(info, context);
            info.AddValue("Error", Error, typeof(Error));
        }
    }
}
