using System;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// Thrown by certificate and signing-request setters when a value contains non-ASCII
    /// characters.
    /// </summary>
    public class InvalidCharactersException : Exception
    {
        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public InvalidCharactersException()
        {

        }
        /// <summary>
        /// Constructor accepting a message.
        /// </summary>
        /// <param name="message"></param>
        public InvalidCharactersException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// Constructor accepting a message and an exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public InvalidCharactersException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
