using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// Written new (SkippingConversionEntryConfiguration makes it, no file declares it): the converter of an entry that
    /// is skipped: it converts nothing and reports the configuration's message in the entry's log (the aborting
    /// converter's counterpart, which aborts the entry instead).
    /// </summary>
    public class SkippingConverter : ClassicFileConverter
    {
        private readonly ConversionMessage _message;

        public SkippingConverter(ICompositionHost host, ConversionEntry conversionEntry, ConversionMessage message)
            : base(host, conversionEntry)
        {
            _message = message;
        }

        protected override Task ConvertInternalAsync()
        {
            if (_message != null)
            {
                ((IMessageLog)ConversionEntry.ErrorLog).LogMessage(_message);
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
