/*
 * Per-direction provider that decides whether it handles given hardware and lists the sources it
 * offers there. It also reports default and supported sample rate levels and creates channel
 * adapters and datasheets.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IChannelAdapterProvider
    {
        ChannelDirection ChannelDirection { get; }

        bool IsSupported(HardwareInformation hardwareInformation);

        IEnumerable<string> GetSources(HardwareInformation hardwareInformation);

        /// <summary>
        /// physicalChannel has a default value, so callers may leave it out.
        /// </summary>
        Timing.SampleRateLevel GetDefaultSampleRateLevel(HardwareInformation hardwareInformation, string physicalChannel = "");
        IEnumerable<Timing.SampleRateLevel> GetSupportedSampleRateLevels(HardwareInformation hardwareInformation, string physicalChannel = "");

        ChannelAdapter CreateModel(IElementCreateInfo info, string userAlias, string source);
        /// <summary>
        /// Lets a caller find out which provider made a given adapter.
        /// </summary>
        bool IsChannelProvidedType(ChannelAdapter channel);
        IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier);
    }
}
