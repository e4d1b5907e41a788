/*
 * Registers enum serializers for ThermocoupleType and CjcSource, each exported under its enum's
 * name and preserved from linker removal.
 */
using Foundation;

using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Preserve(AllMembers = true)]
    [ExportTypeConverterAttribute(typeof(ThermocoupleType), "ThermocoupleType")]
    internal class ThermocoupleTypeSerializer : EnumSerializer<ThermocoupleType>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(CjcSource), "CjcSource")]
    internal class CjcSourceSerializer : EnumSerializer<CjcSource>
    {
    }
}
