using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    // Written new (declared in no file): the base the analog input model providers derive from, in the form of its
    // counter-input sibling CounterInputModelProvider.

    /// <summary>
    /// Base for analog input providers; it narrows the datasheet before the type-specific check.
    /// </summary>
    internal abstract class AnalogInputModelProvider : IInputModelProvider
    {
        /// <summary>
        /// Any datasheet that is not an analog-input datasheet, including null, is reported as unsupported.
        /// </summary>
        public bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IDatasheet datasheet)
        {
            var analogInputDatasheet = datasheet as IAnalogInputDatasheet;
            if (analogInputDatasheet == null)
            {
                return false;
            }
            return IsSupported(physicalMeasurement, sensorClass, analogInputDatasheet);
        }

        public abstract bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet);

        public abstract InputModel CreateModel(IElementCreateInfo info);
    }
}
