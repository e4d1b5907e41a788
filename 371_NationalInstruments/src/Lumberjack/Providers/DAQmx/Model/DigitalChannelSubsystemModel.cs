/*
 * Base for digital subsystems bound to one port, whose number is a persisted property and the only
 * property listed as changing the path name. The default and supported sample rate levels are
 * asked of the adapter provider for the first line on that port. Sources from the provider are
 * narrowed to those on the same port.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal abstract class DigitalChannelSubsystemModel : ChannelSubsystemModel
    {
        public const string PortNumberName = nameof(PortNumber);

        /// <summary>
        /// The symbol backs PortNumber and defaults to 0.
        /// </summary>
        public static readonly PropertySymbol PropertyNumberSymbol = UIModel.ExposePropertySymbol<DigitalChannelSubsystemModel>(
            nameof(PortNumber),
            defaultValue: 0);

        /// <summary>
        /// Leaves PortNumber at the symbol default of 0 unless a stored value is set later.
        /// </summary>
        protected DigitalChannelSubsystemModel()
        {
        }

        protected DigitalChannelSubsystemModel(int portNumber)
        {
            PortNumber = portNumber;
        }

        public int PortNumber
        {
            get { return ImmediateValueOrDefault<int>(PropertyNumberSymbol); }
            private set { SetOrReplaceImmediateValue(PropertyNumberSymbol, value); }
        }

        public override IReadOnlyCollection<string> PropertiesCausingPathNameChange => new string[] { PortNumberName };

        protected override SampleRateLevel GetDefaultSampleRateLevel(IChannelAdapterProvider channelAdapterProvider, HardwareInformation hardwareInformation)
        {
            // First throws if the port reports no lines, so the port must have at least one line;
            // that first line stands in for the whole port when asking for rates.
            var lines = hardwareInformation.GetLinesOnDigitalPort(PortNumber);
            return channelAdapterProvider.GetDefaultSampleRateLevel(hardwareInformation, lines.First());
        }

        protected override IReadOnlyList<SampleRateLevel> GetSupportedSampleRateLevels(IChannelAdapterProvider channelAdapterProvider, HardwareInformation hardwareInformation)
        {
            var lines = hardwareInformation.GetLinesOnDigitalPort(PortNumber);
            return channelAdapterProvider.GetSupportedSampleRateLevels(hardwareInformation, lines.First()).ToList();
        }

        protected override IEnumerable<string> GetSourcesFromProvider(IChannelAdapterProvider channelAdapterProvider)
        {
            var sources = base.GetSourcesFromProvider(channelAdapterProvider);
            return GetFilteredSources(sources);
        }
        
        private IEnumerable<string> GetFilteredSources(IEnumerable<string> sources)
        {
            return sources.Where(source =>
            {
                int port, line;
                // Sources whose port and line can't be parsed are dropped along with those on
                // other ports; with PortNumber 1, a source on port 1 stays and one on port 0 is
                // removed.
                return source.TryGetPortAndLineNumberFromSource(out port, out line) && port == PortNumber;
            });
        }
    }
}
