/*
 * Exported to MEF as an IChannelSubsystemModelsProvider, it claims any channel adapter provider
 * that is an AnalogInputChannelAdapterProvider without looking at the hardware information, and
 * builds analog input subsystem models from XML create info.
 */
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Datasheet;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Provides analog input subsystem models.
    /// </summary>
    [Export(typeof(IChannelSubsystemModelsProvider))]
    internal sealed class AnalogInputChannelSubsystemModelsProvider
        : ChannelSubsystemModelsProvider<AnalogInputChannelSubsystemModel>
    {
        /// <inheritdoc/>
        public override bool Supports(IChannelAdapterProvider provider, HardwareInformation hardwareInformation)
            => provider is AnalogInputChannelAdapterProvider;

        /// <inheritdoc/>
        public override IReadOnlyList<AnalogInputChannelSubsystemModel> CreateModels(IElementCreateInfo info,
             HardwareInformation hardwareInformation)
        {
            // The hardware information is not used; exactly one model is created from the info and
            // returned wrapped in a read-only list.
            return AnalogInputChannelSubsystemModel.Create(info).ToReadOnlyList();
        }
    }
}
