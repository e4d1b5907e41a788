/*
 * Exported through MEF, this provider applies only to digital input adapter providers, and only on
 * hardware that reports at least one unidirectional digital source. It then builds one digital
 * input subsystem model per distinct port found among the unidirectional digital input lines.
 */
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    [Export(typeof(IChannelSubsystemModelsProvider))]
    internal sealed class DigitalInputChannelSubsystemModelsProvider : DigitalChannelSubsystemModelsProvider<DigitalInputChannelSubsystemModel>
    {
        public override bool Supports(IChannelAdapterProvider provider, HardwareInformation hardwareInformation)
        {
            var isValidType = provider is DigitalInputChannelAdapterProvider;
            // The source query runs even when the provider type does not match, because both
            // values are computed before they are combined.
            var hasUnidirectionalSources = hardwareInformation.GetUnidirectionalDigitalSources().Any();
            return isValidType && hasUnidirectionalSources;
        }

        public override IReadOnlyList<DigitalInputChannelSubsystemModel> CreateModels(IElementCreateInfo info, HardwareInformation hardwareInformation)
        {
            var unidirectionalDigitalLines = hardwareInformation.GetUnidirectionalDigitalInputLines();

            // Ports come out in the order they are first seen among the lines, and a line whose
            // port part does not parse adds no model; with no lines the list is empty.
            var portNumbers = GetPortNumbersFromLines(unidirectionalDigitalLines);
            var models = new List<DigitalInputChannelSubsystemModel>();
            foreach (var portNumber in portNumbers)
            {
                models.Add(DigitalInputChannelSubsystemModel.Create(info, portNumber));
            }

            return models;
        }
    }
}
