using System;
using System.Runtime.Serialization;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Signifies that you tried to access a SparseEnvoyManager SparseElement
    /// property and the Chain has not been resolved to that point.
    /// </summary>
    [Serializable]
    public class SparseEnvoyManagerNotResolvedException : InvalidOperationException
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public SparseEnvoyManagerNotResolvedException()
        {
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public SparseEnvoyManagerNotResolvedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">Inner exception.</param>
        public SparseEnvoyManagerNotResolvedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor for binary serialization.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        protected SparseEnvoyManagerNotResolvedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
