/*
 * Supplies DigitalIOChannelSubsystemModel instances for hardware with bidirectional digital lines.
 * Supports accepts only digital input or output adapter providers, and only when the hardware has
 * bidirectional sources. CreateModels builds one model for each port number derived from the
 * bidirectional lines.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    [Export(typeof(IChannelSubsystemModelsProvider))]
    internal sealed class DigitalIoChannelSubsystemModelsProvider : DigitalChannelSubsystemModelsProvider<DigitalIOChannelSubsystemModel>
    {
        public override bool Supports(IChannelAdapterProvider provider, HardwareInformation hardwareInformation)
        {
            var isSupportedProvider = provider is DigitalOutputChannelAdapterProvider
                || provider is DigitalInputChannelAdapterProvider;
            // Both conditions must hold; an output provider on hardware without bidirectional
            // sources is rejected.
            var isSupportedHardware = hardwareInformation.GetBidirectionalDigitalSources().Any();

            return isSupportedProvider && isSupportedHardware;
        }

        public override IReadOnlyList<DigitalIOChannelSubsystemModel> CreateModels(IElementCreateInfo info, HardwareInformation hardwareInformation)
        {
            var lines = hardwareInformation.GetBidirectionalDigitalLines();
            var portNumbers = GetPortNumbersFromLines(lines);
            var models = new List<DigitalIOChannelSubsystemModel>();
            
            foreach (var portNumber in portNumbers)
            {
                // Models are created from the given create info and port number only; direction
                // groups are not built here.
                models.Add(DigitalIOChannelSubsystemModel.Create(info, portNumber));
            }

            return models;
        }
    }
}
