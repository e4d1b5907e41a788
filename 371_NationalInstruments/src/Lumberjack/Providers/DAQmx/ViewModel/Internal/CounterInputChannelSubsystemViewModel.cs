using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Provides a viewmodel for the Counter Input Channel Subsystem
    /// </summary>
    internal class CounterInputChannelSubsystemViewModel : ChannelSubsystemViewModel
    {
        /// <summary>
        /// Constructs an instance of the view-model that wraps a CounterInputChannelSubsystemModel.
        /// </summary>
        public CounterInputChannelSubsystemViewModel(NationalInstruments.Lumberjack.Providers.DAQmx.Model.CounterInputChannelSubsystemModel model, IChannelProviderStrategy strategy)
            : base(model, strategy)
        {
        }
    }
}
