using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Enum of available aggregate types.
    /// </summary>
    public static class HtmlDataGridColumnAggregateTypes
    {
        /// <summary>
        /// Gets a collection of all available <see cref="HtmlDataGridColumnAggregateType"/> enums,
        /// excluding <see cref="HtmlDataGridColumnAggregateType.None"/>.
        /// </summary>
        public static IEnumerable<HtmlDataGridColumnAggregateType> AllAggregateTypes
        {
            get
            {
                // Enum.GetValues returns values in ascending numeric order. The filtered sequence
                // is lazy and builds a fresh array on each call.
                return ((HtmlDataGridColumnAggregateType[])
                    System.Enum.GetValues(typeof(HtmlDataGridColumnAggregateType))).
                    Where(t => t != HtmlDataGridColumnAggregateType.None);
            }
        }
    }
}
