/*
 * Exported to MEF as an IChannelSubsystemModelsProvider, it accepts only
 * AnalogOutputChannelAdapterProvider instances, whatever the hardware information says, and turns
 * XML create info into analog output subsystem models.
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
    /// <summary>
    /// Provides analog output subsystem models.
    /// </summary>
    [Export(typeof(IChannelSubsystemModelsProvider))]
    internal sealed class AnalogOutputChannelSubsystemModelsProvider
        : ChannelSubsystemModelsProvider<AnalogOutputChannelSubsystemModel>
    {
        /// <inheritdoc/>
        public override bool Supports(IChannelAdapterProvider provider, HardwareInformation hardwareInformation)
            => provider is AnalogOutputChannelAdapterProvider;

        /// <inheritdoc/>
        public override IReadOnlyList<AnalogOutputChannelSubsystemModel> CreateModels(IElementCreateInfo info,
             HardwareInformation hardwareInformation)
        {
            // One model is built per call from the info, ignoring the hardware information, and
            // handed back inside a read-only list.
            return AnalogOutputChannelSubsystemModel.Create(info).ToReadOnlyList();
        }
    }
}
