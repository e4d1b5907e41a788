/*
 * Exported through MEF as an IChannelSubsystemModelsProvider, this provider accepts only counter
 * input adapter providers. For them it creates a single counter input subsystem model and returns
 * it as a list.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    [Export(typeof(IChannelSubsystemModelsProvider))]
    internal sealed class CounterInputChannelSubsystemModelsProvider : ChannelSubsystemModelsProvider<CounterInputChannelSubsystemModel>
    {
        public override bool Supports(IChannelAdapterProvider provider, HardwareInformation hardwareInformation)
        {
            return provider is CounterInputChannelAdapterProvider;
        }

        public override IReadOnlyList<CounterInputChannelSubsystemModel> CreateModels(IElementCreateInfo info, HardwareInformation hardwareInformation)
        {
            // The hardware information plays no part here, so each call yields exactly one model
            // regardless of the module.
            return CounterInputChannelSubsystemModel.Create(info).ToReadOnlyList();
        }
    }
}
