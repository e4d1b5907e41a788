using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{
    /// <summary>
    /// Exception thrown when unsupported LinkRef type is encountered in LabVIEW binary.
    /// </summary>
    [Serializable]
    public class LinkRefNotSupportedException : Exception
    {
        /// <summary>
        /// Constructor for LinkRefNotSupporteException.
        /// </summary>
        /// <param name="message">Message to store in exception</param>
        public LinkRefNotSupportedException(string message) : base(message) { }
        
        /// <summary>
        /// Constructor for LinkRefNotSupporteException.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Context</param>
        protected LinkRefNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        
        /// <summary>
        /// Constructor for LinkRefNotSupporteException.
        /// </summary>
        public LinkRefNotSupportedException() { }
        
        /// <summary>
        /// Constructor for LinkRefNotSupporteException.
        /// </summary>
        /// <param name="message">Message to store in exception</param>
        /// <param name="exception"><see cref="Exception"/> to include.</param>
        public LinkRefNotSupportedException(string message, Exception exception) : base(message, exception) { }
    }
}
