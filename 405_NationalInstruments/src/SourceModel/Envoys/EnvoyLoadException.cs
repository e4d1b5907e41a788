using System;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The file of an envoy could not be loaded.
    /// </summary>
    [Serializable]
    public class EnvoyLoadException : Exception
    {
        /// <summary>
        /// Initializes a new exception.
        /// </summary>
        /// <param name="message">What went wrong.</param>
        /// <param name="innerException">The cause.</param>
        /// <summary>
        /// Initializes a new instance of the <see cref="EnvoyLoadException"/> class with the default message.
        /// </summary>
        public EnvoyLoadException()
        {
        }

        public EnvoyLoadException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
