using Foundation;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides support for converting the enumeration value Direction to a string
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(NationalInstruments.SourceModel.Direction), "Direction")]
    public class DirectionConverter : EnumSerializer<NationalInstruments.SourceModel.Direction>
    {
    }
}
