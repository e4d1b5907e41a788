using System.Collections.Generic;

using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// The result of the conversion process of a standalone file.
    /// </summary>
    public class StandaloneFileConversionResult
    {
        /// <summary>
        /// Null for a successful result, which then takes its messages from the entry instead.
        /// </summary>
        private readonly IEnumerable<ConversionMessage> _abortErrorMessages;

        /// <summary>
        /// Gets a value indicating whether the conversion process succeeded.
        /// </summary>
        public bool Converted
        {
            // True only when built through Success.
            get;
        }

        /// <summary>
        /// Gets the conversion entry associated with the converted standalone file.
        /// </summary>
        public ConversionEntry ConversionEntry
        {
            // Null for a failed result, so members reading it use null-conditional access.
            get;
        }

        /// <summary>
        /// Gets a collection of messages describing the result of the conversion process.
        /// </summary>
        public IEnumerable<ConversionMessage> Messages => _abortErrorMessages ?? ConversionEntry?.GatherAssociatedConversionMessages();

        /// <summary>
        /// Gets the qualified name of the converted standalone file.
        /// </summary>
        public QualifiedName ConvertedFileQualifiedName => (ConversionEntry?.Converter as DefinitionGeneratingConverter)?.RelativeDependencyName ?? QualifiedName.Empty;

        /// <summary>
        /// Creates a successful <see cref="StandaloneFileConversionResult"/> object which contains the <see cref="ConversionEntry"/> describing the converted file.
        /// </summary>
        /// <param name="convertedFileEntry">The conversion entry of the converted file.</param>
        /// <returns>The <see cref="StandaloneFileConversionResult"/> that was created.</returns>
        public static StandaloneFileConversionResult Success(ConversionEntry convertedFileEntry) => new StandaloneFileConversionResult(true, null, convertedFileEntry);

        /// <summary>
        /// Creates a unsuccessful <see cref="StandaloneFileConversionResult"/> object which contains the error <see cref="ConversionMessage"/>'s created by the conversion process.
        /// </summary>
        /// <param name="messages">The conversion messages created by the conversion process.</param>
        /// <returns>The <see cref="StandaloneFileConversionResult"/> that was created.</returns>
        public static StandaloneFileConversionResult Failure(IEnumerable<ConversionMessage> messages) => new StandaloneFileConversionResult(false, messages, null);

        /// <summary>
        /// Exactly one of the messages and the entry is non-null when built through the factory
        /// methods, as long as the arguments they receive are not null.
        /// </summary>
        private StandaloneFileConversionResult(bool success, IEnumerable<ConversionMessage> abortErrorMessages, ConversionEntry convertedFileEntry)
        {
            Converted = success;
            _abortErrorMessages = abortErrorMessages;
            ConversionEntry = convertedFileEntry;
        }
    }
}
