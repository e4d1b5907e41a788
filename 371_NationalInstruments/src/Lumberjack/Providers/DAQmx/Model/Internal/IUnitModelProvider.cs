/*
 * Factory for unit models: IsSupported checks a physical measurement, and CreateModel builds one
 * from creation info.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IUnitModelProvider
    {
        bool IsSupported(PhysicalMeasurement physicalMeasurement);
        UnitModel CreateModel(IElementCreateInfo info);
    }
}
