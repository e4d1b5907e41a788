using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    /// <summary>
    /// LVDT sensor panel. It adds nothing beyond the range settings from the base class.
    /// </summary>
    internal sealed class LvdtSensorViewModel : RangeSensorViewModel
    {
        /// <summary>
        /// Initializes a new instance of the LvdtSensorViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="LvdtSensorModel"/> instance.</param>
        public LvdtSensorViewModel(LvdtSensorModel model)
            : base(model)
        {
        }
    }
}
