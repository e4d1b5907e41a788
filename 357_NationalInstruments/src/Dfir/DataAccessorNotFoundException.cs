using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Exception used to indicate that a subroutine does not contain a data accessor that matches a MethodCall terminal
    /// </summary>
    [Serializable]
    public class DataAccessorNotFoundException : ArgumentException
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DataAccessorNotFoundException() { }

        /// <summary>
        /// Constructor that takes a message
        /// </summary>
        /// <param name="message">A message</param>
        public DataAccessorNotFoundException(string message) : base(message) { }

        /// <summary>
        /// Constructor that takes a message and the inner exception
        /// </summary>
        /// <param name="message">A message</param>
        /// <param name="innerException">The inner exception</param>
        public DataAccessorNotFoundException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Constructor that takes a message and the parameter name
        /// </summary>
        /// <param name="message">A message</param>
        /// <param name="parameterName">The name of the parameter that caused the exception</param>
        public DataAccessorNotFoundException(string message, string parameterName) : base(message, parameterName) { }

        /// <summary>
        /// Constructor required for serialization
        /// </summary>
        /// <param name="info">The runtime serialization info</param>
        /// <param name="context">The runtime serialization context</param>
        protected DataAccessorNotFoundException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }
}
