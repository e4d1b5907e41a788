namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents a data mapper that maps a range of <typeparamref name="TData"/> values to the relative coordinates 0 to 1.
    /// </summary>
    /// <typeparam name="TData">The type of data mapped.</typeparam>
    public interface IRangeDataMapper<TData> : IDataMapper<TData>, IRangeDataMapper
    {
        /// <summary>Gets or sets the mapped range.</summary>
        Range<TData> Range { get; set; }

        /// <summary>Returns whether the mapper accepts the range as it is.</summary>
        bool CanAcceptRange(Range<TData> range);

        /// <summary>Returns the range, or the nearest range that the mapper accepts.</summary>
        Range<TData> CoerceRange(Range<TData> range);

        /// <summary>Returns a calculator for the current range and inversion.</summary>
        IRangeDataMapperCalculator<TData> GetMapperCalculator();
    }
}
