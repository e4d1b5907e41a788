using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// A ClassicFileConverter that aborts the conversion thread.
    /// </summary>
    public class AbortingConverter : ClassicFileConverter
    {
        /// <summary>
        /// Any reason is stored as given and is passed unchanged to Abort.
        /// </summary>
        private readonly ConversionMessage _message;

        /// <summary>
        /// Initializes a new instance of the AbortingConverter class with the specified host,
        /// conversion entry and reason.
        /// </summary>
        /// <param name="host">
        /// The composition host.
        /// </param>
        /// <param name="conversionEntry">
        /// The conversion entry to use.
        /// </param>
        /// <param name="reason">
        /// The <see cref="ConversionMessage"/> that states why the conversion thread has aborted.
        /// </param>
        public AbortingConverter(ICompositionHost host, ConversionEntry conversionEntry, ConversionMessage reason)
            : base(host, conversionEntry)
        {
            _message = reason;
        }

        /// <summary>
        /// Converts the ClassicFile to its next-generation equivalent asynchronously.
        /// </summary>
        /// <returns>A task converting the Classic file.</returns>
        protected override Task ConvertInternalAsync()
        {
            // Marks the whole entry as nonconvertible and stops its conversion; this converter
            // produces no output.
            ConversionEntry.Abort(ConversionError.NonconvertibleFile, _message);

            // Abort is called synchronously, so the task is already complete when returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
