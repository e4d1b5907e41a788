using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents a data mapper that maps a range of values to the relative coordinates 0 to 1.
    /// </summary>
    public interface IRangeDataMapper : IDataMapper
    {
        /// <summary>Gets or sets a value indicating whether the mapping runs from the maximum to the minimum.</summary>
        bool IsInverted { get; set; }

        /// <summary>Gets or sets the adjuster that fits the range to data.</summary>
        RangeAdjuster RangeAdjuster { get; set; }

        /// <summary>Returns the mapped range.</summary>
        IRange GetRange();
    }
}
