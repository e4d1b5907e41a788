using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    /// <summary>
    /// Edge counter sensor panel, which uses only the range settings from the base class.
    /// </summary>
    internal class EdgeCounterSensorViewModel : RangeSensorViewModel
    {
        /// <summary>
        /// Initializes a new instance of the EdgeCounterSensorViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="EdgeCounterSensorModel"/> instance.</param>
        public EdgeCounterSensorViewModel(EdgeCounterSensorModel model) : base(model)
        {
        }

        /// <summary>
        /// The result is null for any model other than an edge counter model. This property is not
        /// read in the class.
        /// </summary>
        private EdgeCounterSensorModel Model => base.Model as EdgeCounterSensorModel;
    }
}
