/*
 * Pairs analog input and analog output channel subsystem models with a channel provider strategy,
 * passing both unchanged to the shared base view model.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    class AnalogInputChannelSubsystemViewModel : ChannelSubsystemViewModel
    {
        /// <summary>
        /// The typed model parameter limits each subclass to its own analog model kind.
        /// </summary>
        public AnalogInputChannelSubsystemViewModel(Model.AnalogInputChannelSubsystemModel model, IChannelProviderStrategy strategy) : base(model, strategy)
        {
        }
    }

    class AnalogOutputChannelSubsystemViewModel : ChannelSubsystemViewModel
    {
        public AnalogOutputChannelSubsystemViewModel(Model.AnalogOutputChannelSubsystemModel model, IChannelProviderStrategy strategy) : base(model, strategy)
        {
        }
    }

}
