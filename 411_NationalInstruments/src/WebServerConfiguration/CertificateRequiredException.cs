using System;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// Throws exception when a required certificate to update a property is missing.
    /// </summary>
    public class CertificateRequiredException : Exception
    {
        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public CertificateRequiredException()
        {

        }
        /// <summary>
        /// Constructor accepting a message.
        /// </summary>
        /// <param name="message"></param>
        public CertificateRequiredException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// Constructor accepting a message and an exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CertificateRequiredException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

    }
}
