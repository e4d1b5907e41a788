using System;
using NationalInstruments.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// The exception caused when querying for attribute on a stitched type was unable to be found but did not fail.
    /// </summary>
    public class UnknownAttributeException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the UnknownAttributeException class.
        /// </summary>
        public UnknownAttributeException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UnknownAttributeException class.
        /// </summary>
        /// <param name="message">Custom message to display.</param>
        public UnknownAttributeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UnknownAttributeException class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public UnknownAttributeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
