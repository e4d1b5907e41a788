using System;
using System.Runtime.Serialization;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Exception class for UpgradeFileLoaderException. The exception is thrown when an error occurs while loading upgrade files.
    /// </summary>
    [Serializable]
    public class UpgradeFileLoaderException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the UpgradeFileLoaderException class.
        /// </summary>
        public UpgradeFileLoaderException() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the UpgradeFileLoaderException class.
        /// </summary>
        /// <param name="message"> A description or additional information about the cause of the exception.</param>
        public UpgradeFileLoaderException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UpgradeFileLoaderException class.
        /// </summary>
        /// <param name="message">A description or additional information about the cause of the exception.</param>
        /// <param name="innerException">The exception that caused the UpgradeFileLoaderException to be thrown.</param>
        public UpgradeFileLoaderException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UpgradeFileLoaderException class.
        /// </summary>
        /// <param name="info">The data for serializing or deserializing a SerializationInfo-managed object.</param>
        /// <param name="context">The source and destination for the serialized stream associated with the object.</param>
        protected UpgradeFileLoaderException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
