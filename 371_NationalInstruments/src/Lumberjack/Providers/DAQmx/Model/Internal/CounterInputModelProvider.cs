/*
 * Base for input model providers that serve counter inputs. The interface check first narrows the
 * datasheet to a counter datasheet and only then asks the subclass, which also creates the model.
 */
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class CounterInputModelProvider : IInputModelProvider
    {
        public bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IDatasheet datasheet)
        {
            // A null or non-counter datasheet fails the cast and is reported as unsupported
            // without reaching the subclass.
            var counterInputDatasheet = datasheet as ICounterInputDatasheet;
            if (counterInputDatasheet == null)
            {
                return false;
            }
            return IsSupported(physicalMeasurement, sensorClass, counterInputDatasheet);
        }

        public abstract bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, ICounterInputDatasheet datasheet);

        public abstract InputModel CreateModel(IElementCreateInfo info);
    }
}
