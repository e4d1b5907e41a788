/*
 * Base for channel adapter providers on the input side. It fixes the direction to Input and leaves
 * the subclasses to decide hardware support, build datasheets, list sources, pick default and
 * supported sample rate levels for a physical channel, create the adapter model and recognize
 * adapters of their type.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class InputChannelAdapterProvider : IChannelAdapterProvider
    {
        public ChannelDirection ChannelDirection
        {
            get { return ChannelDirection.Input; }
        }

        public abstract bool IsSupported(HardwareInformation hardwareInformation);

        public abstract IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier);

        public abstract IEnumerable<string> GetSources(HardwareInformation hardwareInformation);

        public abstract SampleRateLevel GetDefaultSampleRateLevel(HardwareInformation hardwareInformation, string physicalChannel);

        public abstract IEnumerable<SampleRateLevel> GetSupportedSampleRateLevels(HardwareInformation hardwareInformation, string physicalChannel);

        public abstract ChannelAdapter CreateModel(IElementCreateInfo info, string userAlias, string source);

        public abstract bool IsChannelProvidedType(ChannelAdapter channel);
    }
}
