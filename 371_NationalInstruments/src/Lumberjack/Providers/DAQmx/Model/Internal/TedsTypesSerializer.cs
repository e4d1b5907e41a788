/*
 * Registers five enum serializers, for BridgeConfiguration, ShuntElementLocation,
 * ShuntCalibrationSource, ExcitationSource and StrainGageBridgeType. Each is exported as a type
 * converter under its enum's own name and takes all conversion behaviour from EnumSerializer. Each
 * carries Preserve so a linker keeps its members. A further enum is added the same way: one empty
 * subclass with both attributes.
 */
using Foundation;

using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(BridgeConfiguration), "BridgeConfiguration")]
    internal class BridgeConfigurationSerializer : EnumSerializer<BridgeConfiguration>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(ShuntElementLocation), "ShuntElementLocation")]
    internal class ShuntElementLocationSerializer : EnumSerializer<ShuntElementLocation>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(ShuntCalibrationSource), "ShuntCalibrationSource")]
    internal class ShuntCalibrationSourceSerializer : EnumSerializer<ShuntCalibrationSource>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(ExcitationSource), "ExcitationSource")]
    internal class ExcitationSourceSerializer : EnumSerializer<ExcitationSource>
    {
    }

    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(StrainGageBridgeType), "StrainGageBridgeType")]
    internal class StrainGageBridgeTypeSerializer : EnumSerializer<StrainGageBridgeType>
    {
    }
}
