/*
 * Adds a live value visual to a command presentation context, taking the channel, sensor and input
 * view models together in one call.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal interface ILiveValueControlFactoryStrategy
    {
        void AddVisual(ICommandPresentationContext context, InputChannelViewModel viewModel, SensorViewModel sensorViewModel, InputViewModel inputViewModel);
    }
}
