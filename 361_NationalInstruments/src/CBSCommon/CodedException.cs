using System;
using System.Runtime.Serialization;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Contains an error code and a resolved error message.
    /// </summary>
    [Serializable]
    public class CodedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CodedException"/> class.
        /// </summary>
        public CodedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodedException"/> class with
        /// the specific serialization information and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context information.</param>
        protected CodedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These names must match the keys written in GetObjectData, or deserialization throws.
            Code = info.GetInt32("Code");
            ResolvedErrorMessage = info.GetString("ResolvedErrorMessage");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodedException"/> class with
        /// a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public CodedException(string message)
            : base(message)
        {
            // Without a code, Code stays 0.
            ResolvedErrorMessage = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodedException"/> class
        /// with a specific error message and the exception that caused it.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The Exception that caused the exception.</param>
        public CodedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodedException"/> class
        /// with the error code of the error that occurred and a specific error message.
        /// </summary>
        /// <param name="code">The error code.</param>
        /// <param name="message">The message that describes the error.</param>
        public CodedException(int code, string message)
            : base(message)
        {
            // The resolved message is always the same text as Message here.
            Code = code;
            ResolvedErrorMessage = message;
        }

        /// <summary>
        /// Gets an error code.
        /// </summary>
        public int Code { get; }

        /// <summary>
        /// Gets a resolved error message.
        /// </summary>
        public string ResolvedErrorMessage { get; }

        /// <summary>
        /// Get serialization object data, info and context.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context information.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first, then the two extra fields, under the names the
            // serialization constructor reads back.
            base.GetObjectData(info, context);
            info.AddValue("Code", Code, typeof(int));
            info.AddValue("ResolvedErrorMessage", ResolvedErrorMessage, typeof(string));
        }
    }
}
