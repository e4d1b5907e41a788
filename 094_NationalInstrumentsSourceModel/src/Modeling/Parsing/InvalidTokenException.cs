using System;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    /// <summary>
    /// Defines the exception thrown when a token is not in the expected format.
    /// </summary>
    public class InvalidTokenException : InvalidOperationException
    {
        /// <summary>
        /// Defines an InvalidTokenException.
        /// </summary>
        public InvalidTokenException()
        {
        }

        /// <summary>
        /// Defines an InvalidTokenException with an associated message.
        /// </summary>
        /// <param name="message">Message associated with the exception.</param>
        public InvalidTokenException(string message) : this(message, -1, -1)
        {
        }

        /// <summary>
        /// Defines an InvalidTokenException with an associated message.
        /// </summary>
        /// <param name="message">Message associated with the exception.</param>
        /// <param name="inner">Inner exception associated with this one.</param>
        public InvalidTokenException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidTokenException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception. </param>
        /// <param name="start">Starting point in the string that the token was unexpected.</param>
        /// <param name="end">Ending point in the string that the token was unexpected.</param>
        public InvalidTokenException(string message, int start, int end) : base(message)
        {
            // The message-only constructor chains here with -1 for both, which marks an unknown
            // position. The parameterless and (message, inner) constructors leave both at 0.
            Start = start;
            End = end;
        }

        /// <summary>
        /// Initializes a new instance of the InvalidTokenException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception. </param>
        /// <param name="inner">The exception that is the cause of the current exception. If the inner parameter is not nulll reference, the current exception is raised in a catch block that handles the inner exception. </param>
        /// <param name="start">Starting point in the string that the token was unexpected.</param>
        /// <param name="end">Ending point in the string that the token was unexpected.</param>
        public InvalidTokenException(string message, int start, int end, Exception inner) : base(message, inner)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// Gets the starting point in the string of the invalid token.
        /// </summary>
        public int Start
        {
            // A character count from the start of the input; End is normally one past the last
            // character involved, or equal to Start for a zero-width position.
            get;
            private set;
        }

        /// <summary>
        /// Gets the ending point in the string of the invalid token.
        /// </summary>
        public int End
        {
            get;
            private set;
        }
    }
}
