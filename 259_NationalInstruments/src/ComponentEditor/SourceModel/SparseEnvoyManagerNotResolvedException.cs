using System;
using System.Runtime.Serialization;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Exception wrapper to indicate that a referenced <see cref="SparseEnvoyManager"/> was not resolved relative to
    /// the provided query <see cref="Envoys.Envoy"/>.
    /// </summary>
    [Serializable]
    public class SparseEnvoyManagerNotResolvedException : InvalidOperationException
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SparseEnvoyManagerNotResolvedException()
        {
        }

        /// <inheritdoc />
        public SparseEnvoyManagerNotResolvedException(string message) : base(message)
        {
        }

        /// <inheritdoc />
        public SparseEnvoyManagerNotResolvedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <inheritdoc />
        protected SparseEnvoyManagerNotResolvedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
