namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents a range data mapper that maps the logarithm of its values linearly.
    /// </summary>
    /// <typeparam name="TData">The type of data mapped.</typeparam>
    /// <typeparam name="TLog">The type of the logarithm base.</typeparam>
    public interface ILogarithmicRangeDataMapper<TData, TLog> : IRangeDataMapper<TData>
    {
        /// <summary>Gets the logarithm base.</summary>
        TLog LogarithmBase { get; }
    }
}
