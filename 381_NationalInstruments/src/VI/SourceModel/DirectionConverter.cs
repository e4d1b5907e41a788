using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Direction conversion
    /// </summary>
    [ExportTypeConverter(typeof(Direction), "Direction")]
    [Foundation.Preserve(AllMembers = true)]
    public class DirectionConverter : EnumSerializer<Direction>
    {
    }   
}
