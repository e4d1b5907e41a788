/*
 * Live-value strategy that shows an input channel as a graph. It builds a ChannelGraphFactory from
 * the channel model's full name and host, the sensor's physical units and range, and the channel's
 * alarm ranges. It then registers the factory through CommonCommands.AddGraphCommand.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class LiveValueGraphFactoryStrategy : ILiveValueControlFactoryStrategy
    {
        public void AddVisual(ICommandPresentationContext context, InputChannelViewModel viewModel, SensorViewModel sensorViewModel, InputViewModel inputViewModel)
        {
            var channelModel = viewModel.Model;
            // The channel view model also acts as the graph configuration provider, and the graph
            // height is fixed at 160.
            var factory = new ChannelGraphFactory(
                               channelModel.FullName,
                               channelModel.Host,
                               sensorViewModel.PhysicalUnits,
                               sensorViewModel.Range,
                               viewModel.AlarmRanges) { GraphHeight = 160, GraphConfigurationProvider = viewModel };
            CommonCommands.AddGraphCommand(context, factory);
        }
    }
}
