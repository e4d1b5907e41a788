using System;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Implements an application-level sanity check.
    /// </summary>
    public class SanityException : Exception
    {
        /// <summary>
        /// Constructs the sanity exception object.
        /// </summary>
        public SanityException()
            : base()
        {
            
        }

        /// <summary>
        /// Constructs the sanity exception object.
        /// </summary>
        /// <param name="message">A message that describes the reason for the sanity exception.</param>
        public SanityException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// Constructs the sanity exception object.
        /// </summary>
        /// <param name="message">A message that describes the reason for the sanity exception.</param>
        /// <param name="inner">An exception that causes the sanity exception.</param>
        public SanityException(string message, Exception inner)
            : base(message, inner)
        {

        }
    }
}
