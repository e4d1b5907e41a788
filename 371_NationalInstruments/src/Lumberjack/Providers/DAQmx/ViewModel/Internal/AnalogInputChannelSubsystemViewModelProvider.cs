/*
 * Exports a subsystem view model provider that accepts analog input subsystem models and wraps
 * each one in a new AnalogInputChannelSubsystemViewModel together with the given strategy.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    [Export(typeof(IChannelSubsystemViewModelProvider))]
    internal sealed class AnalogInputChannelSubsystemViewModelProvider : IChannelSubsystemViewModelProvider
    {
        public bool Supports(ChannelSubsystemModel channelSubsystem) =>
            channelSubsystem is AnalogInputChannelSubsystemModel;

        /// <summary>
        /// The direct cast throws for any other model type, so callers must check Supports first.
        /// </summary>
        public ChannelSubsystemViewModel CreateViewModel(ChannelSubsystemModel model, IChannelProviderStrategy strategy) =>
            new AnalogInputChannelSubsystemViewModel((AnalogInputChannelSubsystemModel) model, strategy);
    }
}
