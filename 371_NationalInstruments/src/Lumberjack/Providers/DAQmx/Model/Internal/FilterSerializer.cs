using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// TypeConverter for converting NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filter to a string.
    /// This is necessary to save the settings to config files.
    /// </summary>
    [type:Foundation.Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(Filter), "Filter")]
    internal class FilterSerializer : EnumSerializer<Filter>
    { }
}
