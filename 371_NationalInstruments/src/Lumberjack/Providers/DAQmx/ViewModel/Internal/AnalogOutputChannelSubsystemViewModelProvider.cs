/*
 * Exports a subsystem view model provider that accepts analog output subsystem models and wraps
 * each one in a new AnalogOutputChannelSubsystemViewModel together with the given strategy.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    [Export(typeof(IChannelSubsystemViewModelProvider))]
    internal sealed class AnalogOutputChannelSubsystemViewModelProvider : IChannelSubsystemViewModelProvider
    {
        public bool Supports(ChannelSubsystemModel channelSubsystem) =>
            channelSubsystem is AnalogOutputChannelSubsystemModel;

        /// <summary>
        /// The direct cast throws for any other model type, so callers must check Supports first.
        /// </summary>
        public ChannelSubsystemViewModel CreateViewModel(ChannelSubsystemModel model, IChannelProviderStrategy strategy) =>
            new AnalogOutputChannelSubsystemViewModel((AnalogOutputChannelSubsystemModel) model, strategy);
    }
}
