using Foundation;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Converter that converts AnalogDisplayTypes stored on LVPositionalDisplayModels
    /// to and from strings
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(AnalogDisplayType), "AnalogDisplayType")]
    public class AnalogDisplayTypeConverter : EnumSerializer<AnalogDisplayType>
    {
    }
}
