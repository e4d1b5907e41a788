/*
 * Factory for input models, chosen in IsSupported by physical measurement, sensor class and
 * datasheet together; CreateModel needs only the creation info.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IInputModelProvider
    {
        bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IDatasheet datasheet);
        InputModel CreateModel(IElementCreateInfo info);
    }
}
