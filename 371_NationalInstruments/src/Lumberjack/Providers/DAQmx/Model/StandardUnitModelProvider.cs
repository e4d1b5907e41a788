/*
 * Exported unit model provider for every physical measurement except Custom, which
 * CustomUnitModelProvider handles. Creation goes through StandardUnitModel.Create.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    [Export(typeof(IUnitModelProvider))]
    internal sealed class StandardUnitModelProvider : IUnitModelProvider
    {
        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
            => physicalMeasurement != PhysicalMeasurement.Custom;

        public UnitModel CreateModel(IElementCreateInfo info)
            => StandardUnitModel.Create(info);
    }
}
