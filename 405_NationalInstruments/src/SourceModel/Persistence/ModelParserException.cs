using System;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// A model could not be parsed.
    /// </summary>
    [Serializable]
    public class ModelParserException : Exception
    {
        /// <summary>
        /// Initializes a new exception with the standard message (341's mutations throw it so).
        /// </summary>
        public ModelParserException()
        {
        }

        /// <summary>
        /// Initializes a new exception.
        /// </summary>
        /// <param name="message">What went wrong.</param>
        public ModelParserException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new exception.
        /// </summary>
        /// <param name="message">What went wrong.</param>
        /// <param name="innerException">The cause.</param>
        public ModelParserException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
