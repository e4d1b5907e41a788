using System;
using System.Runtime.Serialization;
namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Thrown when there's a problem during action of a source model element that's responsible for configuring
    /// references to an isolated project like a package.
    /// </summary>
    [Serializable]
    internal class PackageReferenceDuplicateException : Exception
    {
        /// <summary>
        /// Path of the file that the exception was thrown at.
        /// </summary>
        public string SourceFilePath { get; set; }

        /// <summary>
        /// Path of the package this element was trying to get a reference to.
        /// </summary>
        public string TargetFilePath { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferenceDuplicateException"/> class.
        /// </summary>
        public PackageReferenceDuplicateException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferenceDuplicateException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public PackageReferenceDuplicateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferenceDuplicateException"/> class.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public PackageReferenceDuplicateException(Exception innerException)
            : base(string.Empty, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferenceDuplicateException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public PackageReferenceDuplicateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageReferenceDuplicateException"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">Context object.</param>
        protected PackageReferenceDuplicateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
