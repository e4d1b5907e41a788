/*
 * Exported through MEF under the IConfigurationViewModelProvider contract; CreateViewModel returns
 * a new RtdSensorViewModel for each RtdSensorModel it is given.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class RtdSensorViewModelProvider : ConfigurationViewModelProvider<RtdSensorModel>
    {
        protected override ConfigurationViewModel CreateViewModel(RtdSensorModel model)
        {
            return new RtdSensorViewModel(model);
        }
    }
}
