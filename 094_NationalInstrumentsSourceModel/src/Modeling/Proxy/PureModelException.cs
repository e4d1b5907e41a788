using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Throws when an operation cannot be performed while the SourceModel is Pure
    /// </summary>
    public class PureModelException : Exception
    {
        /// <summary>
        /// Public default constructor.
        /// </summary>
        public PureModelException()
        {

        }

        /// <summary>
        /// Standard exception constructor.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        public PureModelException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// Standard exception constructor.
        /// </summary>
        /// <param name="message">The exception's message.</param>
        /// <param name="innerException">The exception's inner exception.</param>
        public PureModelException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
