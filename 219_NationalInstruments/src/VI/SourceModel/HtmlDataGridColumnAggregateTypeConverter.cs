using Foundation;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides exports and imports of <see cref="HtmlDataGridColumnAggregateType"/> enum values.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(HtmlDataGridColumnAggregateType), "HtmlDataGridColumnAggregateType")]
    public class HtmlDataGridColumnAggregateTypeConverter : EnumSerializer<HtmlDataGridColumnAggregateType>
    {
    }
}
