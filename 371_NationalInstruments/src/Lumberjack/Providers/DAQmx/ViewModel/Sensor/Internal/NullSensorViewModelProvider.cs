/*
 * Exports, through MEF as a configuration view model provider, a provider bound to null sensor
 * models that returns the shared null view model.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
#pragma warning disable CA2243 // MEF handles this
    [Export(typeof(IConfigurationViewModelProvider))]
#pragma warning restore CA2243
    internal sealed class NullSensorViewModelProvider : ConfigurationViewModelProvider<NullSensorModel>
    {
        /// <summary>
        /// The model argument is ignored; every call returns the same shared instance.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(NullSensorModel model)
        {
            return NullSensorViewModel.Instance;
        }
    }
}
