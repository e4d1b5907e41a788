using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An exception that carries an error code.
    /// </summary>
    public class NIErrorException : Exception
    {
        /// <summary>
        /// Constructs a <see cref="NIErrorException"/>.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        public NIErrorException(int errorCode)
            : this(errorCode, string.Empty, null)
        {
        }

        /// <summary>
        /// Constructs a <see cref="NIErrorException"/>.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="message">The error message.</param>
        public NIErrorException(int errorCode, string message)
            : this(errorCode, message, null)
        {
        }

        /// <summary>
        /// Constructs a <see cref="NIErrorException"/>.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="inner">The inner exception.</param>
        public NIErrorException(int errorCode, Exception inner)
            : this(errorCode, string.Empty, inner)
        {
        }

        /// <summary>
        /// Constructs a <see cref="NIErrorException"/>.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="message">The error message.</param>
        /// <param name="inner">The inner exception.</param>
        public NIErrorException(int errorCode, string message, Exception inner)
            : base(message, inner)
        {
            // The message is never null from the shorter constructors, which pass an empty string
            // when none is given.
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public int ErrorCode { get; }
    }
}
