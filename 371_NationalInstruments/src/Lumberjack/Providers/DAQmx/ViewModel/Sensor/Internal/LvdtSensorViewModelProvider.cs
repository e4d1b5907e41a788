/*
 * Exported through MEF as an IConfigurationViewModelProvider, it answers CreateViewModel for an
 * LvdtSensorModel by returning a new LvdtSensorViewModel.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class LvdtSensorViewModelProvider : ConfigurationViewModelProvider<LvdtSensorModel>
    {
        protected override ConfigurationViewModel CreateViewModel(LvdtSensorModel model)
        {
            return new LvdtSensorViewModel(model);
        }
    }
}
