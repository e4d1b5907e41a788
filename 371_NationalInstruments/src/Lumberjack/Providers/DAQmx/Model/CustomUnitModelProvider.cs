/*
 * Exported unit model provider that claims only the Custom physical measurement and builds a
 * CustomUnitModel through its parser factory. StandardUnitModelProvider claims every other
 * measurement, so each measurement matches exactly one of the two.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    [Export(typeof(IUnitModelProvider))]
    internal sealed class CustomUnitModelProvider : IUnitModelProvider
    {
        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
            => physicalMeasurement == PhysicalMeasurement.Custom;

        public UnitModel CreateModel(IElementCreateInfo info)
            => CustomUnitModel.Create(info);
    }
}
