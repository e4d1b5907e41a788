using System;
using System.Runtime.Serialization;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A custom exception for duplicate add-on packages.
    /// </summary>
    [Serializable]
    internal class PackageReferenceDuplicateException : Exception
    {
        /// <summary>
        /// Gets or sets the source file path for the duplicate package reference.
        /// </summary>
        public string SourceFilePath
        {
            // May be null; the error dialog mentions paths only when this is set.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the target file path for the duplicate package reference.
        /// </summary>
        public string TargetFilePath
        {
            // Used in the dialog only together with SourceFilePath; a target path alone is never
            // shown.
            get;
            set;
        }

        /// <summary>
        /// Initializes the <see cref="PackageReferenceDuplicateException" /> class.
        /// </summary>
        public PackageReferenceDuplicateException()
        {
        }

        /// <summary>
        /// Initializes the <see cref="PackageReferenceDuplicateException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public PackageReferenceDuplicateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes the <see cref="PackageReferenceDuplicateException" /> class.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public PackageReferenceDuplicateException(Exception innerException)
            : base(string.Empty, innerException)
        {
        }

        /// <summary>
        /// Initializes the <see cref="PackageReferenceDuplicateException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public PackageReferenceDuplicateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes the <see cref="PackageReferenceDuplicateException" /> class.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext.</param>
        protected PackageReferenceDuplicateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
