/*
 * Supplies DigitalOutputChannelSubsystemModel instances for hardware that has output-only digital
 * lines, one for each port number derived from those lines.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    [Export(typeof(IChannelSubsystemModelsProvider))]
    internal sealed class DigitalOutputChannelSubsystemModelsProvider : DigitalChannelSubsystemModelsProvider<DigitalOutputChannelSubsystemModel>
    {
        public override bool Supports(IChannelAdapterProvider provider, HardwareInformation hardwareInformation)
        {
            // Input providers are rejected, and only unidirectional output lines count here;
            // bidirectional lines go to the bidirectional subsystem provider.
            var isSupportedProvider = provider is DigitalOutputChannelAdapterProvider;
            var isSupportedHardware = hardwareInformation.GetUnidirectionalDigitalOutputLines().Any();

            return isSupportedProvider && isSupportedHardware;
        }

        public override IReadOnlyList<DigitalOutputChannelSubsystemModel> CreateModels(IElementCreateInfo info, HardwareInformation hardwareInformation)
        {
            // Uses the same line query as Supports, so hardware supported here yields at least one
            // line for GetPortNumbersFromLines.
            var lines = hardwareInformation.GetUnidirectionalDigitalOutputLines();
            var portNumbers = GetPortNumbersFromLines(lines);
            var models = new List<DigitalOutputChannelSubsystemModel>();

            foreach (var portNumber in portNumbers)
            {
                models.Add(DigitalOutputChannelSubsystemModel.Create(info, portNumber));
            }

            return models;
        }
    }
}
