using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>This exception is thrown when a file conversion error occurs.</summary>
    [Serializable]
    public class FileConversionAbortedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileConversionAbortedException" /> class.
        /// </summary>
        /// <param name="innerException">An exception caught during conversion.</param>
        /// <param name="filePath">The path of the file that failed to convert.</param>
        /// <param name="message">Message explaining a failure that occurred.</param>
        public FileConversionAbortedException(Exception innerException, LVPath filePath, ConversionMessage message)
            : this(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "An exception was thrown converting the file at path {0}",
                    filePath),
                innerException,
                filePath,
                message.ToEnumerable())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileConversionAbortedException" /> class.
        /// </summary>
        public FileConversionAbortedException()
            : this("An exception was thrown aborting the conversion of the file.")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileConversionAbortedException"/> class.
        /// </summary>
        /// <param name="message">
        /// Message explaining an error that occurred
        /// </param>
        public FileConversionAbortedException(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileConversionAbortedException" /> class.
        /// </summary>
        /// <param name="message">The message why the exception was thrown.</param>
        /// <param name="innerException">An exception caught during conversion.</param>
        public FileConversionAbortedException(string message, Exception innerException)
            : this(message, innerException, null, Enumerable.Empty<ConversionMessage>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileConversionAbortedException"/> class.
        /// </summary>
        /// <param name="info">
        /// The serialization info.
        /// </param>
        /// <param name="context">
        /// The streaming context.
        /// </param>
        protected FileConversionAbortedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="FileConversionAbortedException"/> class.</summary>
        /// <param name="exceptionMessage">The exception's message.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="messages">The conversion messages.</param>
        private FileConversionAbortedException(
            string exceptionMessage,
            Exception innerException,
            LVPath filePath,
            IEnumerable<ConversionMessage> messages)
            : base(exceptionMessage, innerException)
        {
            // FilePath is null for every public constructor except the one that takes a path.
            FilePath = filePath;
            // This is never null for the public constructors: they pass either a single-item
            // sequence or an empty one.
            ConversionMessages = messages;
        }

        /// <summary>
        /// Gets the file that failed to convert.
        /// </summary>
        /// <value>The file that failed to convert.</value>
        public LVPath FilePath { get; }

        /// <summary>
        /// Gets the conversion messages which detail why the file conversion failed.
        /// </summary>
        /// <value>The conversion messages.</value>
        public IEnumerable<ConversionMessage> ConversionMessages { get; }
    }
}
