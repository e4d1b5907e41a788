namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Maps values to relative coordinates and back for one fixed range and inversion.
    /// </summary>
    /// <typeparam name="TData">The type of data mapped.</typeparam>
    public interface IRangeDataMapperCalculator<TData>
    {
        /// <summary>Maps the value to a relative coordinate (NaN when it cannot be mapped).</summary>
        double Map(TData value);

        /// <summary>Maps a relative coordinate back to a value.</summary>
        bool TryInverseMap(double relativeValue, out TData value);
    }

    /// <summary>
    /// Operations built on the mapping of a calculator.
    /// </summary>
    internal static class RangeDataMapperCalculatorExtensions
    {
        /// <summary>
        /// Returns <paramref name="value"/> moved by the distance from <paramref name="from"/> to <paramref name="to"/>,
        /// measured in relative coordinates, so the shift keeps its on-screen length on any mapping.
        /// When the shifted point cannot be mapped back, <paramref name="to"/> is returned.
        /// </summary>
        public static TData ShiftByDifference<TData>(this IRangeDataMapperCalculator<TData> calculator, TData value, TData from, TData to)
        {
            double relative = calculator.Map(value) + (calculator.Map(to) - calculator.Map(from));
            TData result;
            return !double.IsNaN(relative) && calculator.TryInverseMap(relative, out result) ? result : to;
        }
    }
}
