using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// TypeConverter for converting NationalInstruments.Lumberjack.Providers.DAQmx.Model.DecodingType to a string.
    /// This is necessary to save the settings to config files.
    /// </summary>
    [type:Foundation.Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(DecodingType), "DecodingType")]
    internal class DecodingTypeSerializer : EnumSerializer<DecodingType>
    { }
}
