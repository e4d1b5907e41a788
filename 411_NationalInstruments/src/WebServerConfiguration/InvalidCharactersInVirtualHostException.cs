using System;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// Throws exception when error encounter with invalid character in virtual host name
    /// </summary>
    public class InvalidCharactersInVirtualHostException : Exception
    {
        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public InvalidCharactersInVirtualHostException()
        {

        }
        /// <summary>
        /// Constructor accepting a message.
        /// </summary>
        /// <param name="message"></param>
        public InvalidCharactersInVirtualHostException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// Constructor accepting a message and an exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public InvalidCharactersInVirtualHostException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

    }
}
