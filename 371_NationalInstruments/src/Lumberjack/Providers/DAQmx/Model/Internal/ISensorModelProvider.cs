/*
 * Factory for sensor models of one sensor class: IsSupported checks a physical measurement, and
 * CreateModel builds one from creation info.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface ISensorModelProvider
    {
        SensorClass SensorClass { get; }

        bool IsSupported(PhysicalMeasurement physicalMeasurement);
        SensorModel CreateModel(IElementCreateInfo info);
    }
}
