/*
 * Adds reading of an optional arbitrary waveform list to the shared driver configuration JSON
 * parsing in the common base parser. The constructor parses the list once and exposes it through a
 * read-only property. Each array element becomes one ArbitraryWaveform built from five named
 * fields, each read through the base GetValue helper. The keys are the camelCase constants
 * declared here, not the PascalCase TestStand keys.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.ImportExport;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal.ImportExport
{
    internal sealed class DriverConfigurationJsonParser : MICapabilities.Common.Internal.ImportExport.DriverConfigurationJsonParser
    {
        public DriverConfigurationJsonParser(string driverConfigurationJson, int currentFormatVersion)
            : base(driverConfigurationJson, currentFormatVersion)
        {
            // The body runs after the base constructor, so parsing uses the _document the base has
            // already set up. A failure while reading waveform data therefore fails construction
            // of the whole parser.
            ArbitraryWaveforms = ParseArbitraryWaveforms();
        }

        public IReadOnlyList<ArbitraryWaveform> ArbitraryWaveforms { get; }

        public const string ArbitraryWaveformsKey = "arbitraryWaveforms";
        public const string ArbitraryWaveformHandleKey = "handle";
        public const string ArbitraryWaveformChannelKey = "channel";
        public const string ArbitraryWaveformFileNameKey = "fileName";
        public const string ArbitraryWaveformByteOrderKey = "byteOrder";
        public const string ArbitraryWaveformFileTypeKey = "fileType";

        private IReadOnlyList<ArbitraryWaveform> ParseArbitraryWaveforms()
        {
            // The key is optional: when it is absent the list is empty rather than null, so
            // ArbitraryWaveforms is never null after construction.
            if (_document.ContainsKey(ArbitraryWaveformsKey))
            {
                // ToList materializes the mapped elements now, so each one is parsed once here and
                // not again on every enumeration of the property.
                return GetValues<JObject>(GetValue<JArray>(_document, ArbitraryWaveformsKey))
                    .Select(ParseArbitraryWaveform)
                    .ToList();
            }

            return Array.Empty<ArbitraryWaveform>();
        }

        private ArbitraryWaveform ParseArbitraryWaveform(JObject jsonArbitraryWaveform)
        {
            // byteOrder and fileType are kept as raw integers; no range or meaning check is done
            // on them here.
            var handle = GetValue<int>(jsonArbitraryWaveform, ArbitraryWaveformHandleKey);
            var channel = GetValue<string>(jsonArbitraryWaveform, ArbitraryWaveformChannelKey);
            var fileName = GetValue<string>(jsonArbitraryWaveform, ArbitraryWaveformFileNameKey);
            var byteOrder = GetValue<int>(jsonArbitraryWaveform, ArbitraryWaveformByteOrderKey);
            var fileType = GetValue<int>(jsonArbitraryWaveform, ArbitraryWaveformFileTypeKey);

            return new ArbitraryWaveform(
                handle,
                channel,
                fileName,
                byteOrder,
                fileType);
        }
    }
}
