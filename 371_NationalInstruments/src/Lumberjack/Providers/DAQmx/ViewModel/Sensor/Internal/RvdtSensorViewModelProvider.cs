/*
 * Exported through MEF as an IConfigurationViewModelProvider, it answers CreateViewModel for an
 * RvdtSensorModel by returning a new RvdtSensorViewModel.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class RvdtSensorViewModelProvider : ConfigurationViewModelProvider<RvdtSensorModel>
    {
        protected override ConfigurationViewModel CreateViewModel(RvdtSensorModel model)
        {
            return new RvdtSensorViewModel(model);
        }
    }
}
