using System;

namespace NationalInstruments.SourceModel.Naming
{
    /// <summary>
    /// Exception class for runtime exceptions on a QualifiedName class
    /// </summary>
    public class InvalidQualifiedNameException : Exception
    {
        #region Constructors

        /// <summary>
        /// Constructs an instance of InvalidQualifiedNameException class
        /// </summary>
        public InvalidQualifiedNameException()
        {
        }

        /// <summary>
        /// Constructs an instance of InvalidQualifiedNameException class
        /// </summary>
        /// <param name="message">the message for the execption</param>
        public InvalidQualifiedNameException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs an instance of InvalidQualifiedNameException class
        /// </summary>
        /// <param name="message">the message for the execption</param>
        /// <param name="inner">the source of the exception</param>
        public InvalidQualifiedNameException(string message, Exception inner)
            : base(message, inner)
        {
        }

        #endregion
    }
}
