/*
 * Live-value strategy that shows an input channel's value as a graph together with its raw value.
 * It builds a DAQmxChannelGraphFactory from the channel adapter, the sensor's physical units and
 * range, the input's units and the channel's alarm ranges. It then registers the factory through
 * CommonCommands.AddGraphWithRawValueCommand.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class UnscaledAndScaledValueGraphFactoryStrategy : ILiveValueControlFactoryStrategy
    {
        public void AddVisual(ICommandPresentationContext context, InputChannelViewModel viewModel, SensorViewModel sensorViewModel, InputViewModel inputViewModel)
        {
            // Besides the sensor's physical units, the input's units are passed. The height is
            // fixed at 160 and the channel view model supplies the graph configuration.
            var factory = new DAQmxChannelGraphFactory(
                           viewModel.Model.ChannelAdapter,
                           sensorViewModel.PhysicalUnits,
                           inputViewModel.Units,
                           sensorViewModel.Range,
                           viewModel.AlarmRanges){ GraphHeight = 160, GraphConfigurationProvider = viewModel};
            CommonCommands.AddGraphWithRawValueCommand(context, factory);
        }
    }
}
